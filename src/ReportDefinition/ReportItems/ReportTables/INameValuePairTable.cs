/*
 * Table content item with one item container, laid out by NameValuePairTableFormatter.
 */
namespace ReportGenerator.ReportDefinition.ReportItems.ReportTables {
    public interface INameValuePairTable : IReportTable, IReportContentItem {
        IReportTableItemsContainer ItemsContainer {
            get;
        }
    }
}
