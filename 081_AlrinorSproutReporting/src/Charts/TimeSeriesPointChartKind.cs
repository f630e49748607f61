namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// Specifies the Time Series Point chart kind.
    /// </summary>
    public enum TimeSeriesPointChartKind
    {
        /// <summary>
        /// Specifies the Local Grid By Time kind.
        /// </summary>
        LocalGridByTime = 0,

        /// <summary>
        /// Specifies the Local Grid kind.
        /// </summary>
        LocalGrid = 1,
    }
}
