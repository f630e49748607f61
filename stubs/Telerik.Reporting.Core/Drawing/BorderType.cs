// Stand-in for the reporting engine's border line kind (Telerik.Reporting.Drawing.BorderType); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public enum BorderType
    {
        None,
        Solid,
        Dashed,
        Dotted,
        Double,
        Groove,
        Ridge,
        Inset,
        Outset,
    }
}
