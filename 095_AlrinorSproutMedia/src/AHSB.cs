/*
 * Holds a color as alpha, hue, saturation and brightness doubles. Whenever a value is set, alpha,
 * saturation and brightness are clamped to 0–1 and hue is wrapped into 0–360. The constructor
 * assigns through the double setters, so new values follow the same rules. The byte properties
 * scale the stored fractions to 0–255 for alpha and 0–100 for saturation and brightness, rounding
 * on read and dividing and clamping on write. Equality compares each component to 12 decimal
 * places.
 */
using System;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Media
{
    public struct AHSB
    {
        // 0-1
        private double alpha;
        // 0-1
        private double saturation;
        // 0-1
        private double brightness;
        // 0-360
        private double hue;

        /// <summary>
        /// The arguments are in component units: a, s and b as fractions and h in degrees.
        /// </summary>
        public AHSB(double a, double h, double s, double b)
        {
            A = a;
            H = h;
            S = s;
            B = b;
        }

        public byte Alpha
        {
            get { return (byte)System.Math.Round(255*alpha, 0); }
            // Dividing by 255.0 instead of 255 keeps the division in floating point, so a byte of
            // 128 is stored as about 0.502.
            set { alpha = Normalize(value/255.0); }
        }

        public double Hue
        {
            get { return (int)System.Math.Round(hue, 0); }
            set { H = value; }
        }

        public byte Saturation
        {
            // Reads the fraction as a whole percentage, so 0.456 becomes 46.
            get { return (byte)System.Math.Round(100 * saturation, 0); }
            set { saturation = Normalize(value/100.0);}
        }

        public byte Brightness
        {
            get { return (byte)System.Math.Round(100*brightness, 0);}
            set { brightness = Normalize(value/100.0); }
        }

        public double A
        {
            get { return alpha; }
            set { alpha = Normalize(value); }
        }

        public double H
        {
            get { return hue; }
            set
            {
                // The remainder keeps the sign of the dividend, so -30 stays -30 here and the next
                // step lifts it to 330, while 725 becomes 5.
                value %= 360.0;
                if (value < 0.0)
                {
                    value += 360.0;
                }
                hue = value;
            }
        }

        public double S
        {
            get { return saturation; }
            set { saturation = Normalize(value); }
        }

        public double B
        {
            get { return brightness; }
            set { brightness = Normalize(value); }
        }

        public static bool operator ==(AHSB x, AHSB y)
        {
            if (!x.alpha.AlmostEqualInDecimalPlaces(y.alpha, 12)) return false;
            if (!x.hue.AlmostEqualInDecimalPlaces(y.hue, 12)) return false;
            if (!x.saturation.AlmostEqualInDecimalPlaces(y.saturation, 12)) return false;
            return x.brightness.AlmostEqualInDecimalPlaces(y.brightness, 12);
        }

        public static bool operator !=(AHSB x, AHSB y)
        {
            return !(x == y);
        }

        public static double Normalize(double value)
        {
            if (value > 1.0) return 1;
            return value < 0.0 ? 0.0 : value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AHSB)) return false;
            return this == (AHSB) obj;
        }

        public override int GetHashCode()
        {
            return (((((unchecked(17*29) + A.GetHashCodeInDecimalPlaces(12))*29 + H.GetHashCodeInDecimalPlaces(12))*29 +
                       S.GetHashCodeInDecimalPlaces(12))*29) + B.GetHashCodeInDecimalPlaces(12));
        }
    }
}
