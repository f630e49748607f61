/*
 * Renders a chart report item into an Excel worksheet as a merged block of cells that holds the
 * chart picture. RenderInternal runs after the base Render has resolved the cell Range, so Range
 * is null when the item maps to no cells. The chart is drawn to an image and placed at the item's
 * size in points. MetafileToBitmap rasterises a metafile into a transparent bitmap at a given DPI
 * and returns any other image unchanged.
 */
using System;
using System.Drawing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Imaging;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
    class Chart : RenderingItem
	{
		#region Fields

        /// <summary>
        /// Null when the processing element passed to the constructor is not a processing chart,
        /// because of the 'as' cast.
        /// </summary>
        private Telerik.Reporting.Processing.Chart chartItem;

		#endregion

        #region Init

        public Chart(ProcessingElement processingElement)
			: base(processingElement)
		{
            this.chartItem = processingElement as Telerik.Reporting.Processing.Chart;
		}

		#endregion

		#region Render

		protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			// Range is set by RenderingItem.Render before RenderInternal runs, so no cells means
			// nothing is drawn.
			if (this.Range != null)
			{
				// The picture spans the whole item area, so all of the item's cells are merged
				// into one.
				this.Range.Merged = true;

				// The item size is kept in report units, and converting it to points gives the
				// size the image is placed at.
				SizeF newSize = new SizeF(
                    UnitToPoints(this.Size.Width),
                    UnitToPoints(this.Size.Height));

                // The image is disposed as soon as AddMetafile returns, so it must not be used
                // after this block.
                using (Image image = ImageUtils.CreateImage(this.chartItem))
                {
                    this.Range.AddMetafile(image, newSize, this.chartItem.BitmapResolution);
                }
			}
		}
        static float UnitToPoints(Unit unit)
        {
            return unit.ChangeType(UnitType.Point).Value;
        }
		/// <summary>
		/// The target pixel size comes from a size in points (72 per inch) times the DPI, rounded
		/// by adding 0.5 before truncation; for example 144 points at 96 DPI gives 144 * 96 / 72 =
		/// 192 pixels.
		/// </summary>
		public static Image MetafileToBitmap(Image image, SizeF srcImageSize, float bitmapResolution)
		{
			if (image is System.Drawing.Imaging.Metafile)
			{
				int targetArgbWidth = (int)(srcImageSize.Width * bitmapResolution / 72.0 + 0.5);
			    int targetArgbHeigth = (int)(srcImageSize.Height * bitmapResolution / 72.0 + 0.5);
				Rectangle argbBounds = new Rectangle(0, 0, targetArgbWidth, targetArgbHeigth);					

				Bitmap argbImage = new Bitmap(argbBounds.Width, argbBounds.Height);
				argbImage.SetResolution(bitmapResolution, bitmapResolution);
				
				// Starting from a transparent bitmap leaves the areas the metafile does not paint
				// see-through.
				argbImage.MakeTransparent();

				using (Graphics g = Graphics.FromImage(argbImage))
				{
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
					Rectangle imageRect = new Rectangle(0, 0, image.Width, image.Height);
					// Scales the whole source image, measured in its own pixels, onto the full
					// target bitmap.
					g.DrawImage(image, argbBounds, imageRect, GraphicsUnit.Pixel);
				}

				// The caller gets the new bitmap in place of the metafile; the metafile argument
				// itself is not disposed here.
				image = argbImage;
			}

			return image;
		}

		#endregion
	}
}
