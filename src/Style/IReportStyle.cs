/*
 * Contract for installing named text styles into a MigraDoc document.
 */
using MigraDocCore.DocumentObjectModel;

namespace ReportGenerator.Style {
    internal interface IReportStyle {
        void ApplyStyles(Document document);
    }
}
