/*
 * Base fields shared by the chart view models: a title, a chart type string and a total count.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ChartDataModel
    {
        public string Title { get; set; }
        public string Type { get; set; }

        public int TotalCount { get; set; }
    }
}
