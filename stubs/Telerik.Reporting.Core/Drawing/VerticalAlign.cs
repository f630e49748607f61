// Stand-in for the reporting engine's vertical alignment (Telerik.Reporting.Drawing.VerticalAlign); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public enum VerticalAlign
    {
        Top,
        Middle,
        Bottom,
    }
}
