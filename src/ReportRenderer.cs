/*
 * Public entry point that builds the report document once, at construction, and writes it to a PDF
 * file. SaveToFile(filePath) copies the rendered PDF as is. SaveToFile(filePath, paperTemplate)
 * first overlays each rendered page onto a page of a template PDF. Both overloads seek their
 * stream back to 0 before copying, because the rendering methods return streams positioned at
 * their end. File.Create replaces any existing file at the path.
 */
using System;
using System.IO;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using ReportGenerator.ReportDefinition;

namespace ReportGenerator {
    public class ReportRenderer {
        private readonly ReportDocumentBuilder _reportDocumentBuilder;

        /// <summary>
        /// Building happens here, so definition errors such as an unsupported content item are
        /// thrown by this constructor rather than when saving.
        /// </summary>
        public ReportRenderer(ReportInfo reportInfo, IReportDocumentDefinition documentDefinition) {
            if (reportInfo == null) {
                throw new ArgumentNullException("reportInfo");
            }
            if (documentDefinition == null) {
                throw new ArgumentNullException("documentDefinition");
            }
            _reportDocumentBuilder = new ReportDocumentBuilder(reportInfo, documentDefinition);
        }

        /// <summary>
        /// Vyrenderuje uložené dokumenty do souboru
        /// </summary>
        public void SaveToFile(string filePath, byte[] paperTemplate) {
            if (filePath == null) {
                throw new ArgumentNullException("filePath");
            }
            if (paperTemplate == null) {
                throw new ArgumentNullException("paperTemplate");
            }
            using (FileStream fileStream = File.Create(filePath)) {
                using (Stream pdfStream = RenderToStream(_reportDocumentBuilder, paperTemplate)) {
                    // The stream comes back positioned at its end; without this seek, CopyTo would
                    // write nothing.
                    pdfStream.Seek(0, SeekOrigin.Begin);
                    pdfStream.CopyTo(fileStream);
                }
            }
        }

        public void SaveToFile(string filePath) {
            if (filePath == null) {
                throw new ArgumentNullException("filePath");
            }

            using (FileStream fileStream = File.Create(filePath)) {
                using (Stream pdfStream = _reportDocumentBuilder.RenderPdfToStream()) {
                    pdfStream.Seek(0, SeekOrigin.Begin);
                    pdfStream.CopyTo(fileStream);
                }
            }
        }

        /// <summary>
        /// Renders the report, then builds a new PDF with one page per rendered page. Each page
        /// gets the template drawn first and the report page drawn over it. The template form's
        /// PageIndex is never changed, so every output page gets the same template page.
        /// </summary>
        private static Stream RenderToStream(ReportDocumentBuilder docBuilder, byte[] paperTemplate) {
            if (docBuilder == null) {
                throw new ArgumentNullException("docBuilder");
            }
            if (paperTemplate == null) {
                throw new ArgumentNullException("paperTemplate");
            }

            var outputDocument = new PdfDocument();
            var outputStream = new MemoryStream();

            using (Stream stream = docBuilder.RenderPdfToStream())
            using (var paperTemplateStream = new MemoryStream(paperTemplate)) {
                XPdfForm template = XPdfForm.FromStream(paperTemplateStream);
                // Seeks back to 0 because RenderPdfToStream leaves the stream at its end, and
                // XPdfForm has to read it from the start.
                stream.Seek(0, SeekOrigin.Begin);
                XPdfForm documentForm = XPdfForm.FromStream(stream);

                int count = documentForm.PageCount;
                for (int idx = 0; idx < count; ++idx) {
                    // The output page keeps PdfPage's default size; neither form's page size is
                    // copied onto it.
                    PdfPage page = outputDocument.AddPage();
                    using XGraphics graph = XGraphics.FromPdfPage(page);

                    // new XPoint() is the origin (0,0). The template is drawn first, so report
                    // content appears on top of it.
                    graph.DrawImage(template, new XPoint());

                    // PageIndex is zero-based and selects which rendered page the next DrawImage
                    // uses.
                    documentForm.PageIndex = idx;
                    graph.DrawImage(documentForm, new XPoint());
                }
                // false keeps outputStream open for the caller, who receives it positioned at its
                // end.
                outputDocument.Save(outputStream, false);
            }
            return outputStream;
        }
    }
}
