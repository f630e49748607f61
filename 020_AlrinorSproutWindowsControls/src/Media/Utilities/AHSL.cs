/*
 * Holds a color as hue, saturation, luminance and alpha, each stored as a double clamped to 0–1 by
 * Normalize. The byte properties read and write the same fields on other scales: alpha on 0–255,
 * hue on 0–360, and saturation and luminance on 0–240, converting through EncodeFloat and
 * DecodeFloat on each get and set. Equality compares the four doubles exactly.
 */
namespace Alrinor.Sprout.Windows.Controls.Media.Utilities 
{
    using System;
	using Sprout.Math;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AHSL")]
    public struct AHSL
    {
		#region Fields

		private double alpha;
        private double hue;
        private double saturation;
        private double luminance;
		#endregion
		#region Instance .ctor

		/// <summary>
		/// Arguments come in H, S, L, A order even though the type name starts with A. Each is
		/// clamped, so new AHSL(1.5, -0.2, 0.5, 1) stores H=1 and S=0.
		/// </summary>
		public AHSL(double h, double s, double l, double a) : this()
        {
            this.hue = Normalize(h);
            this.saturation = Normalize(s);
            this.luminance = Normalize(l);
			this.alpha = Normalize(a);
		}
		#endregion //Instance .ctor

		#region Instance properties
		public byte Alpha
        {
			get 
			{ 
				// Truncates rather than rounds: alpha 0.5 gives 127.5, which is returned as 127.
				var bytealpha = this.alpha * 255;
				return (byte) bytealpha;
            }
			set 
			{ 
				// A byte divided by 255 always falls within 0–1, so no clamp is applied here.
				this.alpha = ((double)value) / 255; 
			}
		}

		public byte Hue
        {
            // Rounded and cast to byte, so a hue above about 255 degrees (H > 0.709) does not fit
            // the byte range and is capped at 255.
            get { return (byte)Math.Min(EncodeFloat(this.hue, 360), 255); }
            set { this.hue = DecodeFloat(value, 360); }
        }

        public byte Saturation
        {
            // 240 is full saturation, so S=0.5 reads as 120.
            get { return (byte)EncodeFloat(this.saturation, 240); }
            set { this.saturation = DecodeFloat(value, 240); }
        }

        public byte Luminance
        {
            get { return (byte)EncodeFloat(this.luminance, 240); }
            set { this.luminance = DecodeFloat(value, 240); }
        }

		public double A
		{
			get { return this.alpha; }
			set { this.alpha = Normalize(value); }
		}

		public double H
        {
            get { return this.hue; }
            set { this.hue = Normalize(value); }
        }

        public double S
        {
            get { return this.saturation; }
            set { this.saturation = Normalize(value); }
        }

        public double L
        {
            get { return this.luminance; }
            set { this.luminance = Normalize(value); }
        }
		#endregion //Instance properties

		#region Static methods

		public static bool operator ==(AHSL x, AHSL y)
        {
            return ((((x.hue == y.hue) && (x.saturation == y.saturation)) && (x.luminance == y.luminance)) && (x.alpha == y.alpha));
        }

        public static bool operator !=(AHSL x, AHSL y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Clamps into 0–1. NaN fails both comparisons and is returned unchanged.
        /// </summary>
        public static double Normalize(double value)
        {
            if (value > 1.0)
                return 1.0;
            else if (value < 0.0)
                return 0.0;
            return value;
        }

        /// <summary>
        /// Scales a 0–1 value up and rounds to the nearest integer, so 0.3 at scale 240 gives 72.
        /// </summary>
        private static int EncodeFloat(double value, int scale)
        {
            return (int)Math.Round(value * scale);
        }

        private static double DecodeFloat(double value, int scale)
        {
            return value / scale;
        }
        #endregion

        public override bool Equals(object obj)
        {
            if (!(obj is AHSL))
                return false;
            AHSL x = (AHSL)obj;
            if (x.hue == this.hue && x.saturation == this.saturation)
                return x.luminance == this.luminance && x.alpha == this.alpha;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Alpha is left out, so colors that differ only in alpha share a hash. Equal values
            // still hash alike.
            return ((this.hue.GetHashCode() ^ this.saturation.GetHashCode()) ^ this.luminance.GetHashCode());
        }
	}
}
