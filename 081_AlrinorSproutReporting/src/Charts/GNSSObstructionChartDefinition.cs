using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// The definition of a chart for a GNSS obstruction
    /// </summary>
    public sealed class GNSSObstructionChartDefinition : IChartDefinition
    {
        /// <summary>
        /// Nothing in this class assigns this field, so the property returns null.
        /// </summary>
        private readonly IGNSSObstruction gnssObstruction;

        /// <summary>
        /// Gets the GNSS obstruction that is used for the chart
        /// </summary>
        public IGNSSObstruction GNSSObstruction => this.gnssObstruction;
    }
}
