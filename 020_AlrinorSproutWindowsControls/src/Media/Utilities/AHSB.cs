namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    /// <summary>
    /// A struct that describes a color.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AHSB")]
    public struct AHSB
    {
        /// <summary>
        /// All four fields hold values from 0 to 1. The public properties scale them to their own
        /// ranges.
        /// </summary>
        private double alpha;
        private double brightness;
        private double hue;
        private double saturation;

        /// <summary>
        /// Initializes a new instance of the <see cref="AHSB"/> struct.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <param name="h">
        /// The h.
        /// </param>
        /// <param name="s">
        /// The s.
        /// </param>
        /// <param name="b">
        /// The b.
        /// </param>
        public AHSB(double a, double h, double s, double b)
        {
            // Each component is clamped to 0..1. For example, h = 1.4 is stored as 1.
            this.hue = Normalize(h);
            this.saturation = Normalize(s);
            this.brightness = Normalize(b);
            this.alpha = Normalize(a);
        }

        /// <summary>
        /// Gets or sets the alpha a value by normalizing a 0 to 255 based value to 0 to 1.
        /// </summary>
        public byte Alpha
        {
            get
            {
                // The cast truncates. For example, 0.5 * 255 = 127.5 gives 127.
                return (byte)(this.alpha * 255);
            }

            set
            {
                // The byte range maps onto 0..1, so 255 gives 1 and 0 gives 0.
                this.alpha = (double)value / 255;
            }
        }

        /// <summary>
        /// Gets or sets the hue h value by normalizing a 0 to 360 degree based value to 0 to 1.
        /// </summary>
        public double Hue
        {
            get
            {
                // For example, a stored 0.25 reads as 90 degrees.
                return this.hue * 360;
            }

            set
            {
                // Values above 360 are clamped rather than wrapped. For example, 450 becomes 1,
                // which reads back as 360.
                this.hue = Normalize(value / 360);
            }
        }

        /// <summary>
        /// Gets or sets the saturation s value by normalizing a 0 to 255 based value to 0 to 1.
        /// </summary>
        public byte Saturation
        {
            get
            {
                return (byte)(this.saturation * 255);
            }

            set
            {
                this.saturation = ((double)value / 255);
            }
        }

        /// <summary>
        /// Gets or sets the brightness b value by normalizing a 0 to 255 based value to 0 to 1.
        /// </summary>
        public byte Brightness
        {
            get
            {
                return (byte)(this.brightness * 255);
            }

            set
            {
                this.brightness = (double)value / 255;
            }
        }

        /// <summary>
        /// Gets or sets the alpha a value by normalizing a -100 to 100 based value to 0 to 1.
        /// </summary>
        public double A
        {
            get
            {
                // Maps 0..1 onto -100..100. For example, 0 gives -100, 0.5 gives 0 and 1 gives
                // 100.
                return 100 * (this.alpha - 0.5) * 2;
            }

            set
            {
                // Inverse of the getter. For example, 50 gives (0.5 + 1) / 2 = 0.75. Values
                // outside -100..100 are clamped.
                this.alpha = Normalize((value / 100 + 1) / 2);
            }
        }

        /// <summary>
        /// Gets or sets the hue h value by normalizing a 0 to 360 degree based value to 0 to 1.
        /// </summary>
        public double H
        {
            get
            {
                // H and Hue read the same field with the same scale.
                return this.hue * 360;
            }

            set
            {
                this.hue = Normalize(value / 360);
            }
        }

        /// <summary>
        /// Gets or sets the saturation s value by normalizing a 0 to 100 based value to 0 to 1.
        /// </summary>
        public double S
        {
            get
            {
                // For example, a stored 0.4 reads as 40.
                return this.saturation * 100;
            }

            set
            {
                this.saturation = value / 100;
            }
        }

        /// <summary>
        /// Gets or sets the brightness b value by normalizing a -100 to 100 based value to 0 to 1.
        /// </summary>
        public double B
        {
            get
            {
                // Same mapping as A: a stored 0.25 reads as -50.
                return 100 * (this.brightness - 0.5) * 2;
            }

            set
            {
                // For example, -50 gives (-0.5 + 1) / 2 = 0.25.
                this.brightness = Normalize((value / 100 + 1) / 2);
            }
        }

        /// <summary>
        /// Exact equals comparison on all values.
        /// </summary>
        /// <param name="x">The x color value.</param>
        /// <param name="y">The y color value.</param>
        /// <returns>If exactly all values are the same the return value is <c>true</c>.</returns>
        public static bool operator ==(AHSB x, AHSB y)
        {
            // Compares the stored doubles exactly, with no tolerance. Values that differ by
            // rounding are unequal.
            return x.alpha == y.alpha && x.hue == y.hue && x.saturation == y.saturation && x.brightness == y.brightness;
        }

        /// <summary>
        /// Exact equals negative comparison on all values.
        /// </summary>
        /// <param name="x">The x color value.</param>
        /// <param name="y">The y color value.</param>
        /// <returns>If one of the values is not exactly the same the return value is <c>true</c>.</returns>
        public static bool operator !=(AHSB x, AHSB y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Normalize a value by convertig it into a 0 to 1 range.
        /// </summary>
        /// <param name="value">The value which shall be normalized.</param>
        /// <returns>The normalized value.</returns>
        public static double Normalize(double value)
        {
            double normalizedValue;
            // Clamps to 0..1. For example, -0.2 gives 0, 1.3 gives 1 and 0.6 stays 0.6.
            if (value < 0)
            {
                normalizedValue = 0;
            }
            else
            {
                if (value > 1)
                {
                    normalizedValue = 1;
                }
                else
                {
                    normalizedValue = value;
                }
            }

            return normalizedValue;
        }

        /// <summary>
        /// Determines whether the specified object is a color struct with exactly the same values.
        /// </summary>
        /// <param name="obj">An object compared to the current object.</param>
        /// <returns>If exactly all the values of the compared color struct are the same the return value is <c>true</c>.</returns>
        public override bool Equals(object obj)
        {
            // The type test lets null or objects of other types return false instead of failing on
            // the unboxing cast.
            return obj is AHSB && this == (AHSB)obj;
        }
        
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code based on all the values of the object.</returns>
        public override int GetHashCode()
        {
            // Equal values always give equal hashes. Different components with the same sum, such
            // as hue 0.2 with saturation 0.3 and hue 0.3 with saturation 0.2, collide.
            return (this.hue + this.saturation + this.brightness + this.alpha).GetHashCode();
        }
    }
}
