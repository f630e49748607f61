// Stand-in for the reporting engine's report model type HtmlTextBox (HTML text item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class HtmlTextBox : ReportItem
    {
        public string Value { get; set; }
    }
}
