// Stand-in for the reporting engine's report model type TextBox (text item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.Reporting
{
    public class TextBox : ReportItem, ITextBox
    {
        public string Value { get; set; }

        /// <summary>The format string applied to the value (e.g. "{0:C2}").</summary>
        [DefaultValue(null)]
        public string Format { get; set; }
    }
}
