// Stand-in for the reporting engine's one laid-out HTML element (Telerik.Reporting.Processing.HtmlElement); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Collections.Generic;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    public class HtmlElement : LayoutElement
    {
        internal Display Display { get; set; }

        public string TagName { get; set; } = string.Empty;

        public IDictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
    }
}
