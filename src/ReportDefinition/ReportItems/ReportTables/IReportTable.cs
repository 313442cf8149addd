/*
 * Settings shared by both table kinds: column sizes, title text, bold flag, alignment and
 * background colour. MigraDocConversions turns the alignment and the System.Drawing colour into
 * MigraDoc values.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ReportGenerator.ReportDefinition.ReportItems.ReportTables {
    public interface IReportTable:IReportContentItem {
        IList<int> ColumnSizes {
            get;
        }

        string Title {
            get;
        }

        bool TitleBold {
            get;
        }

        ParagraphAlignment TitleAlignment {
            get;
        }

        Color TitleBackColor {
            get;
        }
    }
}
