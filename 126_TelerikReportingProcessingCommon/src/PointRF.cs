/*
 * Mutable point of two doubles that compares with the RoundedFloat tolerance and converts to and
 * from System.Drawing.PointF.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Telerik.Reporting.Processing.Common
{
    internal struct PointRF
    {
        public static readonly PointRF Empty = new PointRF();

        private double x;
        private double y;

        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        /// <summary>
        /// True when both coordinates lie within 0.01 of zero, so (0.005, -0.004) is empty, just
        /// like Empty.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                return (RoundedFloat.AreEqual(this.x, 0) &&
                       RoundedFloat.AreEqual(this.y, 0));
            }
        }

        public PointRF(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Tolerant comparison. Equals is not overridden here, so it still compares the fields
        /// exactly, and no == operator is declared.
        /// </summary>
        public static bool AreEqual(PointRF left, PointRF right)
        {
            return (RoundedFloat.AreEqual(left.x, right.x) &&
                        RoundedFloat.AreEqual(left.y, right.y));
        }

        public static explicit operator PointRF(PointF point)
        {
            return new PointRF(point.X, point.Y);
        }

        /// <summary>
        /// Implicit, although each coordinate is narrowed to float, which may lose precision for
        /// large or finely fractional values.
        /// </summary>
        public static implicit operator PointF(PointRF point)
        {
            return new PointF((float)point.x, (float)point.y);
        }

        public override string ToString()
        {
            return String.Format("{{X={0},Y={1}}}", this.x, this.y);
        }
    }
}
