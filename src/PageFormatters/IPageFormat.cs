/*
 * Contract for applying a paper format and margins to a MigraDoc document.
 */
using MigraDocCore.DocumentObjectModel;

namespace ReportGenerator.PageFormatters {
    internal interface IPageFormat {
        void ApplyPageFormat(Document document, PageMargin pageMargin);
    }
}
