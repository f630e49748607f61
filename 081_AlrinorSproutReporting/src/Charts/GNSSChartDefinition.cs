using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// The definition of a chart for a gnss kernel result
    /// </summary>
    public sealed class GNSSChartDefinition : IChartDefinition
    {
        /// <summary>
        /// Both fields are readonly and set once in the constructor, so a definition always
        /// describes one fixed result and chart kind.
        /// </summary>
        private readonly GNSSChartKind chartKind;
        private readonly IGNSSKernelResult kernelResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSChartDefinition"/> class.
        /// </summary>
        /// <param name="kernelResult">The kernel result the chart definition is using</param>
        /// <param name="chartKind">The chart kind</param>
        public GNSSChartDefinition(IGNSSKernelResult kernelResult, GNSSChartKind chartKind)
        {
            // No null check is made here, so a null kernel result is stored as given.
            this.kernelResult = kernelResult;
            this.chartKind = chartKind;
        }

        /// <summary>
        /// Gets the chart kind
        /// </summary>
        public GNSSChartKind ChartKind => this.chartKind;

        /// <summary>
        /// Gets the kernel result that is used for the chart
        /// </summary>
        public IGNSSKernelResult KernelResult => this.kernelResult;
    }
}
