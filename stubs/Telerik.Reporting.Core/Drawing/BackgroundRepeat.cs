// Stand-in for the reporting engine's background image tiling (Telerik.Reporting.Drawing.BackgroundRepeat); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public enum BackgroundRepeat
    {
        Repeat,
        RepeatX,
        RepeatY,
        NoRepeat,
    }
}
