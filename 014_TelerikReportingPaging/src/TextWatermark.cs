/*
 * Adds a text watermark to the current page; null or empty text adds nothing. The layout settings
 * are built from the watermark's text, style and orientation, with the context's client width and
 * height as the page size. Processing.WatermarkHelper.LayoutText computes the geometry, and its
 * rectangles are converted to RectangleF in a TextWatermarkPageInfo that is passed to the
 * composition together with the source watermark.
 */
using System;
using System.Drawing;

namespace Telerik.Reporting.Paging
{
    internal class TextWatermark : Watermark
    {
        public TextWatermark(IComposition composition, Processing.TextWatermark watermark)
            : base(composition, watermark)
        {
        }

        public override void AddToPage()
        {
            var watermark = (Processing.TextWatermark)this.watermark;
            if (!String.IsNullOrEmpty(watermark.Text))
            {
                ContextSettings settings = this.composition.Context;
                // The client area, not the full paper size, is passed as the page size.
                Processing.TextWatermarkSettings layoutSettings =
                    new Processing.TextWatermarkSettings
                        {
                            Text = watermark.Text,
                            Style = watermark.Style,
                            PageWidth = settings.ClientWidth,
                            PageHeight = settings.ClientHeight,
                            Orientation = watermark.Orientation
                        };

                Processing.TextWatermarkLayout watermarkLayout =
                    Processing.WatermarkHelper.LayoutText(layoutSettings);

                TextWatermarkPageInfo info = new TextWatermarkPageInfo
                                             	{
                                             		ClientBounds = (RectangleF) watermarkLayout.ClientBounds,
                                             		ClientClip = (RectangleF) watermarkLayout.ClientClip,
                                             		LineBounds = (RectangleF) watermarkLayout.LineBounds,
                                             		TextBounds = (RectangleF) watermarkLayout.TextBounds,
                                             		TextAngle = watermarkLayout.TextAngle,
                                             		Orientation = watermark.Orientation,
                                             		Position = watermark.Position
                                             	};
            	this.composition.AddWatermarkToPage(this.watermark, info);
            }
        }
    }
}
