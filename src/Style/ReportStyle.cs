/*
 * Style names used when defining and referencing MigraDoc styles.
 */
namespace ReportGenerator.Style {
    internal abstract class ReportStyle {
        public const string Normal = "Normal";
        public const string Italic = "Italic";
        public const string Bold = "Bold";
    }
}
