// Stand-in for the reporting engine's four margins (Telerik.Reporting.Drawing.MarginsU); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class MarginsU
    {
        public MarginsU()
        {
        }

        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        public Unit Left { get; set; }

        public Unit Right { get; set; }

        public Unit Top { get; set; }

        public Unit Bottom { get; set; }
    }
}
