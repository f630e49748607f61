/*
 * Mutable width and height pair of doubles, compared with the RoundedFloat tolerance and
 * convertible to and from System.Drawing.SizeF.
 */
using System;
using System.ComponentModel;
using System.Drawing;


namespace Telerik.Reporting.Processing.Common
{
    internal struct SizeRF
    {
        public static readonly SizeRF Empty = new SizeRF();
        /// <summary>
        /// Both dimensions are Double.MaxValue; converted to SizeF, each becomes float positive
        /// infinity, because the value lies outside the float range.
        /// </summary>
        public static readonly SizeRF MaxValue = new SizeRF(Double.MaxValue, Double.MaxValue);

        private double width;
        private double height;

        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
                
            }
        }

        /// <summary>
        /// Empty when either dimension is zero, negative, or within 0.01 of zero, so (10, 0.005)
        /// counts as empty.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                return RoundedFloat.LessOrEqual(this.width, 0) ||
                        RoundedFloat.LessOrEqual(this.height, 0);
            }
        }

        public SizeRF(double width, double height)
        {
            this.width = width;
            this.height = height;
        }
 
        public static bool AreEqual(SizeRF left, SizeRF right)
        {
            return (RoundedFloat.AreEqual(left.width, right.width) &&
                        RoundedFloat.AreEqual(left.height, right.height));
        }

        /// <summary>
        /// Equality is tolerant: (10, 5) equals (10.004, 5). No == operator is declared for this
        /// struct.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is SizeRF) && AreEqual(this, (SizeRF)other);
        }

        public override int GetHashCode()
        {
            return (this.width.GetHashCode() ^ this.height.GetHashCode());
        }

        public override string ToString()
        {
            return String.Format("{{Width={0},Height={1}}}", this.width, this.height);
        }

        /// <summary>
        /// Widens float to double, so no value is lost.
        /// </summary>
        public static explicit operator SizeRF(SizeF size)
        {
            return new SizeRF(size.Width, size.Height);
        }

        /// <summary>
        /// Implicit, even though narrowing each dimension to float can lose precision.
        /// </summary>
        public static implicit operator SizeF(SizeRF size)
        {
            return new SizeF((float)size.width, (float)size.height);
        }
    }
}
