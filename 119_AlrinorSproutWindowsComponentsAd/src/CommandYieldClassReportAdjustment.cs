namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    /// <summary>
    /// Ids of the adjustment report commands that <see cref="Assembly.Initialize" /> registers; the loops report is
    /// the one that the loops result's context menu item invokes.
    /// </summary>
    public static class CommandYieldClassReportAdjustment
    {
        public const string Open = "ShowAdjustmentReport";
        public const string OpenNetworkAdjustmentReport = "OpenNetworkAdjustmentReport";
        public const string OpenPreAnalysingReport = "OpenPreAnalysisAdjustmentReport";
    }
}
