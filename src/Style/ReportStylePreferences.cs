/*
 * Style options; FontSize defaults to 10 and becomes the Normal size.
 */
namespace ReportGenerator.Style {
    public class ReportStylePreferences {
        public ReportStylePreferences() {
            FontSize = 10;
        }

        public double FontSize {
            get;
            set;
        }
    }
}
