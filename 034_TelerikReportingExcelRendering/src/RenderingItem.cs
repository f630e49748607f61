/*
 * The base class for every item placed on the worksheet. It holds each item's position in three
 * forms: relative (Left/Top), absolute (AbsoluteLeft/AbsoluteTop) and the original measurements.
 * It maps the absolute box to a worksheet range, and applies hyperlink, background, borders and
 * error text before handing off to a subclass's RenderInternal. The position-adjustment methods
 * use the original measurements to record the gaps to items above and to the left. After overlaps
 * are resolved, they restore at least those gaps. CalcMinDistances must run before AdjustPosition.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ExcelRendering
{
	abstract class RenderingItem
	{
		#region Fields

		/// <summary>
		/// The processing element this item was built from. Its Measurements supply every initial
		/// and original size, in millimetres.
		/// </summary>
		readonly LayoutElement layoutElement;

		#endregion

        #region Properties

		public LayoutElement LayoutElement
		{
			get { return this.layoutElement; }
		}

        #region Positioning

        /// <summary>
        /// Filled by CalcMinDistances with the items lying wholly above or wholly to the left,
        /// judged by original positions, and read by AdjustPosition.
        /// </summary>
        readonly List<RenderingItem> aboveItems = new System.Collections.Generic.List<RenderingItem>();
		readonly List<RenderingItem> leftItems = new System.Collections.Generic.List<RenderingItem>();

		Unit left = Unit.Empty;
		public virtual Unit Left
		{
			get
			{
				return this.left;
			}
			set
			{
				this.left = value;
			}
		}
		public virtual Unit Right
		{
			get
			{
				return this.Left + this.Width;
			}
		}

		Unit top = Unit.Empty;
		public virtual Unit Top
		{
			get
			{
				return this.top;
			}
			set
			{
				this.top = value;
			}
		}
		public virtual Unit Bottom
		{
			get
			{
				return this.Top + this.Height;
			}
		}

		Unit width = Unit.Empty;
		public virtual Unit Width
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
		Unit height = Unit.Empty;
		public virtual Unit Height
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

		Unit absoluteLeft = Unit.Empty;
		public virtual Unit AbsoluteLeft
		{
			get
			{
				return this.absoluteLeft;
			}
			set
			{
				this.absoluteLeft = value;
			}
		}
		Unit absoluteTop = Unit.Empty;
		public virtual Unit AbsoluteTop
		{
			get
			{
				return this.absoluteTop;
			}
			set
			{
				this.absoluteTop = value;
			}
		}

		public virtual Unit AbsoluteRight
		{
			get
			{
				return this.AbsoluteLeft + this.Width;
			}
		}
		public virtual Unit AbsoluteBottom
		{
			get
			{
				return this.AbsoluteTop + this.Height;
			}
		}

        Unit originalTop = Unit.Empty;
        /// <summary>
        /// Cached on first read from the element's measurements, so it keeps the pre-adjustment
        /// value even after Top changes. Gaps are therefore always measured on the original layout.
        /// </summary>
        public Unit OriginalTop
        {
            get
            {
                if (this.originalTop.IsEmpty)
                {
                    this.originalTop = Unit.Mm(this.layoutElement.Measurements.Top);
                }

                return this.originalTop;
            }
        }
        Unit originalLeft = Unit.Empty;
        public Unit OriginalLeft
        {
            get
            {
                if (this.originalLeft.IsEmpty)
                {
                    this.originalLeft = Unit.Mm(this.layoutElement.Measurements.Left);
                }

                return this.originalLeft;
            }
        }
        Unit originalHeight = Unit.Empty;
        public Unit OriginalHeight
        {
            get
            {
                if (this.originalHeight.IsEmpty)
                {
                    this.originalHeight = Unit.Mm(this.layoutElement.Measurements.Height);
                }

                return this.originalHeight;
            }
        }
        Unit originalWidth = Unit.Empty;
        public Unit OriginalWidth
        {
            get
            {
                if (this.originalWidth.IsEmpty)
                {
                    this.originalWidth = Unit.Mm(this.layoutElement.Measurements.Width);
                }

                return this.originalWidth;
            }
        }

        public Unit OriginalRight
        {
            get
            {
                return this.OriginalLeft + this.OriginalWidth;
            }
        }
        public Unit OriginalBottom
        {
            get
            {
                return this.OriginalTop + this.OriginalHeight;
            }
        }

        /// <summary>
        /// Smallest original gap to an item above or to the left, as set by CalcMinDistances.
        /// Positive infinity means there is no such item, and AdjustPosition then skips that axis.
        /// </summary>
        Unit minVertDistance = Unit.Empty;
		Unit minHorDistance = Unit.Empty;

        #endregion

        #endregion
        
        #region Helpers

        /// <summary>
        /// Built from the fields directly, and the setter writes the fields, so overrides of
        /// Left/Top are bypassed.
        /// </summary>
        public PointU Location
        {
            get
            {
                return new PointU(this.left, this.top);
            }
            set
            {
                this.left = value.X;
                this.top = value.Y;
            }
        }

        public SizeU Size
        {
            get
            {
                return new SizeU(this.Width, this.Height);
            }
        }

        /// <summary>
        /// Uses the relative position, not the absolute one, so overlap tests compare items only
        /// within the same parent.
        /// </summary>
        public RectangleU Bounds
        {
            get
            {
                var loc = this.Location;
                return new RectangleU(loc.X, this.Location.Y, this.Width, this.Height);
            }
        }

		#endregion

        #region Value

        public virtual object Value
        {
            get
            {
                return null;
            }
        }

		#endregion

        #region Range

        IRange range;
        public IRange Range
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
            }
        }

		#endregion

        #region Init

        /// <summary>
        /// Relative and absolute positions both start from the element's measurements in
        /// millimetres. The TableLayoutEngine later rewrites the absolute position.
        /// </summary>
        protected RenderingItem(ProcessingElement processingElement)
		{
			this.layoutElement = processingElement;

			this.left = Unit.Mm(this.layoutElement.Measurements.Left);
			this.top = Unit.Mm(this.layoutElement.Measurements.Top);
			this.height = Unit.Mm(this.layoutElement.Measurements.Height);
			this.width = Unit.Mm(this.layoutElement.Measurements.Width);

			this.absoluteLeft = this.left;
			this.absoluteTop = this.top;

			// Sections and groups get an empty relative position, so that the layout engine and
			// LRTBComparer place them by stacking rather than by their own offsets.
			if (this.layoutElement is ReportSectionBase ||
				this.layoutElement is Telerik.Reporting.Processing.Group)
			{
				this.left = Unit.Empty;
				this.top = Unit.Empty;
			}
		}

		#endregion

        #region PositionAdjustment

		public void AdjustPosition()
		{
            // get space between last item above the current item
            // and the top of the current item

            if (!double.IsInfinity(minVertDistance.Value))
            {
                Unit maxY = Unit.Inch(double.MinValue);
                foreach (RenderingItem item in aboveItems)
                {
                    if (item.Bottom > maxY)
                    {
                        maxY = item.Bottom;
                    }
                }

                Unit newTop = maxY + minVertDistance;
                if (newTop > this.Top)
                {
                    this.Top = newTop;
                }
            }

			// The same rule applied horizontally: Left is pushed right to keep the original gap
			// after the rightmost item to the left.
			if (!double.IsInfinity(minHorDistance.Value))
			{
                // get space between last item left to the current item
                // and the left of the current item

                Unit maxX = Unit.Inch(double.MinValue);
                foreach (RenderingItem item in leftItems)
                {
                    if (item.Right > maxX)
                    {
                        maxX = item.Right;
                    }
                }

                Unit newLeft = maxX + minHorDistance;
                if (newLeft > this.Left)
                {
                    this.Left = newLeft;
                }
			}
			
		}
		
		/// <summary>
		/// Recomputes from scratch on each call. The lists are cleared, and the gaps start at
		/// positive infinity so that an item with nothing above or to the left is marked as having
		/// no constraint.
		/// </summary>
		public void CalcMinDistances(List<RenderingItem> items)
		{
			this.aboveItems.Clear();
            this.leftItems.Clear();

            Unit minVertDistance = Unit.Inch(double.PositiveInfinity);
            Unit minHorDistance = Unit.Inch(double.PositiveInfinity);

			foreach (RenderingItem rendItem in items)
			{
				if (this.IsUnder(rendItem))
				{
					this.aboveItems.Add(rendItem);

                    // Original coordinates are used, so the gap describes the layout as designed,
                    // not as already adjusted.
                    Unit dist = this.OriginalTop - rendItem.OriginalBottom;
                    if (dist < minVertDistance)
					{
						minVertDistance = dist;
					}
				}

				if (this.IsRightTo(rendItem))
				{
					this.leftItems.Add(rendItem);

                    Unit dist = this.OriginalLeft - rendItem.OriginalRight;
                    if (dist < minHorDistance)
					{
						minHorDistance = dist;
					}
				}
			}

			// The locals above shadow the fields, so the fields are updated only here, once all
			// items have been checked.
			this.minVertDistance = minVertDistance;
			this.minHorDistance = minHorDistance;
		}

		private bool IsUnder(RenderingItem renderingItem)
		{
			// Edges that touch count as being under, which gives a gap of zero.
			return this.OriginalTop >= renderingItem.OriginalBottom;
		}
		private bool IsRightTo(RenderingItem renderingItem)
		{
			return this.OriginalLeft >= renderingItem.OriginalRight;
		}

		#endregion

		#region Render

		protected virtual void RenderBackround()
		{
			VisualElement visualElement = this.layoutElement as VisualElement;
			if (visualElement != null)
			{
				SetBackgroundColor(this.range, visualElement.StyleRaw.BackgroundColor);
			}
		}
		protected virtual void RenderBorders()
		{
			VisualElement visualElement = this.layoutElement as VisualElement;
			if (visualElement != null)
			{
				SetBorders(this.range.Borders, visualElement.StyleRaw);
			}
		}

		/// <summary>
		/// Only a NavigateToUrlAction produces a hyperlink; any other action is ignored.
		/// </summary>
		private void SetAction(IRange range)
		{
			if (range != null)
			{
				Processing.ReportItem item = this.layoutElement as Processing.ReportItem;
				if (item != null && item.Action is NavigateToUrlAction)
				{
					this.range.Hyperlink = ((NavigateToUrlAction)item.Action).Url;
				}
			}
		}

		/// <summary>
		/// The steps run in this order: find the range, reject an invalid span, set the hyperlink,
		/// background and borders, then either write the element's error text or call the
		/// subclass's RenderInternal. Subclasses can rely on Range being set and valid when
		/// RenderInternal runs.
		/// </summary>
		public void Render(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			this.range = GetRange(worksheet, layoutInfo);

			if (this.range == null)
			{
				return;
			}

			// A span below one cell means the item's start and end edges fell on the same grid
			// line or out of order. It is only traced and then skipped.
			if (this.range.ColSpan < 1 || this.range.RowSpan < 1)
			{
				Trace.WriteLine(string.Format("Invalid item range - ({0}, {1}) - ({2}, {3})",
                                              this.range.Row, this.range.Col, this.range.RowSpan, this.range.ColSpan));
				return;
			}

			this.SetAction(this.range);

			if (this.range != null)
			{
				this.RenderBackround();
				this.RenderBorders();
			}

			ProcessingElement element = this.layoutElement as ProcessingElement;
			// An element with an error gets its error message in place of its content, and
			// RenderInternal is not called.
			if (element != null && element.HasError)
			{
				RenderTextRange(this.range, element.StyleRaw, element.Error);

				return;
			}

			this.RenderInternal(worksheet, layoutInfo);
		}

		/// <summary>
		/// Writes text with style-driven alignment, font, colours and borders, and merges the
		/// range. Alignment is always resolved left-to-right.
		/// </summary>
		internal static void RenderTextRange(IRange range, Drawing.IStyle style, string text)
		{
			range.Value = text;

			range.VerticalAlignment = GetVAlignment(style.VerticalAlign);
			range.HorizontalAlignment = GetHAlignment(style.TextAlign, false);
			using (System.Drawing.Font f = style.Font.ToGdiFont())
			{
				range.ApplyFont(f);
			}

			SetColor(range, style.Color);
			SetBackgroundColor(range, style.BackgroundColor);

			SetBorders(range.Borders, style);

			range.Merged = true;
		}

		private static void SetColor(IRange range, Color color)
		{
			// Color.Empty leaves the range's existing colour untouched instead of clearing it.
			if (Color.Empty != color)
			{
				range.Color = color;
			}
		}
		private static void SetBackgroundColor(IRange range, Color color)
		{
			if (Color.Empty != color)
			{
				range.BackgroundColor = color;
			}
		}

		/// <summary>
		/// Gets range for handling from top-left corner,
		/// </summary>
		public virtual IRange GetRange(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			// Each absolute edge is mapped to a grid index. The span is end minus start, so an
			// item from column 2 to column 5 covers 3 columns.
			int startCol = layoutInfo.GetColIndex(this.AbsoluteLeft);
			int endCol = layoutInfo.GetColIndex(this.AbsoluteRight);

			int startRow = layoutInfo.GetRowIndex(this.AbsoluteTop);
			int endRow = layoutInfo.GetRowIndex(this.AbsoluteBottom);

			// An end index below 1 yields no range, and Render then stops for this item.
			if (endCol < 1 || endRow < 1)
			{
				return null;
			}

			return worksheet.GetRange(startCol, startRow, endCol - startCol, endRow - startRow);
		}

		protected abstract void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo);

		protected static void SetBorders(IBorders borders, Drawing.IStyle style)
		{
			if (borders != null)
			{
				SetBorder(borders.Left, style.BorderColor.Left, style.BorderWidth.Left, style.BorderStyle.Left);
				SetBorder(borders.Right, style.BorderColor.Right, style.BorderWidth.Right, style.BorderStyle.Right);
				SetBorder(borders.Top, style.BorderColor.Top, style.BorderWidth.Top, style.BorderStyle.Top);
				SetBorder(borders.Bottom, style.BorderColor.Bottom, style.BorderWidth.Bottom, style.BorderStyle.Bottom);
			}
		}
		protected static void SetBorder(IBorder border, Color color, Unit borderWidth, BorderType borderType)
		{
			// A None border returns before any property is set, so that side keeps whatever the
			// range already had.
			if (BorderType.None == borderType)
			{
				return;
			}
			border.LineStyle = ResolveLineStyle(borderType);
			border.Weight = ResolveBorderWeight(borderWidth);
			border.Color = color;
		}

		/// <summary>
		/// Buckets the width in points: up to 0.25 is Hairline, up to 0.75 is Thin, up to 1.25 is
		/// Medium, and above that is Thick. For example, 1 pt gives Medium. Zero or negative widths
		/// fall through to Thin.
		/// </summary>
		protected static Weight ResolveBorderWeight(Unit borderWidth)
		{
            double width = borderWidth.ChangeType(UnitType.Point).Value;

            if (width > 0 && width <= 0.25)
			{
				return Weight.Hairline;
			}
            if (width > 0.25 && width <= 0.75)
			{
				return Weight.Thin;
			}
            if (width > 0.75 && width <= 1.25)
			{
				return Weight.Medium;
			}
			if (width > 1.25)
			{
				return Weight.Thick;
			}
			return Weight.Thin;
		}
		protected static LineStyle ResolveLineStyle(BorderType borderType)
		{
            switch (borderType)
            {
                case BorderType.Solid:
                    {
                        return LineStyle.Continuous;
                    }

                case BorderType.Dashed:
                    {
                        return LineStyle.Dash;
                    }

                case BorderType.Dotted:
                    {
                        return LineStyle.Dot;
                    }

                case BorderType.Double:
                    {
                        return LineStyle.Double;
                    }

                // Groove, ridge, inset and outset all become a plain continuous line.
                case BorderType.Groove:
                    {
                        return LineStyle.Continuous;
                    }

                case BorderType.Ridge:
                    {
                        return LineStyle.Continuous;
                    }

                case BorderType.Inset:
                    {
                        return LineStyle.Continuous;
                    }

                case BorderType.Outset:
                    {
                        return LineStyle.Continuous;
                    }

                case BorderType.None:
                default:
                    {
                        return LineStyle.None;
                    }
            }
		}

        internal static VerticalAlignment GetVAlignment(VerticalAlign vAlign)
        {
            switch (vAlign)
            {
                case VerticalAlign.Top:
                    {
                        return VerticalAlignment.Top;
                    }

                case VerticalAlign.Middle:
                    {
                        return VerticalAlignment.Center;
                    }

                case VerticalAlign.Bottom:
                    {
                        return VerticalAlignment.Bottom;
                    }

                // Any value other than Top, Middle or Bottom becomes Top.
                default:
                    {
                        return VerticalAlignment.Top;
                    }
            }
        }

        internal static HorizontalAlignment GetHAlignment(HorizontalAlign hAlign, bool rtl)
        {
            // For right-to-left text, Left and Right swap before mapping; for example, Left with
            // rtl gives Right. Center and other values are unchanged.
            if (rtl)
            {
                switch (hAlign)
                {
                    case HorizontalAlign.Left:
                        {
                            hAlign = HorizontalAlign.Right;
                            break;
                        }

                    case HorizontalAlign.Right:
                        {
                            hAlign = HorizontalAlign.Left;
                            break;
                        }
                }
            }

            switch (hAlign)
            {
                case HorizontalAlign.Center:
                    {
                        return HorizontalAlignment.Center;
                    }

                case HorizontalAlign.Left:
                    {
                        return HorizontalAlignment.Left;
                    }

                case HorizontalAlign.Right:
                    {
                        return HorizontalAlignment.Right;
                    }

                default:
                    {
                        return HorizontalAlignment.Left;
                    }
            }
        }

        #endregion
    }
}
