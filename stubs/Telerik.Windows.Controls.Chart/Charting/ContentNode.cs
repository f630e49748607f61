// Stands in for Telerik.Charting.ContentNode of Telerik UI for WPF: a chart element showing a content, such as an axis label.
namespace Telerik.Charting
{
    public class ContentNode
    {
        public object Content { get; set; }
    }
}
