namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Report kinds whose names are the report categories the context menus look up in the report directory.
    /// </summary>
    public enum ReportKind
    {
        CodeTable,
        CogoResults,
        ComparisonMap,
        CutFillMap,
        ImportReport,
        Flight,
        GNSSBaselines
    }
}
