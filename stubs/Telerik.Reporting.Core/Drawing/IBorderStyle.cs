// Stand-in for the reporting engine's border line kinds (Telerik.Reporting.Drawing.IBorderStyle); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IBorderStyle
    {
        BorderType Default { get; set; }

        BorderType Left { get; set; }

        BorderType Right { get; set; }

        BorderType Top { get; set; }

        BorderType Bottom { get; set; }
    }
}
