namespace Alrinor.Sprout.Reporting.Charts
{
    using System.Windows.Media;

    /// <summary>
    /// Describes a chart legend item
    /// </summary>
    public class ChartLegendItem
    {
        /// <summary>
        /// Color is a WPF value type, so the legend keeps its own copy and a later change to the
        /// caller's variable does not reach it.
        /// </summary>
        private readonly Color color;
        private readonly string description;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartLegendItem"/> class.
        /// </summary>
        /// <param name="color">The color of the line</param>
        /// <param name="description">The description of the line</param>
        public ChartLegendItem(Color color, string description)
        {
            this.color = color;
            // Stored as given with no null or empty check.
            this.description = description;
        }

        /// <summary>
        /// Gets the color of the chart legend line
        /// </summary>
        public Color Color => this.color;

        /// <summary>
        /// Gets the description of the chart legend line
        /// </summary>
        public string Description => this.description;
    }
}
