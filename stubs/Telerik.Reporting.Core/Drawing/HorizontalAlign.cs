// Stand-in for the reporting engine's horizontal alignment (Telerik.Reporting.Drawing.HorizontalAlign); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public enum HorizontalAlign
    {
        Left,
        Center,
        Right,
        Justify,
    }
}
