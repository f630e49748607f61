/*
 * A point display style that pairs a mode value with a size. Two styles are equal when their modes
 * match exactly and their sizes differ by less than 1e-12, and == and Equals apply that same test.
 */
using System;

namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// ODA point style consisting of mode flags and size (see 'PDMODE' and 'PDSIZE' in AutoCAD documentation).
    /// </summary>
    internal struct OdaPointStyle
    {
        private short mode;
        private double size;

        public OdaPointStyle(short mode, double size)
            : this()
        {
            this.Mode = mode;
            this.Size = size;
        }

        public short Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                this.mode = value;
            }
        }

        public double Size
        {
            get
            {
                return this.size;
            }

            set
            {
                this.size = value;
            }
        }

        public static bool operator ==(OdaPointStyle a, OdaPointStyle b)
        {
            // For example, sizes 1.0 and 1.0 + 1e-13 compare as equal, while sizes 1e-11 apart do
            // not.
            return a.Mode == b.Mode && System.Math.Abs(a.Size - b.Size) < 1e-12;
        }

        public static bool operator !=(OdaPointStyle a, OdaPointStyle b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            // A null argument or any object of another type yields false.
            if (obj is OdaPointStyle) {
                result = this == (OdaPointStyle)obj;
            }

            return result;
        }

        public override int GetHashCode()
        {
            // The hash is built from Size alone, so styles that differ only in Mode get the same
            // hash.
            return this.Size.GetHashCode();
        }
    }
}
