/*
 * Holds a color as alpha, hue, saturation and luminance doubles. The double setters clamp alpha,
 * saturation and luminance to 0–1 and reduce hue with a remainder by 360. The constructor assigns
 * through those setters. The byte and int properties present the fractions as 0–255 alpha, 0–100
 * percentages and whole degrees, rounding on read and scaling back and clamping on write. Equality
 * and hashing work on the double properties to 12 decimal places.
 */
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Media
{
    public struct AHSL
    {
        // 0-360
        private double hue;
        // 0-1
        private double saturation;
        // 0-1
        private double luminance;
        // 0-1
        private double alpha;

        public AHSL(double a, double h, double s, double l)
        {
            A = a;
            H = h;
            S = s;
            L = l;
        }

        public byte Alpha
        {
            get { return (byte)System.Math.Round(255.0*alpha, 0); }
            set { alpha = Normalize(value/255.0); }
        }

        /// <summary>
        /// Rounds to whole degrees, so 359.6 reads as 360, and setting goes through H.
        /// </summary>
        public int Hue
        {
            get { return (int)System.Math.Round(hue, 0); }
            set { H = value; }
        }

        public byte Saturation
        {
            get { return (byte)System.Math.Round(100.0*saturation, 0); }
            set { saturation = Normalize(value/100.0); }
        }

        public byte Luminance
        {
            get { return (byte)System.Math.Round(100.0*luminance, 0); }
            set { luminance = Normalize(value/100.0); }
        }

        public double A
        {
            get { return alpha; }
            set { alpha = Normalize(value); }
        }

        public double H
        {
            get { return hue; }
            // The remainder wraps values at or past 360, so 370 is stored as 10.
            set { hue = value%360.0; }
        }

        public double S
        {
            get { return saturation; }
            set { saturation = Normalize(value); }
        }

        public double L
        {
            get { return luminance; }
            set { luminance = Normalize(value); }
        }

        public static bool operator ==(AHSL x, AHSL y)
        {
            if (!x.A.AlmostEqualInDecimalPlaces(y.A, 12)) return false;
            if (!x.H.AlmostEqualInDecimalPlaces(y.H, 12)) return false;
            if (!x.S.AlmostEqualInDecimalPlaces(y.S, 12)) return false;
            return x.L.AlmostEqualInDecimalPlaces(y.L, 12);
        }

        public static bool operator !=(AHSL x, AHSL y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Checks the lower bound first; NaN fails both comparisons and is returned unchanged.
        /// </summary>
        public static double Normalize(double value)
        {
            if (value < 0.0) return 0.0;
            return value > 1.0 ? 1.0 : value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AHSL)) return false;
            return this == (AHSL) obj;
        }

        public override int GetHashCode()
        {
            // Combines the four components with the multiplier 29, starting from 17*29, in the
            // same order that operator == checks them.
            return (((((unchecked(17*29) + A.GetHashCodeInDecimalPlaces(12))*29 + H.GetHashCodeInDecimalPlaces(12))*29 +
                       S.GetHashCodeInDecimalPlaces(12))*29) + L.GetHashCodeInDecimalPlaces(12));
        }
    }
}
