/*
 * Wraps a processing check box as a paging item that carries both a check image and text.
 * InitOverride builds a GDI font, a solid brush from the style color and a drawing string format;
 * these are exposed through ITextContainer and released in Dispose. When page info is produced it
 * is a PictureContainerPageInfo holding the check image, a fixed Stretch sizing and the check
 * rectangle mapped to physical page coordinates. Content size is calculated only in the vertical
 * direction, through a StackPagerPreservingSpace that keeps the item's reserved space before and
 * after it.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using System.Drawing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// A check box paging item that combines an image with text.
    /// </summary>
    internal class CheckBox : ReportItem, ITextContainer, IContainer
    {
        private System.Drawing.Image image = null;

        /// <summary>
        /// Created in InitOverride and released in Dispose, so the Font, TextBrush and StringFormat
        /// getters return null before initialization and after disposal.
        /// </summary>
        private System.Drawing.Font font;
        private Brush textBrush;
        private StringFormat stringFormat;

        public CheckBox(Processing.CheckBox source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A using statement skips Dispose when the value is null, so each block disposes
                // whatever object the field holds and then clears the field.
                using (this.image)
                {
                    this.image = null;
                }

                using (this.font)
                {
                    this.font = null;
                }

                using (this.textBrush)
                {
                    this.textBrush = null;
                }

                using (this.stringFormat)
                {
                    this.stringFormat = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void InitOverride(InitializationContext initContext)
        {
            // The font and the text color both come from the source's raw style.
            this.font = this.Source.StyleRaw.Font.ToGdiFont();
            this.textBrush = new System.Drawing.SolidBrush(this.Source.StyleRaw.Color);
          
            // The using disposes the format returned by CreateStringFormat once
            // CreateDrawingFormat has produced the format kept in the field; only the stored one
            // is owned by this item.
            using (StringFormat stringFormat = this.Source.CreateStringFormat())
            {
                this.stringFormat = Telerik.Reporting.Processing.TextRenderer.CreateDrawingFormat(stringFormat);
            }
        }

        /// <summary>
        /// Fixed to Stretch, unlike PictureBox, which reads its sizing from the source.
        /// </summary>
        private ImageSizeMode Sizing
        {
            get
            {
                return ImageSizeMode.Stretch;
            }
        }

        private ImageInfo ImageInfo
        {
            get
            {
                return ((Processing.CheckBox)this.Source).ImageInfo;
            }
        }

        public double Angle
        {
            get
            {
                // The cast throws InvalidCastException if the source is not a TextItemBase.
                Processing.TextItemBase textItemBase = (Processing.TextItemBase)this.Source;
                return textItemBase.Angle;
            }
        }

        private RectangleRF ImageBounds
        {
            get
            {
                Processing.CheckBox checkBox= (Processing.CheckBox)this.Source;
                return checkBox.CheckRectangle;
            }
        }

        public bool Multiline
        {
            get
            {
                Processing.CheckBox paintedItem = (Processing.CheckBox)this.Source;
                return paintedItem.Multiline;
            }
        }

        /// <summary>
        /// The text area is the source's TextRectangle, kept apart from the CheckRectangle that
        /// holds the image.
        /// </summary>
        RectangleRF ITextContainer.ClientRectangle
        {
            get
            {
                Processing.CheckBox paintedItem = (Processing.CheckBox)this.Source;
                return paintedItem.TextRectangle;
            }
        }

        public System.Drawing.Font Font
        {
            get { return this.font; }
        }

        public Brush TextBrush
        {
            get { return this.textBrush; }
        }

        public StringFormat StringFormat
        {
            get { return this.stringFormat; }
        }

        protected override void InitPageInfo(ElementPageInfo pageInfo, RectangleRF clip)
        {
            base.InitPageInfo(pageInfo, clip);

            // The cast relies on CreatePageInfoCore below producing a PictureContainerPageInfo.
            PictureContainerPageInfo picBoxPageInfo = (PictureContainerPageInfo)pageInfo;
            picBoxPageInfo.Sizing = this.Sizing;
            picBoxPageInfo.ImageInfo = this.ImageInfo;
            // The check rectangle is relative to this item; RectangleToAbsolute moves it into
            // report coordinates and RectangleToPhysicalPage then adds the current physical page
            // offset, after which it is cast to RectangleF for the renderer.
            picBoxPageInfo.ImageBounds = (System.Drawing.RectangleF)this.Composition.RectangleToPhysicalPage(this.RectangleToAbsolute(this.ImageBounds));
        }

        protected override ElementPageInfo CreatePageInfoCore()
        {
            return new PictureContainerPageInfo();
        }
        
        protected override double CalculateContent(Orientation orientation)
        {
            // A horizontal calculation returns 0 content.
            if (orientation == Orientation.Vertical)
            {
                double absoluteTarget, reservedBefore, reservedAfter;
                if (orientation == Orientation.Vertical)
                {
                    // The pager starts from the item's absolute top plus its top padding and is
                    // given the reserved top and bottom space so that space is kept around the
                    // content.
                    absoluteTarget = this.AbsoluteTop + this.PadTop;
                    reservedBefore = this.ReservedTopSpace;
                    reservedAfter = this.ReservedBottomSpace;
                }
                else
                {
                    absoluteTarget = this.AbsoluteLeft + this.PadLeft;
                    reservedBefore = this.ReservedLeftSpace;
                    reservedAfter = this.ReservedRightSpace;
                }
                StackPagerPreservingSpace pager = new StackPagerPreservingSpace(this);
                return pager.CalculateContent(orientation, absoluteTarget, reservedBefore, reservedAfter);
            }
            return 0;
        }
    }
}
