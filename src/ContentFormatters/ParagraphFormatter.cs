/*
 * Adds one ReportParagraph to a section as a MigraDoc paragraph. Its colour and alignment are
 * converted with ToMigraDoc.
 */
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.Utils;
using System;
using MigraDocCore.DocumentObjectModel;

namespace ReportGenerator.ContentFormatters
{
    class ParagraphFormatter : ContentFormatterBase
    {
        public void AddParagraph(ReportParagraph paragraph, Section section)
        {
            if (paragraph == null)
            {
                throw new ArgumentNullException(nameof(paragraph));
            }
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }

            // ImageFormatter also calls this method to add centred image captions.
            Paragraph pdfParagraph = section.AddParagraph(paragraph.Text);
            pdfParagraph.Format.Font.Color = paragraph.Color.ToMigraDoc();
            pdfParagraph.Format.Alignment = paragraph.Alignment.ToMigraDoc();
        }
    }
}
