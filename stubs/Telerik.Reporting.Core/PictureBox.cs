// Stand-in for the reporting engine's report model type PictureBox (picture item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class PictureBox : ReportItem
    {
        public object Value { get; set; }
    }
}
