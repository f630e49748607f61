/*
 * Renders a report check box, mark and text together, as one PNG picture placed in a merged
 * worksheet range. Sizes are worked out in a 300-dpi drawing space: client-area pixels at 96 dpi
 * are scaled by 300/96, the check and text areas are laid out by CheckAlign and reading direction,
 * and the height may grow or shrink to fit the text. MeasureContent caches the outer size in
 * itemSize, which the Width and Height getters return. Once itemSize is set, ClientAreaW and
 * ClientAreaH read from it instead of the item's measurements, so RenderContent draws into the
 * adjusted area.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Math = System.Math;
using Font = System.Drawing.Font;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.ExcelRendering
{
    internal class CheckBox : RenderingItem
    {
        #region Constants and class/instance level variables

        /// <summary>
        /// Resolution of the internal drawing space. Every 96-dpi pixel value is multiplied by
        /// dpiX/96 (or dpiY/96) on the way in and divided by it on the way out; for example, 96 px
        /// becomes 300 units.
        /// </summary>
        private const float dpiX = 300.0f;
        private const float dpiY = 300.0f;

        private readonly Telerik.Reporting.Processing.CheckBox processingCheckBox;
        /// <summary>
        /// Outer size in 96-dpi pixels, including padding and borders, filled once by
        /// MeasureContent. SizeF.Empty marks it as not yet measured, so a measured size of 0 by 0
        /// would be measured again on every access.
        /// </summary>
        private SizeF itemSize = SizeF.Empty;

        #endregion

        #region Properties

        private Telerik.Reporting.Processing.CheckBox ProcessingItem
        {
            get { return this.processingCheckBox; }
        }

        private IStyle Style
        {
            get
            {
                return ProcessingItem.StyleRaw;
            }
        }

        private bool RightToLeft
        {
            get
            {
                return ProcessingItem.RightToLeft;
            }
        }

        private bool IsMultiline
        {
            get
            {
                return ProcessingItem.Multiline;
            }
        }

        private bool TextWrap
        {
            get
            {
                return ProcessingItem.TextWrap;
            }
        }

        private bool WordWrap
        {
            get
            {
                return TextWrap || IsMultiline;
            }
        }

        private bool CanGrow
        {
            get
            {
                return ProcessingItem.CanGrow;
            }
        }

        private bool CanShrink
        {
            get
            {
                return ProcessingItem.CanShrink;
            }
        }

        private string Text
        {
            get
            {
                return this.ProcessingItem.Text;
            }
        }

        private Color Color
        {
            get { return this.Style.Color; }
        }

        /// <summary>
        /// Reports the measured outer height and measures on first use. A value set here goes to
        /// the base property, while the getter keeps returning the measured height.
        /// </summary>
        public override Unit Height
        {
            get
            {
                if (this.itemSize == SizeF.Empty)
                    this.MeasureContent();

                return Unit.Pixel((double)this.itemSize.Height);
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Uses the same lazy measurement as Height. CanGrow and CanShrink never change the width,
        /// so this is the client width plus horizontal padding and borders.
        /// </summary>
        public override Unit Width
        {
            get
            {
                if (this.itemSize == SizeF.Empty)
                    this.MeasureContent();

                return Unit.Pixel((double)this.itemSize.Width);
            }
            set
            {
                base.Width = value;
            }
        }

        #endregion

        #region Construction

        public CheckBox(Telerik.Reporting.Processing.CheckBox processingCheckBox)
            : base(processingCheckBox)
        {
            this.processingCheckBox = processingCheckBox;
        }

        #endregion

        #region Methods

        protected override void RenderInternal(
            IWorksheet worksheet,
            Telerik.Reporting.ExcelRendering.LayoutEngine.TableLayoutInfo layoutInfo)
        {
            // Nothing is rendered without a processing item or a target range.
            if (this.ProcessingItem == null || this.Range == null)
                return;
            
            // The range is merged whatever its span, so even a single cell is merged; TextBox
            // merges only multi-cell ranges.
            this.Range.Merged = true;
            
            RectangleU rect;
            // The picture's offset and size come back in 96-dpi pixels and are converted to points
            // for AddPicture. The image is disposed when the using block ends, so AddPicture must
            // take what it needs before it returns.
            using (Image contentImage = RenderContent(out rect))
            {
                if (contentImage != null)
                {
                    this.Range.AddPicture(contentImage,
                        rect.Left.ChangeType(UnitType.Point).Value,
                        rect.Top.ChangeType(UnitType.Point).Value,
                        rect.Width.ChangeType(UnitType.Point).Value, 
                        rect.Height.ChangeType(UnitType.Point).Value);
                }
            }
        }

        /// <summary>
        /// Returns the native check mark size in 300-dpi units. With image info, the image's pixels
        /// are rescaled from its own resolution; for example, a 16-pixel-wide image at 96 dpi
        /// becomes 16*300/96 = 50 units. Without image info, a fixed 46.875-unit square is used.
        /// </summary>
        private SizeF GetCheckMarkSize()
        {
            // Gets the real size of a check mark
            float w = 23.4375f * 2;
            float h = 23.4375f * 2;
            ImageInfo imageInfo = processingCheckBox.ImageInfo;
            if (imageInfo != null)
            {
                w = imageInfo.Width * dpiX / imageInfo.DpiX;
                h = imageInfo.Height * dpiY / imageInfo.DpiY;
            }
            return new SizeF(w, h);
        }

        /// <summary>
        /// Fits the mark into the given size. The width is always clamped, but the height is
        /// clamped only when CanGrow is off, because MeasureContent can later grow the item to the
        /// mark's full height.
        /// </summary>
        private SizeF GetCheckMarkSize(SizeF size)
        {
            // Obtains the real size of the check mark considering that it may not fit into an area with a size defined by the user
            SizeF checkMarkSize = this.GetCheckMarkSize();
            if (checkMarkSize.Width > size.Width)
            {
                checkMarkSize.Width = size.Width;
            }
            if (checkMarkSize.Height > size.Height && !this.CanGrow)
            {
                checkMarkSize.Height = size.Height;
            }
            return checkMarkSize;
        }

        /// <summary>
        /// Removes the check mark's space from rect to leave the text area. With horizontal Center
        /// the mark is stacked: vertical Near puts it above the text (the text starts lower), Far
        /// puts it below, and Center leaves the text on the full rect, overlapping the mark.
        /// Otherwise the mark sits beside the text. The text shifts right when the mark is on the
        /// left (Near in left-to-right, Far in right-to-left), and it loses the mark's width either
        /// way.
        /// </summary>
        private RectangleF GetTextAreaRectangle(RectangleF rect)
        {
            // Obtains the area for rendering text only
            SizeF checkMarkSize = this.GetCheckMarkSize(rect.Size);
            StringAlignment horz = ProcessingItem.CheckAlign.GetCheckHorizontalAlignment();
            StringAlignment vert = ProcessingItem.CheckAlign.GetCheckVerticalAlignment();
            if (horz == StringAlignment.Center)
            {
                // Determine vertical position if horizontal alignment is centered
                if (vert != StringAlignment.Center)
                {
                    if (vert == StringAlignment.Near)
                        rect.Y += checkMarkSize.Height;
                    rect.Height -= checkMarkSize.Height;
                }
            }
            else
            {
                // Determine horizontal position
                if (horz == StringAlignment.Near && !RightToLeft || horz == StringAlignment.Far && RightToLeft)
                    rect.X += checkMarkSize.Width;
                rect.Width -= checkMarkSize.Width;
            }
            return rect;
        }

        /// <summary>
        /// Obtains the area for rendering only a check mark
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private RectangleF GetCheckAreaRectangle(RectangleF rect)
        {
            SizeF checkMarkSize = this.GetCheckMarkSize(rect.Size);
            StringAlignment horz = ProcessingItem.CheckAlign.GetCheckHorizontalAlignment();
            StringAlignment vert = ProcessingItem.CheckAlign.GetCheckVerticalAlignment();
            // Horizontal placement mirrors GetTextAreaRectangle. The mark stays at the left edge
            // for Near in left-to-right or Far in right-to-left, moves to the right edge for the
            // other two cases, and is centered for Center. For example, a 300-unit-wide rect and a
            // 50-unit mark placed at the right edge gives X + 250.
            if (horz == StringAlignment.Center)
            {
                // Center the check mark horizontally
                rect.X += (rect.Width - checkMarkSize.Width) / 2.0f;
            }
            else if (horz == StringAlignment.Near && RightToLeft ||
                     horz == StringAlignment.Far && !RightToLeft)
            {
                // Determine the position depending on the reading direction
                rect.X += rect.Width - checkMarkSize.Width;
            }
            // Vertical Near leaves the mark at the top edge, and Far aligns its bottom with the
            // rect's bottom.
            if (vert == StringAlignment.Center)
            {
                // Center the check mark vertically
                rect.Y += (rect.Height - checkMarkSize.Height) / 2.0f;
            }
            else if (vert == StringAlignment.Far)
            {
                rect.Y += rect.Height - checkMarkSize.Height;
            }
            rect.Width = checkMarkSize.Width;
            rect.Height = checkMarkSize.Height;
            return rect;
        }

        /// <summary>
        /// Measures the text extent for the available area in 300-dpi pixels. The 33x33 bitmap only
        /// supplies a Graphics at that resolution, so its own pixel size does not limit the
        /// measurement.
        /// </summary>
        private SizeF MeasureText(SizeF definitionSize)
        {
            // Measures the size of the text onto the specified area
            using (Bitmap dummyBitmap = new Bitmap(33, 33))
            {
                dummyBitmap.SetResolution(dpiX, dpiY);
                using (Graphics dummyGraphics = Graphics.FromImage(dummyBitmap))
                {
                    // Use pixels as units to avoid rounding errors
                    dummyGraphics.PageUnit = GraphicsUnit.Pixel;
                    using (StringFormat format = this.processingCheckBox.CreateStringFormat())
                    {
                        // Create the font according to the style specified
                        using (Font font = Style.Font.ToGdiFont())
                        {
                            // Measure the text
                            if (ProcessingItem.Angle == 90 || ProcessingItem.Angle == 270)
                            {
                                // At 90 or 270 degrees the text runs vertically, so the available
                                // height bounds the line length and the width is unbounded. The
                                // result is swapped so that Height is the extent along the item's
                                // height. Any other angle is measured as horizontal text wrapped
                                // to the available width.
                                SizeF layoutSize = new SizeF(float.MaxValue, definitionSize.Height);
                                SizeF size = dummyGraphics.MeasureString(this.Text, font, layoutSize, format);
                                return new SizeF(size.Height, size.Width);
                            }
                            else
                            {
                                SizeF layoutSize = new SizeF(definitionSize.Width, float.MaxValue);
                                return dummyGraphics.MeasureString(this.Text, font, layoutSize, format);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the client area in 300-dpi units. Only the first call measures; later calls just
        /// rebuild the rect from the cached itemSize.
        /// </summary>
        private RectangleF MeasureContent()
        {
            // Measures the area of the entire content (check mark + text)
            if (this.itemSize == SizeF.Empty)
            {
                // Before itemSize exists, ClientAreaW/H read the item's measurements, so this is
                // the designed client area; for example, 96 px wide becomes 300 units.
                RectangleF rect = new RectangleF(0, 0,
                    dpiX * ClientAreaW() / 96.0f,
                    dpiY * ClientAreaH() / 96.0f);
                // Without CanGrow or CanShrink the designed size is kept. Only the height is ever
                // adjusted, never the width.
                if (this.CanGrow || this.CanShrink)
                {
                    // Precompute the text area and the area for rendering the check mark
                    RectangleF textAreaRect = this.GetTextAreaRectangle(rect);
                    RectangleF checkAreaRect = this.GetCheckAreaRectangle(rect);
                    // Determine the area of the content to match its size
                    if (textAreaRect.Width > 0)
                    {
                        SizeF textSize = this.MeasureText(textAreaRect.Size);
                        StringAlignment horz = ProcessingItem.CheckAlign.GetCheckHorizontalAlignment();
                        StringAlignment vert = ProcessingItem.CheckAlign.GetCheckVerticalAlignment();
                        // When the mark is stacked above or below the text, its height is added so
                        // the whole content fits.
                        if (horz == StringAlignment.Center && vert != StringAlignment.Center)
                        {
                            // Adjust the text size when needed
                            textSize.Height += checkAreaRect.Height;
                        }
                        // The height grows only if CanGrow is set and shrinks only if CanShrink is
                        // set; for example, a 100-unit rect with 150 units of text becomes 150
                        // only with CanGrow.
                        if (this.CanGrow && rect.Height < textSize.Height || 
                            this.CanShrink && rect.Height > textSize.Height)
                        {
                            rect.Height = textSize.Height;
                        }
                    }
                    else
                    {
                        // If there is no text, use only the size of the check mark
                        if (this.CanGrow && rect.Height < checkAreaRect.Height || 
                            this.CanShrink && rect.Height > checkAreaRect.Height)
                        {
                            rect.Height = checkAreaRect.Height;
                        }
                    }
                }
                // Converts back to 96-dpi pixels and adds the padding and borders again, so
                // itemSize is the outer size; for example, 150 units gives 48 px of client height.
                itemSize = new SizeF(rect.Width * 96.0f / dpiX + ClientAreaX() + ClientAreaX2(),
                    rect.Height * 96.0f / dpiY + ClientAreaY() + ClientAreaY2());
            }
            // Because itemSize is now set, ClientAreaW/H derive from it, so the returned rect
            // carries the grown or shrunk height.
            return new RectangleF(0, 0, ClientAreaW() * dpiX / 96.0f, ClientAreaH() * dpiY / 96.0f);
        }

        private float ClientAreaW()
        {
            // Client area width in pixels
            float w = itemSize == SizeF.Empty ? Unit.Mm(processingCheckBox.Measurements.Width).FPixels : itemSize.Width;
            return w - ClientAreaX() - ClientAreaX2();
        }

        private float ClientAreaH()
        {
            // Client area height in pixels
            float h = itemSize == SizeF.Empty ? Unit.Mm(processingCheckBox.Measurements.Height).FPixels : itemSize.Height;
            return h - ClientAreaY() - ClientAreaY2();
        }

        private float ClientAreaX()
        {
            // Client area horizontal position in pixels
            float px = 0.0f;
            Unit unit = Style.Padding.Left;
            px = unit.FPixels;
            // The border width counts only when the border is drawn; a None border adds nothing
            // even if a width is set. The other three sides follow the same rule.
            if (Style.BorderStyle.Left != BorderType.None)
            {
                px += Style.BorderWidth.Left.FPixels;
            }
            return px;
        }

        private float ClientAreaX2()
        {
            // Client area horizontal ending position in pixels
            float px = 0.0f;
            Unit unit = Style.Padding.Right;
            px = unit.FPixels;
            if (Style.BorderStyle.Right != BorderType.None)
            {
                px += Style.BorderWidth.Right.FPixels;
            }
            return px;
        }

        private float ClientAreaY()
        {
            // Client area vertical position in pixels
            float px = 0.0f;
            Unit unit = Style.Padding.Top;
            px = unit.FPixels;
            if (Style.BorderStyle.Top != BorderType.None)
            {
                px += Style.BorderWidth.Top.FPixels;
            }
            return px;
        }

        private float ClientAreaY2()
        {
            // Client area vertical ending position in pixels
            float px = 0.0f;
            Unit unit = Style.Padding.Bottom;
            px = unit.FPixels;
            if (Style.BorderStyle.Bottom != BorderType.None)
            {
                px += Style.BorderWidth.Bottom.FPixels;
            }
            return px;
        }

        /// <summary>
        /// Draws each child text line at its own bounds. The bounds are in millimetres and are
        /// scaled by the graphics resolution over 25.4, about 11.81 pixels per mm on the 300-dpi
        /// bitmap. Every child is cast to TextLine, so a child of any other type throws.
        /// </summary>
        private void DrawText(Graphics gr, Font font, Brush brush, StringFormat stringFormat, float angle)
        {
            // Renders children
            float imgScale = (float)(1.0 * gr.DpiX / 25.4);
            foreach (LayoutElement layoutElement in ProcessingItem.Children)
            {
                TextLine textLine = (TextLine)layoutElement;
                // Saving and restoring the state keeps each line's translation and rotation from
                // adding onto the next line's.
                System.Drawing.Drawing2D.GraphicsState gState = gr.Save();
                gr.TranslateTransform(textLine.TextBounds.Left * imgScale, textLine.TextBounds.Top * imgScale);
                gr.RotateTransform(angle);
                gr.DrawString(textLine.Text, font, brush,
                    new RectangleF(0, 0, textLine.TextBounds.Width * imgScale, textLine.TextBounds.Height * imgScale),
                    stringFormat);
                gr.Restore(gState);
            }
        }

        /// <summary>
        /// Draws the mark and the text into a bitmap sized from MeasureContent and reports where
        /// the picture goes. contentRectangle is in 96-dpi pixels: it is offset by the left and top
        /// padding plus borders, and its size is rounded up, so 301 units wide gives 96.32 and then
        /// 97 px.
        /// </summary>
        private Image RenderContent(out RectangleU contentRectangle)
        {
            // Renders content by performing transformation
            contentRectangle = RectangleU.Empty;
            Image image;
            RectangleF rect = MeasureContent();
            RectangleF checkAreaRect = GetCheckAreaRectangle(rect);
            contentRectangle.X = Unit.Pixel(ClientAreaX());
            contentRectangle.Y = Unit.Pixel(ClientAreaY());
            contentRectangle.Width = Unit.Pixel(Math.Ceiling((double)(rect.Width * 96.0f / dpiX)));
            contentRectangle.Height = Unit.Pixel(Math.Ceiling((double)(rect.Height * 96.0f / dpiY)));
            // The stream stays open because the returned image is decoded from it.
            MemoryStream stream = new MemoryStream();
            // The bitmap size truncates the rect to whole 300-dpi pixels.
            using (Bitmap bitmap = CreateBitmap(rect))
            using (Graphics gr = Graphics.FromImage(bitmap))
            {
                gr.PageUnit = GraphicsUnit.Pixel;
                ImageInfo imageInfo = processingCheckBox.ImageInfo;
                // The source rectangle is the whole check image in its own pixels, taken from the
                // image info or, without it, from the created image. DrawImage scales that source
                // into checkAreaRect.
                RectangleF imageRect = imageInfo != null ? new RectangleF(0f, 0f, (float)imageInfo.Width, (float)imageInfo.Height) : RectangleF.Empty;
                using (Image checkImage = ImageUtils.CreateImage(processingCheckBox))
                {
                    if (imageInfo == null)
                        imageRect = new RectangleF(0f, 0f, (float)checkImage.Width, (float)checkImage.Height);
                    gr.DrawImage(checkImage, checkAreaRect, imageRect, GraphicsUnit.Pixel);
                }
                using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic))
                using (Font font = Style.Font.ToGdiFont())
                using (Brush brush = new SolidBrush(this.Color))
                {
                    // Add additional flags
                    stringFormat.FormatFlags &= ~StringFormatFlags.LineLimit;
                    stringFormat.FormatFlags |= StringFormatFlags.NoClip;
                    stringFormat.FormatFlags |= processingCheckBox.CreateStringFormat().FormatFlags & StringFormatFlags.DirectionRightToLeft;

                    DrawText(gr, font, brush, stringFormat, (float)((ITextContainer)LayoutElement).Angle);
                }
                stream.SetLength(0);
                bitmap.Save(stream, ImageFormat.Png); //We have to use the PNG format, which supports transparency    
                image = Image.FromStream(stream);
            }
            return image;
        }

        /// <summary>
        /// Creates the drawing surface at 300 dpi so that Graphics.DpiX, which DrawText uses for
        /// millimetre scaling, matches the internal space. Fractional sizes are truncated.
        /// </summary>
        private static Bitmap CreateBitmap(RectangleF rect)
        {
            Bitmap bitmap = new Bitmap((int)(rect.Width), (int)(rect.Height));
            bitmap.SetResolution(dpiX, dpiY);
            return bitmap;
        }

        #endregion
    }
}
