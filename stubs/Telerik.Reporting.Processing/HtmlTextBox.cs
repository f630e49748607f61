// Stand-in for the reporting engine's processing element tree (processed HTML text box); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.HtmlEngine;

namespace Telerik.Reporting.Processing
{
    public class HtmlTextBox : TextItemBase
    {
        internal HtmlNode RootHtmlNode { get; set; }
    }
}
