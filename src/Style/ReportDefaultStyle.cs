/*
 * Configures the document's text styles from ReportStylePreferences. The Normal style is set to
 * Arial at the preferred size. Italic and Bold are then added with Normal as their base, so they
 * inherit its font and size and change only one attribute each.
 */
using System;
using MigraDocCore.DocumentObjectModel;

namespace ReportGenerator.Style {
    internal class ReportDefaultStyle : ReportStyle, IReportStyle {
        private readonly ReportStylePreferences _preferences;

        public ReportDefaultStyle(ReportStylePreferences preferences) {
            if (preferences == null) {
                throw new ArgumentNullException("preferences");
            }
            _preferences = preferences;
        }
        public void ApplyStyles(Document document) {
            if (document == null) {
                throw new ArgumentNullException("document");
            }

            MigraDocCore.DocumentObjectModel.Style style = document.Styles[Normal];
            style.Font.Name = "Arial";
            style.Font.Size = _preferences.FontSize;

            // Italic and Bold are derived from Normal after Normal is configured, so they pick up
            // its Arial font and size.
            style = document.Styles.AddStyle(Italic, Normal);
            style.Font.Italic = true;

            style = document.Styles.AddStyle(Bold, Normal);
            style.Font.Bold = true;
        }
    }
}
