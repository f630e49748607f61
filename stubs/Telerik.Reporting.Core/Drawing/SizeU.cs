// Stand-in for the reporting engine's two-dimensional size in units (Telerik.Reporting.Drawing.SizeU); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public struct SizeU
    {
        public static readonly SizeU Empty = new SizeU();

        public static bool operator ==(SizeU a, SizeU b)
        {
            return a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(SizeU a, SizeU b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is SizeU && this == (SizeU)obj;
        }

        public override int GetHashCode()
        {
            return this.Width.GetHashCode() ^ this.Height.GetHashCode();
        }

        public SizeU(Unit width, Unit height)
        {
            this.Width = width;
            this.Height = height;
        }

        public Unit Width { get; set; }

        public Unit Height { get; set; }
    }
}
