namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// The definition of a chart that an <see cref="IChartProvider"/> creates: the data and the kind
    /// of chart that it shows.
    /// </summary>
    public interface IChartDefinition
    {
    }
}
