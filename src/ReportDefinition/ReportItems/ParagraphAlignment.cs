/*
 * Text alignments, mapped one to one onto MigraDoc's ParagraphAlignment.
 */
namespace ReportGenerator.ReportDefinition.ReportItems {
    /// <summary>
    /// Zarovnání textu.
    /// </summary>
    public enum ParagraphAlignment {
        Center,
        Justify,
        Left,
        Right
    }
}
