/*
 * Maps a processed watermark to its paging counterpart by runtime type, checking text before
 * picture. Any other type, null included, throws NotSupportedException.
 */
using System;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    static class WatermarkFactory
    {
        public static Watermark CreateWatermark(IComposition composition, Processing.Watermark watermark)
        {
            if (watermark is Processing.TextWatermark)
            {
                return new TextWatermark(composition, (Processing.TextWatermark)watermark);
            }

            if (watermark is Processing.PictureWatermark)
            {
                return new PictureWatermark(composition, (Processing.PictureWatermark)watermark);
            }

            string message = string.Format("The specified watermark is not supported: '{0}'.", watermark);
            throw new NotSupportedException(message);
        }
    }
}
