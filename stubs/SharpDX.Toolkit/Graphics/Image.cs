// Stands in for SharpDX.Toolkit.Graphics.Image: an image decoded in memory (through System.Drawing) into
// 32-bit RGBA pixels; data that no decoder reads gives null.
namespace SharpDX.Toolkit.Graphics
{
    using System;
    using System.IO;
    using SharpDX.DXGI;

    public sealed class Image : IDisposable
    {
        private Image(int width, int height, byte[] pixels)
        {
            // Every image is described as one RGBA8 level. The library also keeps mip levels,
            // array slices and the source pixel format, such as compressed DDS formats.
            this.Description = new ImageDescription { Width = width, Height = height, Format = Format.R8G8B8A8_UNorm };
            this.Pixels = pixels;
        }

        public ImageDescription Description { get; private set; }

        internal byte[] Pixels { get; private set; }

        public static Image Load(Stream imageStream)
        {
            try
            {
                using (var bitmap = new System.Drawing.Bitmap(imageStream))
                {
                    var pixels = new byte[bitmap.Width * bitmap.Height * 4];
                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        for (var x = 0; x < bitmap.Width; x++)
                        {
                            var c = bitmap.GetPixel(x, y);
                            var i = ((y * bitmap.Width) + x) * 4;
                            pixels[i] = c.R;
                            pixels[i + 1] = c.G;
                            pixels[i + 2] = c.B;
                            pixels[i + 3] = c.A;
                        }
                    }

                    return new Image(bitmap.Width, bitmap.Height, pixels);
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static Image Load(byte[] buffer)
        {
            if (buffer == null || buffer.Length == 0)
            {
                return null;
            }

            using (var stream = new MemoryStream(buffer))
            {
                return Load(stream);
            }
        }

        public static Image Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return Load(stream);
            }
        }

        public void Dispose()
        {
        }
    }

    public struct ImageDescription
    {
        public int Width;

        public int Height;

        public Format Format;
    }
}
