// Stand-in for the reporting engine's black-and-white conversion of a page bitmap (BitonalImage); compiled into the image rendering part, only the
// members the parts in this repository use.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Telerik.Reporting.ImageRendering
{
    internal static class BitonalImage
    {
        /// <summary>
        /// A 1 bit per pixel copy of the bitmap: pixels darker than middle grey become black.
        /// </summary>
        public static Bitmap Create(Bitmap source)
        {
            var result = new Bitmap(source.Width, source.Height, PixelFormat.Format1bppIndexed);
            result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            BitmapData data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
            try
            {
                var row = new byte[data.Stride];
                for (int y = 0; y < source.Height; y++)
                {
                    Array.Clear(row, 0, row.Length);
                    for (int x = 0; x < source.Width; x++)
                    {
                        if (source.GetPixel(x, y).GetBrightness() >= 0.5f)
                        {
                            row[x >> 3] |= (byte)(0x80 >> (x & 7));
                        }
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
            }
            finally
            {
                result.UnlockBits(data);
            }
            return result;
        }
    }
}
