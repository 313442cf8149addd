/*
 * Base of every content item; positive SpaceAfterCm adds trailing spacing.
 */
namespace ReportGenerator.ReportDefinition.ReportItems {
    public interface IReportContentItem {
        double SpaceAfterCm {
            get;
        }
    }
}
