using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// The definition of a chart for a GNSS obstruction
    /// </summary>
    public sealed class GNSSObstructionChartDefinition : IChartDefinition
    {
        private readonly IGNSSObstruction gnssObstruction;

        public GNSSObstructionChartDefinition(IGNSSObstruction gnssObstruction)
        {
            this.gnssObstruction = gnssObstruction;
        }

        /// <summary>
        /// Gets the GNSS obstruction that is used for the chart
        /// </summary>
        public IGNSSObstruction GNSSObstruction => this.gnssObstruction;
    }
}
