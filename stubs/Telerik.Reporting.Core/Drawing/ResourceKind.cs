// Stand-in for the reporting engine's kind of resource a style sheet is loaded from (Telerik.Reporting.Drawing.ResourceKind); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public enum ResourceKind
    {
        File,
        Url,
        Embedded,
    }
}
