namespace ReportGenerator.ContentFormatters {
    /// <summary>
    /// Umístění (zarovnaní) kontrolek a obrázků na stránce.
    /// </summary>
    public enum ElementAlignment {
        Left,
        Right,
        Center
    }
}
