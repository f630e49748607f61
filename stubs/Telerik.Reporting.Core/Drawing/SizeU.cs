// Stand-in for the reporting engine's two-dimensional size in units (Telerik.Reporting.Drawing.SizeU); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public struct SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            this.Width = width;
            this.Height = height;
        }

        public Unit Width { get; set; }

        public Unit Height { get; set; }
    }
}
