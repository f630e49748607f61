/*
 * Mutable rectangle of doubles, stored as an origin plus a size, with Left, Top, Right and Bottom
 * derived from them. Equality, emptiness and intersection all go through RoundedFloat, so values
 * within 0.01 of each other count as the same. It converts to and from System.Drawing.RectangleF
 * and can be built from a PointRF and a SizeRF.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Telerik.Reporting.Processing.Common
{
    internal struct RectangleRF
    {
        public static readonly RectangleRF Empty = new RectangleRF();

        private double x;
        private double y;
        private double width;
        private double height;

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
        /// Left and Top are read-only aliases of X and Y; Right and Bottom add the size, so
        /// changing Width moves Right.
        /// </summary>
        public double Left
        {
            get
            {
                return this.x;
            }
        }

        public double Right
        {
            get
            {
                return this.x + this.width;
            }
        }

        public double Top
        {
            get
            {
                return this.y;
            }
        }

        public double Bottom
        {
            get
            {
                return this.y + this.height;
            }
        }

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
        /// Negative or near-zero sizes count as empty, so (0,0,-5,10) and (0,0,0.005,10) are both
        /// empty.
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

        [Browsable(false)]
        public PointRF Location
        {
            get
            {
                return new PointRF(this.x, this.y);
            }
            set
            {
                this.x = value.X;
                this.y = value.Y;
            }
        }

        [Browsable(false)]
        public SizeRF Size
        {
            get
            {
                return new SizeRF(this.width, this.height);
            }
            set
            {
                this.width = value.Width;
                this.height = value.Height;
            }
        }

        public RectangleRF(double x, double y, double width, double height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public RectangleRF(RectangleF rect)
            : this(rect.X, rect.Y, rect.Width, rect.Height)
        {
        }

        /// <summary>
        /// Copies the location and size into the four fields as given; negative sizes are not
        /// normalised.
        /// </summary>
        public RectangleRF(PointRF location, SizeRF size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        /// <summary>
        /// Mutates in place; because this is a struct, calling it on a copy, such as a value
        /// returned from a property, changes only that copy.
        /// </summary>
        public void Offset(double x, double y)
        {
            this.x += x;
            this.y += y;
        }

        public void Offset(PointRF point)
        {
            Offset(point.X, point.Y);
        }

        /// <summary>
        /// Replaces this rectangle with its overlap with rect, or with Empty when they do not
        /// overlap.
        /// </summary>
        public void Intersect(RectangleRF rect)
        {
            RectangleRF rect1 = RectangleRF.Intersect(rect, this);

            this.X = rect1.X;
            this.Y = rect1.Y;
            this.Width = rect1.Width;
            this.Height = rect1.Height;
        }

        /// <summary>
        /// The overlap takes the larger of the left and top edges and the smaller of the right and
        /// bottom edges. For (0,0,10,10) and (5,5,10,10): x1 is 5, x2 is 10, y1 is 5 and y2 is 10,
        /// giving (5,5,5,5). Rectangles that only touch, such as (0,0,5,5) and (5,0,5,5), pass the
        /// GreaterOrEqual check and yield (5,0,0,5) rather than Empty; IsEmpty still reports that
        /// result as empty.
        /// </summary>
        public static RectangleRF Intersect(RectangleRF first, RectangleRF second)
        {
            double x1 = RoundedFloat.Max(first.Left, second.Left);
            double x2 = RoundedFloat.Min(first.Right, second.Right);
            double y1 = RoundedFloat.Max(first.Top, second.Top);
            double y2 = RoundedFloat.Min(first.Bottom, second.Bottom);

            if (RoundedFloat.GreaterOrEqual(x2, x1) &&
                RoundedFloat.GreaterOrEqual(y2, y1))
            {
                return new RectangleRF(x1, y1, x2 - x1, y2 - y1);

            }

            return RectangleRF.Empty;
        }

        /// <summary>
        /// Uses strict tolerant comparisons, so rectangles that share only an edge do not intersect
        /// here, while Intersect still returns a zero-size result for them.
        /// </summary>
        public bool IntersectsWith(RectangleRF rect)
        {
            return RoundedFloat.LessThan(this.Left, rect.Right) &&
                    RoundedFloat.LessThan(this.Top, rect.Bottom) &&
                    RoundedFloat.GreaterThan(this.Right, rect.Left) &&
                    RoundedFloat.GreaterThan(this.Bottom, rect.Top);
        }

        public static bool AreEqual(RectangleRF left, RectangleRF right)
        {
            return (RoundedFloat.AreEqual(left.x, right.x) &&
                RoundedFloat.AreEqual(left.y, right.y) &&
                RoundedFloat.AreEqual(left.width, right.width) &&
                RoundedFloat.AreEqual(left.height, right.height));
        }

        public override bool Equals(object other)
        {
            return other is RectangleRF && AreEqual(this, (RectangleRF)other);
        }

        public override int GetHashCode()
        {
            return this.x.GetHashCode() ^ this.y.GetHashCode() ^
                   this.width.GetHashCode() ^ this.height.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("{{X={0},Y={1},Width={2},Height={3}}}",
                                 this.x, this.y, this.width, this.height);
        }

        public static explicit operator RectangleRF(RectangleF rect)
        {
            return new RectangleRF(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// Narrows each field to float; the opposite, explicit conversion only widens float to
        /// double.
        /// </summary>
        public static implicit operator RectangleF(RectangleRF rect)
        {
            return new RectangleF((float)rect.x, (float)rect.y, (float)rect.width, (float)rect.height);
        }

        /// <summary>
        /// == and != use the same tolerant AreEqual as Equals, so (0,0,10,10) equals
        /// (0.004,0,10,10).
        /// </summary>
        public static bool operator ==(RectangleRF left, RectangleRF right)
        {
            return RectangleRF.AreEqual(left, right);
        }

        public static bool operator !=(RectangleRF left, RectangleRF right)
        {
            return !RectangleRF.AreEqual(left, right);
        }
    }
}
