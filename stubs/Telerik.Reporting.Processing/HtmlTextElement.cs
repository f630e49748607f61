// Stand-in for the reporting engine's laid-out run of HTML text (Telerik.Reporting.Processing.HtmlTextElement); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class HtmlTextElement : HtmlElement
    {
        public string Text { get; set; } = string.Empty;
    }
}
