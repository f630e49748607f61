/*
 * Creates writable Bgra32 bitmaps and computes their row strides.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    internal static class BitmapUtilities
    {
        #region Methods
        internal static WriteableBitmap CreateBitmap(double width, double height, double? dpiX, double? dpiY)
        {
            // Clamps each size to at least 1 pixel; the int cast then truncates, so 10.7 becomes
            // 10. A missing DPI defaults to 300.
            width = Math.Max(1, width);
            height = Math.Max(1, height);

            return new WriteableBitmap((int)width, (int)height, dpiX ?? 300, dpiY ?? 300, PixelFormats.Bgra32, null);
        }

        internal static int GetBitmapStride(double pixelWidth)
        {
            // Bgr32 has 32 bits per pixel, giving 4 bytes, the same width as Bgra32; a width of
            // 100 gives a stride of 400.
            var bytesPerPixel = (PixelFormats.Bgr32.BitsPerPixel + 7) / 8;
            return (int)pixelWidth * bytesPerPixel;
        }
        #endregion Methods
    }
}
