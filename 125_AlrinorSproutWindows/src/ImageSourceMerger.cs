/*
 * Converts each WPF image to a GDI+ bitmap by encoding it as PNG in memory, draws the overlays
 * onto a copy of the original, and converts the result back to a WPF BitmapSource through a GDI
 * bitmap handle. The handle is freed with the imported DeleteObject. Merge returns that
 * BitmapSource typed as object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Imagen combiner
    /// </summary>
    public static class ImageSourceMerger
    {
        /// <summary>
        /// Deletes the object.
        /// </summary>
        /// <param name="pointer">The pointer.</param>
        /// <returns></returns>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr pointer);

        /// <summary>
        /// Merges the specified original image.
        /// </summary>
        /// <param name="originalImage">The original image.</param>
        /// <param name="overlayImages">The overlay images.</param>
        /// <returns></returns>
        public static object Merge(BitmapSource originalImage, params BitmapSource[] overlayImages)
        {
            // The result keeps the original's pixel size, so any part of an overlay beyond those
            // bounds is clipped.
            var bitmap = new Bitmap(BitmapFromSource(originalImage));

            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                // Overlays are drawn in array order, so later ones cover earlier ones; with no
                // overlays the result is just a converted copy of the original.
                foreach (var overlayImage in overlayImages)
                {
                    // Every overlay is anchored at the top-left corner; none is scaled to fit or
                    // centred.
                    graphics.DrawImage(BitmapFromSource(overlayImage), new Point(0, 0));
                }
                
                graphics.Save();
            }

            return CreateBitmapSourceFromBitmap(bitmap);
        }

        /// <summary>
        /// Bitmaps from source.
        /// </summary>
        /// <param name="bitmapSource">The bitmap source.</param>
        /// <returns></returns>
        private static Bitmap BitmapFromSource(BitmapSource bitmapSource)
        {
            Bitmap bitmap;
            using (var outStream = new MemoryStream())
            {
                var enc = new PngBitmapEncoder();

                enc.Frames.Add(BitmapFrame.Create(bitmapSource));

                enc.Save(outStream);

                // A GDI+ bitmap loaded from a stream needs that stream for its whole life, so it
                // is copied into a new Bitmap before the MemoryStream is disposed.
                using (var streamBitmap = new Bitmap(outStream))
                {
                    bitmap = new Bitmap(streamBitmap);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Creates the bitmap source from bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">bitmap</exception>
        private static BitmapSource CreateBitmapSourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException(nameof(bitmap));
            }

            // GetHbitmap creates a native GDI object that garbage collection does not free.
            var hBitmap = bitmap.GetHbitmap();

            try
            {
                // The empty rectangle converts the whole bitmap, and the call copies the pixels,
                // so the handle can be deleted right after.
                return Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // Runs on success and on exception, so the handle is deleted in both cases.
                DeleteObject(hBitmap);
            }
        }
    }
}
