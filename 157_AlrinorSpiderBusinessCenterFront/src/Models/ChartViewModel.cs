/*
 * Single-series chart model that adds category labels, legend links, tooltips, one ChartDataSet<T>
 * and axis titles to the shared chart fields.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ChartViewModel<T>: ChartDataModel
    {
        public List<string> Labels { get; set; }
        public List<string> LegendUrls { get; set; }
        public List<string> Tooltips { get; set; }
        public ChartDataSet<T> ChartDataSet { get; set; }
        public string XAxesLabel { get; set; }
        public string YAxesLabel { get; set; }
    }
}
