/*
 * Helps size and create 32-bit premultiplied BGRA writeable bitmaps, with DPI defaulting to 96
 * when none is given.
 */
namespace Alrinor.Sprout.Windows.Controls.Media.Utilities 
{ 
    using System;
	using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Common;
    using Sprout.Utility;

    internal static class BitmapUtilities
	{
		#region Internal methods

		internal static int GetBitmapStride(double pixelWidth)
		{
			// Partial pixels round up and each Pbgra32 pixel takes 4 bytes, so a width of 10.2
			// gives 11 pixels and a stride of 44.
			var pixWidth = (int)Math.Ceiling(pixelWidth);
			return 4 * pixWidth;
		}

		internal static WriteableBitmap CreateBitmap(double width, double height, double? dpiX, double? dpiY)
		{
			return new WriteableBitmap((int)width, (int)height, dpiX ?? 96.0, dpiY ?? 96.0, PixelFormats.Pbgra32, null);
		}
		#endregion //Internal methods
	}
}
