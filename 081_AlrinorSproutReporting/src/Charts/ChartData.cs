using System.Collections.Generic;

namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// Describes chart data
    /// </summary>
    public class ChartData
    {
        /// <summary>
        /// The array reference is kept as is, so a caller still holding it can change the bytes
        /// this object exposes.
        /// </summary>
        private readonly byte[] imageData;
        private readonly string title;
        /// <summary>
        /// The list is kept by reference and exposed as IList, so entries added or removed
        /// elsewhere show up in this chart's legend.
        /// </summary>
        private readonly IList<ChartLegendItem> legendData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartData"/> class.
        /// </summary>
        /// <param name="imageData">The image data of the chart</param>
        /// <param name="legendData">The legend entries for the chart</param>
        /// <param name="title">The title of the chart</param>
        public ChartData(byte[] imageData, IList<ChartLegendItem> legendData, string title)
        {
            // None of the arguments is checked for null.
            this.imageData = imageData;
            this.legendData = legendData;
            this.title = title;
        }
        
        /// <summary>
        /// Gets the image data of the chart
        /// </summary>
        public byte[] ImageData => this.imageData;
        
        /// <summary>
        /// Gets the title of the chart
        /// </summary>
        public string Title => this.title;
        
        /// <summary>
        /// Gets the legend data of the chart
        /// </summary>
        public IList<ChartLegendItem> LegendData => this.legendData;
    }
}
