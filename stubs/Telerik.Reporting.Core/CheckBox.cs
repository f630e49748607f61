// Stand-in for the reporting engine's report model type CheckBox (check box item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class CheckBox : ReportItem
    {
        public object Value { get; set; }

        public object TrueValue { get; set; }

        public object FalseValue { get; set; }

        public object IndeterminateValue { get; set; }

        public string Text { get; set; }

        public object CheckedImage { get; set; }

        public object UncheckedImage { get; set; }

        public object IndeterminateImage { get; set; }
    }
}
