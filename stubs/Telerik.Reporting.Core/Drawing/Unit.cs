// Stand-in for the reporting engine's length value (Telerik.Reporting.Drawing.Unit): a number with
// its unit kind, convertible between kinds at 96 pixels per inch; only the members the engine parts
// in this repository use.
using System;
using System.Globalization;

namespace Telerik.Reporting.Drawing
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(UnitConverter))]
    public struct Unit : IComparable<Unit>
    {
        public static readonly Unit Empty = new Unit();
        public static readonly Unit Zero = new Unit(0, UnitType.Pixel);

        private readonly double value;
        private readonly UnitType type;
        private readonly bool set;

        public Unit(double value, UnitType type)
        {
            this.value = value;
            this.type = type;
            this.set = true;
        }

        /// <summary>
        /// Reads the text form, e.g. "2.5cm" or "10px".
        /// </summary>
        public Unit(string text, IFormatProvider provider)
        {
            this = Parse(text);
        }

        /// <summary>
        /// The length in pixels, as a float.
        /// </summary>
        public float FPixels
        {
            get { return (float)this.To(UnitType.Pixel).value; }
        }

        /// <summary>
        /// The length in whole pixels, rounded.
        /// </summary>
        public int Pixels
        {
            get { return (int)Math.Round(this.To(UnitType.Pixel).value); }
        }

        public Unit ChangeType(UnitType type)
        {
            return this.To(type);
        }

        public float Value
        {
            get { return (float)this.value; }
        }

        public UnitType Type
        {
            get { return this.type; }
        }

        public bool IsEmpty
        {
            get { return !this.set; }
        }

        public static Unit Pixel(double value) { return new Unit(value, UnitType.Pixel); }
        public static Unit Point(double value) { return new Unit(value, UnitType.Point); }
        public static Unit Inch(double value) { return new Unit(value, UnitType.Inch); }
        public static Unit Mm(double value) { return new Unit(value, UnitType.Mm); }
        public static Unit Cm(double value) { return new Unit(value, UnitType.Cm); }

        public static Unit Max(Unit a, Unit b)
        {
            return a >= b ? a : b;
        }

        private static double PerInch(UnitType type)
        {
            switch (type)
            {
                case UnitType.Point: return 72;
                case UnitType.Pica: return 6;
                case UnitType.Inch: return 1;
                case UnitType.Mm: return 25.4;
                case UnitType.Cm: return 2.54;
                default: return 96;
            }
        }

        public Unit To(UnitType target)
        {
            return new Unit(this.value / PerInch(this.type) * PerInch(target), target);
        }

        public float ToMm()
        {
            return (float)this.To(UnitType.Mm).value;
        }

        public static Unit operator -(Unit a) { return new Unit(-a.value, a.type); }
        public static Unit operator +(Unit a, Unit b) { return new Unit(a.value + b.To(a.type).value, a.type); }
        public static Unit operator -(Unit a, Unit b) { return new Unit(a.value - b.To(a.type).value, a.type); }
        public static Unit operator *(Unit a, double b) { return new Unit(a.value * b, a.type); }
        public static Unit operator /(Unit a, double b) { return new Unit(a.value / b, a.type); }
        public static float operator /(Unit a, Unit b) { return (float)(a.value / b.To(a.type).value); }
        public static bool operator <(Unit a, Unit b) { return a.CompareTo(b) < 0; }
        public static bool operator >(Unit a, Unit b) { return a.CompareTo(b) > 0; }
        public static bool operator <=(Unit a, Unit b) { return a.CompareTo(b) <= 0; }
        public static bool operator >=(Unit a, Unit b) { return a.CompareTo(b) >= 0; }
        public static bool operator ==(Unit a, Unit b) { return a.Equals(b); }
        public static bool operator !=(Unit a, Unit b) { return !a.Equals(b); }

        public int CompareTo(Unit other)
        {
            return this.value.CompareTo(other.To(this.type).value);
        }

        public override bool Equals(object obj)
        {
            return obj is Unit && ((Unit)obj).set == this.set && this.CompareTo((Unit)obj) == 0;
        }

        public override int GetHashCode()
        {
            return this.To(UnitType.Inch).value.GetHashCode();
        }

        /// <summary>
        /// Reads the invariant form written by ToString, e.g. "2.5cm" or "10px".
        /// </summary>
        public static Unit Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return Empty;
            }

            text = text.Trim();
            int split = text.Length;
            while (split > 0 && char.IsLetter(text[split - 1]))
            {
                split--;
            }

            string suffix = text.Substring(split).ToLowerInvariant();
            double number = double.Parse(text.Substring(0, split), CultureInfo.InvariantCulture);
            foreach (UnitType candidate in Enum.GetValues(typeof(UnitType)))
            {
                if (Suffix(candidate) == suffix)
                {
                    return new Unit(number, candidate);
                }
            }

            return new Unit(number, UnitType.Pixel);
        }

        private static string Suffix(UnitType type)
        {
            switch (type)
            {
                case UnitType.Point: return "pt";
                case UnitType.Pica: return "pc";
                case UnitType.Inch: return "in";
                case UnitType.Mm: return "mm";
                case UnitType.Cm: return "cm";
                default: return "px";
            }
        }

        public string ToString(IFormatProvider provider)
        {
            return this.ToString();
        }

        public override string ToString()
        {
            return this.IsEmpty ? string.Empty : this.value.ToString(CultureInfo.InvariantCulture) + Suffix(this.type);
        }
    }
}
