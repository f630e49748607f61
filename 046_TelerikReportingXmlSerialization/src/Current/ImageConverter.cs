/*
 * Converts images to and from base64 text for the serializable wrappers. It returns "" for no
 * image and null for any text that cannot be decoded into an image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Telerik.Reporting.XmlSerialization.Current
{
    static class ImageConverter
    {
        public static Image ConvertFromString(string value)
        {
            // Bad base64, null input, or bytes that are not an image all end in null rather than
            // an exception.
            try
            {
                byte[] data = Convert.FromBase64String(value);
                // Not disposed: an image loaded with Image.FromStream keeps reading from its
                // stream for as long as the image lives.
                MemoryStream ms = new MemoryStream(data);
                return Image.FromStream(ms);
            }
            catch
            {
                return null;
            }
        }

        public static string ConvertToString(Image image)
        {
            string str;

            if (image != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, ResolveImageFormat(image.RawFormat));
                    str = Convert.ToBase64String(ms.ToArray());
                }
            }
            else
            {
                return "";
            }

            return str;
        }

        private static ImageFormat ResolveImageFormat(ImageFormat imageFormat)
        {
            // MemoryBmp has no encoder, so in-memory bitmaps are written as PNG; every other
            // format keeps its own encoding.
            if (imageFormat.Equals(ImageFormat.MemoryBmp))
            {
                return ImageFormat.Png;
            }

            return imageFormat;
        }
    }
}
