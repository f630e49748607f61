/*
 * One chart series: a label, a background color string and its data values of type T.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ChartDataSet<T>
    {
        public string Label { get; set; }
        public string BackgroundColor { get; set; }
        public List<T> Data { get; set; }
    }
}
