/*
 * Table content item holding a list of item containers, laid out by ListItemTableFormatter.
 */
using System.Collections.Generic;

namespace ReportGenerator.ReportDefinition.ReportItems.ReportTables {
    public interface IListItemTable : IReportTable, IReportContentItem {
        IList<IReportTableItemsContainer> ItemContainerList {
            get;
        }
    }
}
