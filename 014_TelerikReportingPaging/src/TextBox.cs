/*
 * Paging element for a text box, working in one of two modes. With inline content, the text is
 * laid out or measured when content is created and then split across vertical pages by character
 * counts. Otherwise the source's layout elements become child items, stacked by
 * StackPagerPreservingSpace. Text, TextBounds, LineHeight and Measured describe the whole text.
 * RenderedCharsCount, CharsToRenderCount and CharsToRenderBounds describe the current page and are
 * copied into a TextBoxPageInfo by InitPageInfo. Keep-together tries the whole box, then its first
 * child, then its first text line.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;

using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal class TextBox : ReportItem, ITextContainer, IContainer
    {
        /// <summary>
        /// Bounds of the text in the box's client coordinates; RectangleToAbsolute converts them
        /// for comparisons with page edges.
        /// </summary>
        public RectangleRF TextBounds;
        /// <summary>
        /// After MeasureText, only the characters that fitted the client rectangle.
        /// </summary>
        public string Text;
        public double LineHeight;
        /// <summary>
        /// Set only by MeasureText; LayoutText leaves it false, so EnsureTextMeasured measures
        /// later when a page split needs it.
        /// </summary>
        public bool Measured;

        /// <summary>
        /// Characters already placed on earlier pages; measuring for the current page starts at
        /// this index of Text.
        /// </summary>
        public int RenderedCharsCount
        {
            get;
            set;
        }

        /// <summary>
        /// Number of characters that fit on the current page, starting at RenderedCharsCount.
        /// </summary>
        public int CharsToRenderCount
        {
            get;
            set;
        }

        public RectangleRF CharsToRenderBounds
        {
            get;
            set;
        }

        protected bool ShouldKeepTogether
        {
            get
            {
                return ((Processing.TextBox)this.Source).KeepTogether;
            }
        }

        public bool IsRTL
        {
            get
            {
                return ((Processing.TextBox)this.Source).Culture.TextInfo.IsRightToLeft;
            }
        }

        public TextBox(Processing.TextBox source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }

        #region Overrides.

        protected override void CreateContent(InitializationContext initContext)
        {
            // Inline text is laid out or measured here; non-inline content becomes child items.
            if (((Processing.TextBox)this.Source).UseInlineContent)
            {
                string text = Processing.TextBoxUtil.GetNormalizedText((Processing.ITextContainer)this.Source);

                this.LineHeight = this.Composition.MeasureContext.CalculateLineHeight(this.Source.StyleRaw.Font);

                var textBox = (Processing.TextBox)this.Source;
                var verticalAlign = textBox.StyleRaw.VerticalAlign;
                // Growing multiline text is only laid out when it is top-aligned or the context
                // supports vertical alignment. Every other case is measured immediately.
                if (textBox.CanGrow && textBox.Multiline)
                {
                    if (Drawing.VerticalAlign.Top == verticalAlign || this.Composition.Context.SupportsVerticalTextAlignment)
                    {
                        this.LayoutText(text, verticalAlign);
                    }
                    else
                    {
                        using (var stringFormat = this.Source.CreateStringFormat())
                        {
                            this.MeasureText(text, stringFormat);
                        }
                    }
                }
                else
                {
                    using (var stringFormat = this.Source.CreateStringFormat())
                    {
                        this.MeasureText(text, stringFormat);
                    }
                }

                // Right after creation, the whole text counts as the current page's.
                this.RenderedCharsCount = 0;
                this.CharsToRenderBounds = this.TextBounds;
                this.CharsToRenderCount = this.Text.Length;
            }
            else
            {
                // A source that is not an ILayoutElementContainer produces no child items.
                var lineContainer = this.Source as Processing.ILayoutElementContainer;
                if (lineContainer != null)
                {
                    foreach (Processing.LayoutElement element in lineContainer.Children)
                    {
                        this.Items.Add(this.Composition.CreateElement(element, this, initContext));
                    }
                }
            }
        }

        private void LayoutText(string text, Drawing.VerticalAlign verticalAlign)
        {
            var textBounds = this.ClientRectangle;

            if (Drawing.VerticalAlign.Top == verticalAlign)
            {
                // Trims the height to LineHeight times the line count from
                // TextRenderer.CalcLinesCount; for example, 4 counted lines of 12 give 48.
                textBounds.Height = TextRenderer.CalcLinesCount(textBounds.Height, this.LineHeight) * this.LineHeight;
            }

            this.Text = text;
            this.TextBounds = textBounds;
        }

        internal void MeasureText(string text, StringFormat format)
        {
            int charactersFitted;
            this.TextBounds = TextRenderer.MeasureText(this.Composition.MeasureContext, text,
                                                       this.Source.StyleRaw.Font, this.ClientRectangle,
                                                       format, ((Processing.ITextContainer)Source).Multiline, out charactersFitted);

            // Measuring again with this Text can only keep or shorten it.
            this.Text = text.Substring(0, charactersFitted);
            this.ApplyTextAlignment(format);
            this.Measured = true;
        }

        private void EnsureTextMeasured()
        {
            if (!this.Measured)
            {
                using (var stringFormat = this.Source.CreateStringFormat())
                {
                    this.MeasureText(this.Text, stringFormat);
                }
            }
        }

        /// <summary>
        /// Shifts TextBounds down to match the line alignment. Near returns early.
        /// </summary>
        private void ApplyTextAlignment(StringFormat format)
        {
            if (format.LineAlignment == StringAlignment.Near)
            {
                return;
            }

            double textDiff = 0;
            RectangleRF clip = this.ClientRectangle;

            switch (format.LineAlignment)
            {
                case StringAlignment.Center:
                    // Client top 0, height 100 and text height 40 give 30; Far would give 60.
                    textDiff = clip.Top + (clip.Height - this.TextBounds.Height)/2;
                    break;
                case StringAlignment.Far:
                    textDiff = clip.Top + (clip.Height - this.TextBounds.Height);
                    break;
            }

            this.TextBounds.Offset(0, textDiff);
        }

        protected override double CalculateContent(Orientation orientation)
        {
            // The horizontal direction always reports 0.
            if (orientation == Orientation.Vertical)
            {
                int charactersFitted;
                if (this.Text != null)
                {
                    // Text that lies wholly on the page, or whose single line is taller than the
                    // page, is rendered at once without being split.
                    if (this.TextEntirelyOnThePage(orientation)
                        || RoundedFloat.GreaterThan(this.LineHeight, this.CurrentPageBottom - this.CurrentPageTop))
                    {
                        this.RenderedCharsCount = 0;
                        this.CharsToRenderBounds = this.TextBounds;
                        this.CharsToRenderCount = this.Text.Length;
                    }
                    else
                    {
                        this.EnsureTextMeasured();

                        this.AdjustTextVerticalPosition();

                        // A box whose top is above the current page top continues from a previous
                        // page, so that page's count is added to the rendered total. This relies
                        // on one calculation per page, in order.
                        if (RoundedFloat.LessThan(this.AbsoluteTop, this.CurrentPageTop))
                        {
                            this.RenderedCharsCount += this.CharsToRenderCount;
                        }

                        this.CharsToRenderBounds = (RectangleRF)this.MeasureTextOnCurrentPage(out charactersFitted);
                        this.CharsToRenderCount = charactersFitted;
                    }

                    // Returns the bottom in client coordinates.
                    return this.TextBounds.Bottom;
                }

                double offset;
                double parentReservedBefore;
                double parentReservedAfter;
                if (orientation == Orientation.Vertical)
                {
                    offset = this.AbsoluteTop + this.PadTop;
                    parentReservedBefore = this.ReservedTopSpace;
                    parentReservedAfter = this.ReservedBottomSpace;
                }
                else
                {
                    offset = this.AbsoluteLeft + this.PadLeft;
                    parentReservedBefore = this.ReservedLeftSpace;
                    parentReservedAfter = this.ReservedRightSpace;
                }

                // Without inline text, the child layout elements are stacked inside the padding.
                var pager = new StackPagerPreservingSpace(this);
                return pager.CalculateContent(orientation, offset, parentReservedBefore, parentReservedAfter);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Both edges are inclusive within RoundedFloat tolerance.
        /// </summary>
        private bool TextEntirelyOnThePage(Orientation orientation)
        {
            RectangleRF textBounds = this.RectangleToAbsolute(this.TextBounds);

            if (orientation == Orientation.Vertical)
            {
                return RoundedFloat.GreaterOrEqual(textBounds.Top, this.CurrentPageTop)
                    && RoundedFloat.LessOrEqual(textBounds.Bottom, this.CurrentPageBottom);
            }
            else
            {
                return RoundedFloat.GreaterOrEqual(textBounds.Left, this.CurrentPageLeft)
                    && RoundedFloat.LessOrEqual(textBounds.Right, CurrentPageRight);
            }
        }

        internal void AdjustTextVerticalPosition()
        {
            double borderHeight = this.CurrentPageTop;
            double lineHeight = this.LineHeight;
            RectangleRF textBounds = this.RectangleToAbsolute(this.TextBounds);

            if (RoundedFloat.LessThan(textBounds.Top, borderHeight)
                && RoundedFloat.LessThan(borderHeight, textBounds.Bottom))
            {
                var overlappedPart = borderHeight - textBounds.Top;
                var fittedLines = lineHeight*TextRenderer.CalcLinesCount(overlappedPart, lineHeight);
                var offset = overlappedPart - fittedLines;

                if (RoundedFloat.GreaterThan(offset, 0))
                {
                    this.TextBounds.Offset(0, offset);
                }
            }
        }

        internal RectangleF MeasureTextOnCurrentPage(out int charactersFitted)
        {
            // The fitted part is the overlap of the text and the page in absolute coordinates:
            // text 950 to 1100 on a page 1000 to 1800 gives 1000 to 1100, a height of 100.
            RectangleRF clip = this.RectangleToAbsolute(this.TextBounds);
            double top = RoundedFloat.Max(clip.Y, this.CurrentPageTop);
            double bottom = RoundedFloat.Min(clip.Bottom, this.CurrentPageBottom);
            double height = bottom - top;

            // Less than one line of room fits no characters and returns an empty rectangle.
            if (RoundedFloat.LessThan(height, this.LineHeight))
            {
                charactersFitted = 0;
                return RectangleF.Empty;
            }

            clip.Y = top;
            clip.Height = height;
            // Converted back to client coordinates, because TextRenderer measures against the
            // client-based clip.
            clip = this.RectangleToClient(clip);

            using (var stringFormat = this.Source.CreateStringFormat())
            {
                return TextRenderer.MeasureText(this.Composition.MeasureContext,
                                                this.Text.Substring(this.RenderedCharsCount),
                                                this.Source.StyleRaw.Font,
                                                clip, stringFormat,
                                                ((Processing.ITextContainer)Source).Multiline, out charactersFitted);
            }
        }

        /// <summary>
        /// Horizontal calls consider only the whole box. Vertical calls try the whole box, then the
        /// first child, then the first text line, stopping at the first non-null Adjustment.
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            if (orientation == Orientation.Horizontal)
            {
                return this.ShouldKeepTogether ? base.KeepTogether(orientation) : null;
            }

            Adjustment measure = null;
            if (this.ShouldKeepTogether)
            {
                measure = base.KeepTogether(orientation);
            }

            if (null == measure)
            {
                measure = this.KeepTogetherWithFirstChild(orientation);
            }

            if (null == measure)
            {
                measure = this.KeepWithFirstTextLine(orientation);
            }

            return measure;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "The abnormally complex code is easier to understand when kept as one piece")]
        private Adjustment KeepWithFirstTextLine(Orientation orientation)
        {
            if (orientation == Orientation.Vertical && null != this.Text)
            {
                double pageBottom = this.CurrentPageBottom;
                double pageVisibleHeight = pageBottom - this.CurrentPageTop;
                double lineHeight = this.LineHeight;

                if (RoundedFloat.LessOrEqual(lineHeight, pageVisibleHeight))
                {
                    this.EnsureTextMeasured();

                    double lastPageTextBottom = this.RectangleToAbsolute(this.TextBounds).Top + lineHeight;

                    if (RoundedFloat.GreaterThan(lastPageTextBottom, pageBottom))
                    {
                        return this.MoveToTopOfNextPage();
                    }
                }
            }
            return null;
        }
        #endregion

        public bool Multiline
        {
            get { return ((Processing.ITextContainer)this.Source).Multiline; }
        }

        public double Angle
        {
            get { return ((Processing.ITextContainer) this.Source).Angle; }
        }
        RectangleRF ITextContainer.ClientRectangle
        {
            get
            {
                return this.ClientRectangle;
            }
        }
        #region Overrides of ElementBase
        public override string ToString()
        {
            return string.Format("{0} -- {1}",
                         string.IsNullOrEmpty(this.Text) ? "<empty>" : ("'" + this.Text + "'"),
                         base.ToString());
        }

        protected override void InitPageInfo(ElementPageInfo pageInfo, RectangleRF clip)
        {
            base.InitPageInfo(pageInfo, clip);
            // The cast holds because CreatePageInfoCore supplies a TextBoxPageInfo.
            var textBoxPageInfo = (TextBoxPageInfo)pageInfo;
            // Converted from client to absolute coordinates, then to physical page coordinates.
            textBoxPageInfo.CharsToRenderBounds = (System.Drawing.RectangleF) Composition.RectangleToPhysicalPage(this.RectangleToAbsolute(CharsToRenderBounds));
            textBoxPageInfo.CharsToRenderCount = this.CharsToRenderCount;
            textBoxPageInfo.LineHeight = (float)this.LineHeight;
            textBoxPageInfo.Measured = this.Measured;
            textBoxPageInfo.RenderedCharsCount = this.RenderedCharsCount;
            textBoxPageInfo.Text = this.Text;
        }
    
        protected override ElementPageInfo CreatePageInfoCore()
        {
            return new TextBoxPageInfo();
        }
        #endregion
    }
}
