namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// Specifies the object which will be called back to create a given chart.
    /// </summary>
    public interface IChartProvider
    {
        /// <summary>
        /// Creates the chart world described by the given chart settings.
        /// The chart world is created but not opened. Only its identity and
        /// content is defined: it is not set to be the active scope and does
        /// not show a view.
        /// </summary>
        /// <param name="chartSettings">The chart settings to use.</param>
        /// <returns>The chart data.</returns>
        ChartData Create(ChartSettings chartSettings, IChartDefinition chartDefinition);
    }
}
