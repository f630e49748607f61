/*
 * Holds the box geometry of one layout element: position, size, padding, borders, margins and text
 * indent, all as plain doubles. Initialize fills padding and borders from a style in millimetres,
 * the client properties subtract padding from the outer size, and Offset and Expand shift or grow
 * the box. Setting Width or Height recomputes Visible, so after either is assigned, visibility
 * follows the current size, judged with the RoundedFloat tolerance.
 */
using System;

namespace Telerik.Reporting.Processing.Common
{
    internal class Measurements 
    {
        private double top;
        private double left;
        private double width;
        private double height;

        private double paddingLeft;
        private double paddingRight;
        private double paddingTop;
        private double paddingBottom;

        private double borderLeft,borderRight;  
        private double borderTop,borderBottom;

        /// <summary>
        /// Starts true, so a new instance reports Visible even though its size is zero, until Width
        /// or Height is first assigned.
        /// </summary>
        private bool visible = true;

        public double Top { get => this.top;
            set => this.top = value;
        }

        public double Left { get => this.left;
            set => this.left = value;
        }

        /// <summary>
        /// Setting the width refreshes Visible; for example, Width 5 with Height 0 leaves the
        /// element invisible.
        /// </summary>
        public double Width { get => this.width;
            set
            {
                this.width = value;
                this.SetVisibleCore();
            }
        }

        /// <summary>
        /// Virtual, but SetVisibleCore reads the backing field, so an override that stores the
        /// height elsewhere does not feed visibility.
        /// </summary>
        public virtual double Height { get => this.height;
            set
            {
                this.height = value;
                this.SetVisibleCore();
            }
        }

        public double Right { get => this.Left + this.Width;
        }

        public double Bottom { get => this.Top + this.Height;
        }

        public double PaddingLeft { get => this.paddingLeft;
            set => this.paddingLeft = value;
        }

        public double PaddingRight { get => this.paddingRight;
            set => this.paddingRight = value;
        }

        public double PaddingTop { get => this.paddingTop;
            set => this.paddingTop = value;
        }

        public double PaddingBottom { get => this.paddingBottom;
            set => this.paddingBottom = value;
        }

        public double MarginTop { get; set; }
        public double MarginBottom { get; set; }
        public double MarginLeft { get; set; }
        public double MarginRight { get; set; }

        public double TextIndent { get; set; }

        public double BorderLeft { get => this.borderLeft;
            set => this.borderLeft = value;
        }

        public double BorderRight { get => this.borderRight;
            set => this.borderRight = value;
        }

        public double BorderTop { get => this.borderTop;
            set => this.borderTop = value;
        }

        public double BorderBottom { get => this.borderBottom;
            set => this.borderBottom = value;
        }

        /// <summary>
        /// Only padding is removed, not borders or margins: Width 10 with PaddingLeft 2 and
        /// PaddingRight 1 gives 7.
        /// </summary>
        public double ClientWidth => this.Width - this.PadLeft - this.PadRight;

        /// <summary>
        /// Applies the same padding subtraction to a size that is passed in rather than to this
        /// box's own size.
        /// </summary>
        public SizeRF ToClientSize(SizeRF size)
        {
            return new SizeRF(size.Width - this.PadLeft - this.PadRight,
                        size.Height - this.PadTop - this.PadBottom);
        }

        public double ClientHeight => this.Height - this.PadTop - this.PadBottom;

        public SizeRF ClientSize
        {
            get
            {
                return new SizeRF(this.ClientWidth, this.ClientHeight);
            }
        }

        public double PadBottom
        {
            get
            {
                return this.PaddingBottom;
            }
        }

        public double PadTop
        {
            get
            {
                return this.PaddingTop;
            }
        }

        public double PadRight
        {
            get
            {
                return this.PaddingRight;
            }
        }

        public double PadLeft
        {
            get
            {
                return this.PaddingLeft;
            }
        }

        // visibility of the element
        public bool Visible
        {
            get
            {
                return this.visible;
            }
        }

        /// <summary>
        /// Padding is copied for all four sides, converted to millimetres. A border width is taken
        /// only for sides whose border style is not None; other sides keep whatever value they
        /// already had.
        /// </summary>
        public void Initialize(Drawing.IStyle style)
        {
            this.PaddingLeft = style.Padding.Left.ToMm();
            this.PaddingRight = style.Padding.Right.ToMm();
            this.PaddingTop = style.Padding.Top.ToMm();
            this.PaddingBottom = style.Padding.Bottom.ToMm();

            if (style.BorderStyle.Left != Drawing.BorderType.None)
            {
                this.BorderLeft = style.BorderWidth.Left.ToMm();
            }
            if (style.BorderStyle.Right != Drawing.BorderType.None)
            {
                this.BorderRight = style.BorderWidth.Right.ToMm();
            }

            if (style.BorderStyle.Top != Drawing.BorderType.None)
            {
                this.BorderTop = style.BorderWidth.Top.ToMm();
            }

            if (style.BorderStyle.Bottom != Drawing.BorderType.None)
            {
                this.BorderBottom = style.BorderWidth.Bottom.ToMm();
            }
        }

        /// <summary>
        /// Deltas within 0.01 of zero are skipped, so Offset(0.005, 3) moves only Top, by 3.
        /// </summary>
        internal void Offset(double offsetX, double offsetY)
        {
            if (RoundedFloat.NotEqual(offsetX, 0))
                this.Left += offsetX;
            if (RoundedFloat.NotEqual(offsetY, 0))
                this.Top += offsetY;
        }

        /// <summary>
        /// Grows through the Width and Height setters, so Visible is recomputed; as with Offset, a
        /// delta within 0.01 of zero leaves that dimension untouched.
        /// </summary>
        internal void Expand(double sizeX, double sizeY)
        {
            if (RoundedFloat.NotEqual(sizeX, 0))
                this.Width += sizeX;
            if (RoundedFloat.NotEqual(sizeY, 0))
                this.Height += sizeY;
        }

        /// <summary>
        /// The element is visible only when both dimensions exceed zero by more than the 0.01
        /// tolerance, so a width of 0.005 counts as zero.
        /// </summary>
        private void SetVisibleCore()
        {
            this.visible = RoundedFloat.GreaterThan(this.width, 0) && RoundedFloat.GreaterThan(this.height, 0);
        }

        public override String ToString()
        {
            return String.Format("X={0} Y={1} Width={2} Height={3}", Left, Top, Width, Height);
        }
    }
}
