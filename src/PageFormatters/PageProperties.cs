/*
 * Holds a report's page format and margins, set once through the constructor. PageMargin is a
 * struct of four distances in centimetres, so it is copied by value.
 */
namespace ReportGenerator.PageFormatters
{
    public class PageProperties
    {
        public PageProperties(PageFormatType format, PageMargin pageMargin)
        {
            Format = format;
            PageMargin = pageMargin;
        }

        public PageFormatType Format { get; private set; }

        public PageMargin PageMargin { get; private set; }
    }

    public struct PageMargin
    {
        /// <summary>
        /// The parameters come in the order bottom, left, right, top. Calling this() sets all
        /// fields to default first, which a struct constructor that assigns auto-properties needs.
        /// </summary>
        public PageMargin(double bottomCm, double leftCm, double rightCm, double topCm) : this()
        {
            BottomCm = bottomCm;
            LeftCm = leftCm;
            RightCm = rightCm;
            TopCm = topCm;
        }

        public double BottomCm { get; set; }

        public double LeftCm { get; set; }

        public double RightCm { get; set; }

        public double TopCm { get; set; }
    }
}
