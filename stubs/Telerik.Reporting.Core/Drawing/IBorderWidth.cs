// Stand-in for the reporting engine's border widths (Telerik.Reporting.Drawing.IBorderWidth); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IBorderWidth
    {
        Unit Default { get; set; }

        Unit Left { get; set; }

        Unit Right { get; set; }

        Unit Top { get; set; }

        Unit Bottom { get; set; }
    }
}
