// Stand-in for the reporting engine's line kind of shapes (Telerik.Reporting.Drawing.LineStyle); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public enum LineStyle
    {
        Solid,
        Dashed,
        Dotted,
    }
}
