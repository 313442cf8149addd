/*
 * A text paragraph item with alignment and an optional colour, and 0.4 cm of space after.
 */
using System.Drawing;

namespace ReportGenerator.ReportDefinition.ReportItems
{
    public class ReportParagraph : IReportContentItem
    {
        public ReportParagraph(string text, ParagraphAlignment alignment, Color? color = null)
        {
            Text = text;
            Alignment = alignment;
            // The colour is nullable because Color.Black is not a compile-time constant, so it
            // cannot be the default value; null falls back to black.
            Color = color ?? Color.Black;
            SpaceAfterCm = 0.4;
        }

        public string Text { get; private set; }

        public Color Color { get; private set; }

        public ParagraphAlignment Alignment { get; private set; }

        public double SpaceAfterCm { get; set; }
    }
}
