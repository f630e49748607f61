namespace Alrinor.Sprout.Media
{
    using Alrinor.Sprout.Math;

    public struct DoubleColor
    {
        #region private fields

        /// <summary>
        /// The maximum value of a color channel.
        /// </summary>
        private const double MaximumChannelValue = 255;

        /// <summary>
        /// The minimum value of a color channel.
        /// </summary>
        private const double MinimumChannelValue = 0;

        /// <summary>
        /// The number of decimal places used for comparison.
        /// </summary>
        private const int DecimalPlaces = 12;

        private double hue;

        private double saturation;

        private double alpha;

        private double red;

        private double green;

        private double blue;

        #endregion private fields

        #region public properties

        /// <summary>
        /// Gets or sets the Alpha part of the Color.
        /// </summary>
        public double A
        {
            get
            {
                return this.alpha;
            }

            set
            {
                // Out-of-range values are clamped silently, so 300 is stored as 255 and -5 as 0.
                // NaN fails both tests and is stored as NaN.
                this.alpha = value > MaximumChannelValue
                                ? MaximumChannelValue
                                : value < MinimumChannelValue ? MinimumChannelValue : value;
            }
        }

        /// <summary>
        /// Gets or sets the Red part of the Color.
        /// </summary>
        public double R
        {
            get
            {
                return this.red;
            }

            set
            {
                this.red = value > MaximumChannelValue
                                ? MaximumChannelValue
                                : value < MinimumChannelValue ? MinimumChannelValue : value;
            }
        }

        /// <summary>
        /// Gets or sets the Green part of the Color.
        /// </summary>
        public double G
        {
            get
            {
                return this.green;
            }

            set
            {
                this.green = value > MaximumChannelValue
                                ? MaximumChannelValue
                                : value < MinimumChannelValue ? MinimumChannelValue : value;
            }
        }

        /// <summary>
        /// Gets or sets the Blue part of the Color.
        /// </summary>
        public double B
        {
            get
            {
                return this.blue;
            }

            set
            {
                this.blue = value > MaximumChannelValue
                                ? MaximumChannelValue
                                : value < MinimumChannelValue ? MinimumChannelValue : value;
            }
        }

        /// <summary>
        /// Gets the Saturation part of the Hue-Saturation-Lightness (HSL) value.
        /// </summary>
        public double Saturation
        {
            get
            {
                return this.GetSaturation();
            }
        }

        /// <summary>
        /// Gets the Hue part of the Hue-Saturation-Lightness (HSL) value.
        /// </summary>
        public double Hue
        {
            get
            {
                return this.GetHue();
            }
        }

        #endregion public properties

        #region old (from colors.sproutmedia)
        /// <summary>
        /// Equality operator comparing two <see cref="DoubleColor"/> type instances.
        /// </summary>
        /// <param name="x">The left-hand side operand.</param>
        /// <param name="y">The right-hand side operand.</param>
        /// <returns>True if both <see cref="DoubleColor"/> are equal, false otherwise.</returns>
        public static bool operator ==(DoubleColor x, DoubleColor y)
        {
            // Channels are compared to 12 decimal places, so values that differ only by
            // floating-point rounding still count as equal.
            if (Alrinor.Sprout.Math.MathPrecision.AlmostEqualInDecimalPlaces(x.A, y.A, DoubleColor.DecimalPlaces))
            {
                if (x.R.AlmostEqualInDecimalPlaces(y.R, DoubleColor.DecimalPlaces))
                {
                    if (x.G.AlmostEqualInDecimalPlaces(y.G, DoubleColor.DecimalPlaces))
                    {
                        return x.B.AlmostEqualInDecimalPlaces(y.B, DoubleColor.DecimalPlaces);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Inequality operator comparing two <see cref="DoubleColor"/> type instances.
        /// </summary>
        /// <param name="x">The left-hand side operand.</param>
        /// <param name="y">The right-hand side operand.</param>
        /// <returns>True if both <see cref="DoubleColor"/> are unequal, false otherwise.</returns>
        public static bool operator !=(DoubleColor x, DoubleColor y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Initializes a new <see cref="DoubleColor"/> structure from ARGB values.
        /// </summary>
        /// <param name="a">The Alpha component.</param>
        /// <param name="r">The Red component.</param>
        /// <param name="g">The Green component.</param>
        /// <param name="b">The Blue component.</param>
        public DoubleColor(double a, double r, double g, double b)
        {
            // The constructor clamps with Normalize, following the same 0–255 rule as the setters.
            this.alpha = Normalize(a);
            this.red = Normalize(r);
            this.green = Normalize(g);
            this.blue = Normalize(b);
            // Both fields must be assigned before GetHue and GetSaturation are called, because a
            // struct constructor cannot call instance members until every field is set.
            this.hue = 0;
            this.saturation = 0;
            this.hue = this.GetHue();
            // With zero brightness GetSaturation returns the stored field, so this keeps the 0
            // assigned just above.
            this.saturation = this.GetSaturation();
        }
        #endregion

        #region public empty colors
        /// <summary>
        /// The <see cref="Empty"/> property represents a color that has no values set.
        /// </summary>
        public static readonly DoubleColor Empty = new DoubleColor(0, 0, 0, 0);

        /// <summary>
        /// The <see cref="White"/> property represents the opaque white color.
        /// </summary>
        public static readonly DoubleColor White = new DoubleColor(MaximumChannelValue, MaximumChannelValue, MaximumChannelValue, MaximumChannelValue);

        /// <summary>
        /// The <see cref="Black"/> property represents the opaque black color.
        /// </summary>
        public static readonly DoubleColor Black = new DoubleColor(MaximumChannelValue, MinimumChannelValue, MinimumChannelValue, MinimumChannelValue);
        #endregion

        #region public methods

        /// <summary>
        /// Normalizes the specified color channel value to the valid range of [0, 255].
        /// </summary>
        /// <param name="value">
        /// The value to normalize.
        /// </param>
        /// <returns>
        /// The normalized value.
        /// </returns>
        public static double Normalize(double value)
        {
            if (value > MaximumChannelValue)
            {
                return MaximumChannelValue;
            }

            return value < MinimumChannelValue ? MinimumChannelValue : value;
        }

        /// <summary>
        /// Determines whether the object specified is the same as the object runs comparison.
        /// </summary>
        /// <param name="obj">
        /// The instance of the <see cref="DoubleColor" /> object run against the object specified.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified on the left hand side is the same as the specified on the right, otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any other type, including a boxed System.Windows.Media.Color, compares unequal.
            if (obj is DoubleColor)
            {
                return this == (DoubleColor)obj;
            }

            return false;
        }

        /// <summary>
        /// Gets the hash code of this <see cref="DoubleColor"/>.
        /// </summary>
        /// <returns>The hash code of this <see cref="DoubleColor"/>.</returns>
        public override int GetHashCode()
        {
            // The hash uses the same 12-place precision as ==, so colors that compare equal should
            // give the same hash.
            return (((((((((17 * 29) + this.A.GetHashCodeInDecimalPlaces(DecimalPlaces)) * 29) +
                this.R.GetHashCodeInDecimalPlaces(DecimalPlaces)) * 29) +
                this.G.GetHashCodeInDecimalPlaces(DecimalPlaces)) * 29) +
                this.B.GetHashCodeInDecimalPlaces(DecimalPlaces)));
        }

        #endregion

        #region internal get helper functions
        /// <summary>
        /// Gets the saturation color component [double].
        /// </summary>
        /// <returns>The saturation component.</returns>
        internal double GetSaturation()
        {
            var color = this.ToAHSB();

            // keep the stored saturation when the brightness is zero.
            return color.B == 0 ? this.saturation : color.S;
        }

        /// <summary>
        /// Gets the hue color component [double].
        /// </summary>
        /// <returns>The hue component.</returns>
        internal double GetHue()
        {
            // Channels are scaled to 0–1. Gray gives 0 below, and every other result falls in [0°,
            // 360°].
            double r = this.R / MaximumChannelValue;
            double g = this.G / MaximumChannelValue;
            double b = this.B / MaximumChannelValue;

            double min = System.Math.Min(r, System.Math.Min(b, g));
            double max = System.Math.Max(r, System.Math.Max(b, g));

            double delta = max - min;
            if (min == max)
            {
                return 0f;
            }
            else if (r == min)
            {
                // With red smallest the hue lies between green and blue: pure cyan, where g = b =
                // 1 and r = 0, gives 60 × 3 = 180°.
                return 60 * (3 - ((g - b) / delta));
            }
            else if (b == min)
            {
                // With blue smallest the hue lies between red and green: pure red gives 60 × (1 −
                // 1) = 0° and yellow gives 60°.
                return 60 * (1 - ((r - g) / delta));
            }
            else // (g == min)
            {
                // With green smallest the hue lies between blue and red: pure blue gives 60 × (5 −
                // 1) = 240°.
                return 60 * (5 - ((b - r) / delta));
            }
        }
        #endregion
    }
}
