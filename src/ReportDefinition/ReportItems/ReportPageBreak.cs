/*
 * A content item marking a page break; it adds no space after itself.
 */
namespace ReportGenerator.ReportDefinition.ReportItems
{
    public class ReportPageBreak : IReportContentItem
    {
        public double SpaceAfterCm { get { return 0; } }
    }
}
