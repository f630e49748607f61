// Stand-in for the reporting engine's paddings (Telerik.Reporting.Drawing.IPadding); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IPadding
    {
        Unit Left { get; set; }

        Unit Right { get; set; }

        Unit Top { get; set; }

        Unit Bottom { get; set; }
    }
}
