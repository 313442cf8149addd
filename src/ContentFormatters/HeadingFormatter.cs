/*
 * Turns a Heading item into one MigraDoc paragraph in the given section and copies its alignment,
 * font, border, shading and colours onto the paragraph format.
 */
using ReportGenerator.ContentFormatters;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.Utils;
using MigraDocCore.DocumentObjectModel;
using System;

namespace ReportGenerator.ContentFormatters
{
    class HeadingFormatter : ContentFormatterBase
    {
        public void AddHeading(Heading heading, Section section)
        {
            if (heading == null)
            {
                throw new ArgumentNullException(nameof(heading));
            }

            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }

            // The paragraph is appended, so headings appear in the order this method is called.
            Paragraph paragraph = section.AddParagraph(heading.Text);

            paragraph.Format.Alignment = heading.Alignment.ToMigraDoc();
            paragraph.Format.Font.Size = heading.FontSize;
            paragraph.Format.Font.Bold = heading.Bold;
            paragraph.Format.Font.Color = heading.FontColor.ToMigraDoc();
            // The border width is given in points and the border distance in centimetres, matching
            // the Pt and Cm suffixes on the Heading properties.
            paragraph.Format.Borders.Width = new Unit(heading.BorderWidthPt, UnitType.Point);
            paragraph.Format.Borders.Distance = new Unit(heading.BorderDistanceCm, UnitType.Centimeter);
            paragraph.Format.Shading.Color = heading.BackColor.ToMigraDoc();
            // Keeps the heading on the same page as the next paragraph, so a heading is not left
            // alone at the bottom of a page.
            paragraph.Format.KeepWithNext = true;
        }
    }
}
