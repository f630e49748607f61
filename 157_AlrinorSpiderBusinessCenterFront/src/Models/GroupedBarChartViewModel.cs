/*
 * Chart model for several double-valued series grouped per label, with a second label list and
 * titles for one x axis and two y axes.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class GroupedBarChartViewModel : ChartDataModel
    {
        public List<string> Labels { get; set; }
        public List<string> Labels2 { get; set; }
        public List<ChartDataSet<double>> ChartDataSet { get; set; }
        public string XAxesLabel { get; set; }
        public string YAxesLabel1 { get; set; }
        public string YAxesLabel2 { get; set; }
    }
}
