// Stand-in for the reporting engine's border colors (Telerik.Reporting.Drawing.IBorderColor); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IBorderColor
    {
        System.Drawing.Color Default { get; set; }

        System.Drawing.Color Left { get; set; }

        System.Drawing.Color Right { get; set; }

        System.Drawing.Color Top { get; set; }

        System.Drawing.Color Bottom { get; set; }
    }
}
