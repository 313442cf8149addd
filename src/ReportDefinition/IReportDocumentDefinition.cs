/*
 * Read-only description of a whole report. ReportDocumentBuilder reads every member once while
 * building, and it throws on a null Header, Footer or ContentItems. Items are laid out in list
 * order.
 */
using System.Collections.Generic;
using ReportGenerator.PageFormatters;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.Style;

namespace ReportGenerator.ReportDefinition {
    public interface IReportDocumentDefinition {
        ReportStylePreferences StylePreferences {
            get;
        }
        PageProperties PageProperties {
            get;
        }
        ReportHeaderFooter Header {
            get;
        }
        ReportHeaderFooter Footer {
            get;
        }
        IList<IReportContentItem> ContentItems {
            get;
        }
    }
}
