/*
 * Turns an IReportDocumentDefinition into a MigraDoc document and renders it as PDF. The
 * constructor rejects null arguments, copies ReportInfo into the document info, installs the
 * default styles, applies the page format and margins, fills the last section's primary header and
 * footer, and then appends the content items in list order. Each content item is dispatched by its
 * type to a formatter that writes into the last section, and a spacer paragraph can follow it. A
 * definition the builder cannot handle therefore fails in the constructor, before any rendering.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using ReportGenerator.ContentFormatters;
using ReportGenerator.PageFormatters;
using ReportGenerator.ReportDefinition;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using ReportGenerator.Style;
using ReportGenerator.Utils;

namespace ReportGenerator {
    /// <summary>
    /// Builds the whole MigraDoc document in the constructor, so the document is complete before
    /// any rendering call and every render works from a copy of that same document.
    /// </summary>
    internal class ReportDocumentBuilder {
        internal ReportDocumentBuilder(ReportInfo reportInfo, IReportDocumentDefinition reportDefinition) {
            if (reportInfo == null) {
                throw new ArgumentNullException("reportInfo");
            }
            if (reportDefinition == null) {
                throw new ArgumentNullException("reportDefinition");
            }

            // Info is filled through a nested object initializer without new, so the document's
            // existing info object gets these values instead of being replaced.
            Document = new Document { Info = {
                Title = reportInfo.Title,
                Author = reportInfo.Author,
                Subject = reportInfo.Subject,
                Comment = reportInfo.Comment,
                Keywords = reportInfo.Keywords
            } };

            // Styles are installed before any content is added, so paragraphs created later start
            // from the Normal font and size.
            var style = new ReportDefaultStyle(reportDefinition.StylePreferences);
            IPageFormat pageFormat = PageFormatterFactory.CreateFormat(reportDefinition.PageProperties.Format);

            style.ApplyStyles(Document);
            pageFormat.ApplyPageFormat(Document, reportDefinition.PageProperties.PageMargin);

            // Creates a section if page formatting added none. Every later step writes into this
            // section, including AddPageBreak, which reads LastSection directly and relies on a
            // section already existing.
            Section lastSection = GetLastSection(Document);
            AddHeaderFooter(reportDefinition.Header, lastSection.Headers.Primary);
            AddHeaderFooter(reportDefinition.Footer, lastSection.Footers.Primary);
            AddContentItems(reportDefinition.ContentItems, Document);
        }

        private Document Document {
            get;
            set;
        }

        /// <summary>
        /// Each call renders a new copy of the document into a new MemoryStream. The stream is left
        /// positioned after the written data, so callers must seek to 0 before they read it.
        /// </summary>
        public Stream RenderPdfToStream() {
            var stream = new MemoryStream();
            // unicode: true makes the renderer encode text as Unicode, so accented and other
            // non-ASCII characters can be drawn.
            var documentRend = new MigraDocCore.Rendering.PdfDocumentRenderer(
                unicode: true) {

                Document = Document.Clone()
            };
            documentRend.RenderDocument();
            // false keeps the MemoryStream open so it can be returned; the caller owns it and must
            // dispose it.
            documentRend.Save(stream, false);
            return stream;
        }

        /// <summary>
        /// Both arguments are required. An optional image comes first, followed by one centred
        /// paragraph. For example, TextLines ["Report", "Sales"] with ShowPageCounter set gives
        /// "Report", then "Sales", then "3/10" on its own line on page 3 of 10.
        /// </summary>
        static void AddHeaderFooter(ReportHeaderFooter reportHeaderFooter, HeaderFooter headerFooter) {
            if (reportHeaderFooter == null) {
                throw new ArgumentNullException("reportHeaderFooter");
            }
            if (headerFooter == null) {
                throw new ArgumentNullException("headerFooter");
            }

            AddHeaderFooterImageIfAny(reportHeaderFooter, headerFooter);

            Paragraph headerParagraph = headerFooter.AddParagraph();
            // KeepWithNext and KeepTogether stop this paragraph from being split across a page
            // break.
            headerParagraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
            headerParagraph.Format.KeepWithNext = true;
            headerParagraph.Format.KeepTogether = true;

            // A null TextLines list is skipped. Each line ends with a break, so the page counter
            // always starts on its own line.
            if (reportHeaderFooter.TextLines != null) {
                foreach (string textLine in reportHeaderFooter.TextLines) {
                    headerParagraph.AddText(textLine);
                    headerParagraph.AddLineBreak();
                }
            }
            if (reportHeaderFooter.ShowPageCounter) {
                // Page and page-count fields are resolved per page at render time, not now.
                headerParagraph.AddPageField();
                headerParagraph.AddText("/");
                headerParagraph.AddNumPagesField();
            }
        }

        /// <summary>
        /// The image is added only when ImagePath is non-empty. Its height is given in centimetres.
        /// ToMigraDoc throws NotSupportedException for an ElementAlignment value outside Left,
        /// Right and Center.
        /// </summary>
        static void AddHeaderFooterImageIfAny(ReportHeaderFooter reportHeaderFooter, HeaderFooter headerFooter) {
            if (!string.IsNullOrEmpty(reportHeaderFooter.ImagePath)) {
                var imageFormatter = new ImageFormatter();
                var unit = new Unit(reportHeaderFooter.ImageHeightCm, UnitType.Centimeter);
                var alignment = reportHeaderFooter.ImageAlignment.ToMigraDoc();
                imageFormatter.AddFileImage(headerFooter, reportHeaderFooter.ImagePath, unit, alignment);
            }
        }

        /// <summary>
        /// The type checks run in a fixed order. An item that implements both INameValuePairTable
        /// and IListItemTable is laid out as a name-value table. Any other type throws
        /// NotSupportedException, and because this runs from the constructor, no builder is
        /// produced.
        /// </summary>
        void AddContentItems(IList<IReportContentItem> items, Document document) {
            if (items == null) {
                throw new ArgumentNullException("items");
            }
            if (document == null) {
                throw new ArgumentNullException("document");
            }

            foreach (IReportContentItem reportItem in items) {
                if (reportItem is Heading) {
                    AddHeading((Heading)reportItem, Document);
                }
                else if (reportItem is ReportImage) {
                    AddImage((ReportImage)reportItem, Document);
                }
                else if (reportItem is ReportPageBreak) {
                    AddPageBreak(Document);
                }
                else if (reportItem is ReportParagraph) {
                    AddParagraph((ReportParagraph)reportItem, Document);
                }
                else if (reportItem is INameValuePairTable) {
                    AddNameValuePairTable((INameValuePairTable)reportItem, Document);
                }
                else if (reportItem is IListItemTable) {
                    AddListItemTable((IListItemTable)reportItem, Document);
                }
                else {
                    throw new NotSupportedException("This contentItem is not supported.");
                }

                // Spacing is applied after every item, page breaks included. A break with positive
                // SpaceAfterCm therefore leaves a spacer paragraph at the top of the new page.
                AddSpaceAfterContentItem(document, reportItem);
            }
        }

        static void AddListItemTable(IListItemTable table, Document document) {
            var tableFormatter = new ListItemTableFormatter();
            tableFormatter.AddItemListTable(table, GetLastSection(document));
        }

        static void AddNameValuePairTable(INameValuePairTable table, Document document) {
            var tableFormatter = new NameValuePairTableFormatter();
            tableFormatter.AddNameValuePairTable(table, GetLastSection(document));
        }

        static void AddParagraph(ReportParagraph paragraph, Document document) {
            var paragraphFormatter = new ParagraphFormatter();
            paragraphFormatter.AddParagraph(paragraph, GetLastSection(document));
        }

        static void AddPageBreak(Document document) {
            document.LastSection.AddPageBreak();
        }

        static void AddImage(ReportImage image, Document document) {
            var imageFormatter = new ImageFormatter();
            imageFormatter.AddFileImage(image, GetLastSection(document));
        }

        static void AddHeading(Heading heading, Document document) {
            var headingFormatter = new HeadingFormatter();
            headingFormatter.AddHeading(heading, GetLastSection(document));
        }

        /// <summary>
        /// Returns the existing last section, or adds one when the document has none. Nothing here
        /// adds a second section, so all content lands in one section.
        /// </summary>
        static Section GetLastSection(Document document) {
            return document.LastSection ?? document.Sections.AddSection();
        }

        /// <summary>
        /// Spacing is added only when SpaceAfterCm is above zero; zero or a negative value adds
        /// nothing. For example, 0.5 adds an empty paragraph whose SpaceAfter is 0.5 cm.
        /// </summary>
        static void AddSpaceAfterContentItem(Document document, IReportContentItem reportContentItem) {
            if (reportContentItem.SpaceAfterCm > 0) {
                Section section = GetLastSection(document);
                Paragraph space = section.AddParagraph();
                space.Format.SpaceAfter = new Unit(reportContentItem.SpaceAfterCm, UnitType.Centimeter);
            }
        }
    }
}
