/*
 * Pie chart model whose label, legend link, color and tooltip lists are get-only and start empty,
 * so callers fill them with Add. Data has a setter and starts null.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class PieChartViewModel : ChartDataModel
    {
        public List<string> Labels { get; } = new List<string>();
        public List<int> Data { get; set; }
        public List<string> LegendUrls { get; } = new List<string>();
        public List<string> Colors { get; } = new List<string>();
        public List<string> Tooltips { get; } = new List<string>();
    }
}
