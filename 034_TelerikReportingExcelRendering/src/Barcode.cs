/*
 * Draws a barcode item into an Excel worksheet as a picture. RenderInternal merges the item's cell
 * range, then GetClientBounds takes the item's bounds, removes padding and any drawn border edges,
 * and converts the result to points. CreateImage renders the symbology at that size into a 600 dpi
 * bitmap, and the bitmap is placed in the merged range at the client offset. The bitmap belongs to
 * RenderInternal, which disposes it after AddPicture.
 */
using System;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Barcodes;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	internal class Barcode : RenderingItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Barcode"/> class.
		/// </summary>
		public Barcode(Telerik.Reporting.Processing.ProcessingElement processingElement)
			: base(processingElement)
		{
		}

		/// <summary>
		/// Renders the instance and its sub-instances into an Excel worksheet.
		/// </summary>
		/// <param name="worksheet">Excel worksheet to render the instance to.</param>
		/// <param name="layoutInfo">Information about the table positions.</param>
		protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			// The range is merged first so that the picture covers one cell block spanning the
			// whole item rather than a single grid cell.
			this.Range.Merged = true;

			RectangleF boundsF = this.GetClientBounds();
			using (Image imageData = this.CreateImage(boundsF.Size))
			{
				Range.AddPicture(imageData, boundsF.Left, boundsF.Top, boundsF.Width, boundsF.Height);
			}
		}

		private RectangleF GetClientBounds()
		{
			// The result is relative to the item's own top-left corner, because X and Y are set to
			// the padding rather than added to it. Border widths are subtracted only for edges
			// whose style is not None. For example, with 5pt padding, a 1pt left border and no
			// other borders, X = 6pt and Width shrinks by 11pt.
			Telerik.Reporting.Drawing.RectangleU bounds = this.Bounds;

			Telerik.Reporting.Processing.Barcode barcode = (Telerik.Reporting.Processing.Barcode)this.LayoutElement;
			Telerik.Reporting.Drawing.IStyle style = barcode.StyleRaw;
            Telerik.Reporting.Drawing.IPadding margins = style.Padding;
			bounds.X = margins.Left;
			bounds.Y = margins.Top;
			bounds.Width -= margins.Left;
			bounds.Width -= margins.Right;
			bounds.Height -= margins.Top;
			bounds.Height -= margins.Bottom;

			var borderStyle = style.BorderStyle;
			var borderWidth = style.BorderWidth;
			if (borderStyle.Left != BorderType.None)
			{
				bounds.X += borderWidth.Left;
				bounds.Width -= borderWidth.Left;
			}

			if (borderStyle.Top != BorderType.None)
			{
				bounds.Y += borderWidth.Top;
				bounds.Height -= borderWidth.Top;
			}

		    if (borderStyle.Right != BorderType.None)
			{
			    bounds.Width -= borderWidth.Right;
			}

		    if (borderStyle.Bottom != BorderType.None)
			{
			    bounds.Height -= borderWidth.Bottom;
			}

			Unit newBoundsLeft = bounds.Left;
			Unit newBoundsLeftPoints = newBoundsLeft.ChangeType(UnitType.Point);

			return new RectangleF(
				newBoundsLeftPoints.Value,
				bounds.Top.ChangeType(UnitType.Point).Value,
				bounds.Width.ChangeType(UnitType.Point).Value,
				bounds.Height.ChangeType(UnitType.Point).Value);
		}

        Image CreateImage(SizeF sizePt)
        {
            Telerik.Reporting.Processing.Barcode processingBarcode = (Telerik.Reporting.Processing.Barcode)this.LayoutElement;

            const int Dpi = 600;
            // Points are converted to pixels at 600 dpi and rounded up, so 72pt becomes 600 px and
            // 10.5pt becomes 87.5, which rounds up to 88 px.
            int destinationWidth = (int)Math.Ceiling(sizePt.Width * Dpi / 72f);
            int destinationHeight = (int)Math.Ceiling(sizePt.Height * Dpi / 72f);

            Bitmap bitmap = new Bitmap(destinationWidth, destinationHeight);
            bitmap.SetResolution(Dpi, Dpi);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // Drawing in points lets the symbology use sizePt directly as its rectangle,
                // whatever the bitmap's pixel resolution.
                graphics.PageUnit = GraphicsUnit.Point;

                using (System.Drawing.Font font = processingBarcode.StyleRaw.Font.ToGdiFont())
                {
                    SymbologyBase symbology = processingBarcode.CreateSymbology();

                    // The module width is converted to points to match the graphics page unit set
                    // above.
                    symbology.Module = processingBarcode.Module.ChangeType(UnitType.Point).Value;
                    symbology.Font = font;
                    symbology.Draw(graphics, new RectangleF(PointF.Empty, sizePt));
                }
            }
            return bitmap;
        }
    }
}
