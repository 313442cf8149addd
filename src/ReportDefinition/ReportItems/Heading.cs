/*
 * A heading item holding its text and style. The base constructor sets black text on a white
 * background. The three subclasses fix font sizes of 18, 15 and 12 points, all bold, with 0.5, 0.4
 * and 0.3 cm of space after.
 */
using System.Drawing;

namespace ReportGenerator.ReportDefinition.ReportItems
{
    public class Heading : IReportContentItem
    {
        public Heading(string text, ParagraphAlignment alignment, double fontSize, bool bold)
        {
            Text = text;
            Alignment = alignment;
            FontSize = fontSize;
            Bold = bold;

            // Colours are set here as defaults and can be changed afterwards through the setters.
            FontColor = Color.Black;
            BackColor = Color.White;
        }

        public string Text { get; private set; }

        public double FontSize { get; private set; }

        public ParagraphAlignment Alignment { get; set; }

        public bool Bold { get; set; }

        public Color FontColor { get; set; }

        public Color BackColor { get; set; }

        /// <summary>
        /// Border width and distance stay 0 unless set. HeadingFormatter reads them in points and
        /// centimetres respectively.
        /// </summary>
        public double BorderWidthPt { get; set; }

        public double BorderDistanceCm { get; set; }

        public double SpaceAfterCm { get; set; }
    }

    public class Heading1 : Heading
    {
        public Heading1(string text, ParagraphAlignment alignment) : base(text, alignment, 18, true)
        {
            SpaceAfterCm = 0.5;
        }
    }

    public class Heading2 : Heading
    {
        public Heading2(string text, ParagraphAlignment alignment) : base(text, alignment, 15, true)
        {
            SpaceAfterCm = 0.4;
        }
    }

    public class Heading3 : Heading
    {
        public Heading3(string text, ParagraphAlignment alignment) : base(text, alignment, 12, true)
        {
            SpaceAfterCm = 0.3;
        }
    }
}
