namespace ReportGenerator.ReportDefinition.ReportItems.ReportTables {
    /// <summary>
    /// A caller's object whose public properties fill a table; they are read by reflection.
    /// </summary>
    public interface IReportTableItemsContainer {
    }
}
