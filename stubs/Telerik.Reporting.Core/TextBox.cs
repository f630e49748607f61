// Stand-in for the reporting engine's report model type TextBox (text item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TextBox : ReportItem
    {
        public string Value { get; set; }
    }
}
