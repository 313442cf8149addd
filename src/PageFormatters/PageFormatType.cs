namespace ReportGenerator.PageFormatters {
    /// <summary>
    /// Definuje typ papíru.
    /// </summary>
    public enum PageFormatType {
        A4
    }
}
