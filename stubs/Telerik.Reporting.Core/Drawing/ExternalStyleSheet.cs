// Stand-in for the reporting engine's linked style sheet (Telerik.Reporting.Drawing.ExternalStyleSheet); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class ExternalStyleSheet
    {
        public string Name { get; set; }

        public ResourceKind ResourceKind { get; set; }
    }
}
