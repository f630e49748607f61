/*
 * Turns an image given as a file path or a byte array into an image through ImageUtils, reading
 * its size first so that large images can be limited. The multi-value form takes an optional int
 * maximum size as second value, while the single-value form always limits to the graphics device's
 * maximum texture size. Other inputs give null, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;

using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Windows
{
    public sealed class ImageConverter : IMultiValueConverter, IValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Empty input returns null; only values[0] decides the source kind.
            if (values.Length < 1)
            {
                return null;
            }

            if (values[0] is string path)
            {
                var imageSize = ImageUtils.GetImageSize(path);
                // Without an int as second value, the image is loaded at full size.
                return values.Length > 1 && values[1] is int maxSize
                           ? ImageUtils.GetSizeLimitedImage(path, imageSize, maxSize)
                           : ImageUtils.GetImage(path);
            }

            if (values[0] is byte[] arrayImage)
            {
                // The stream is not disposed, so it stays open for the image that is returned.
                var ms = new MemoryStream(arrayImage);
                {
                    var imageSize = ImageUtils.GetImageSize(ms);
                    // Measuring the size reads from the stream, so it must be rewound before the
                    // image is loaded from the start.
                    ms.Position = 0;
                    return values.Length > 1 && values[1] is int maxSize
                               ? ImageUtils.GetSizeLimitedImage(ms, imageSize, maxSize)
                               : ImageUtils.GetImage(ms);
                }
            }

            return null;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Read on every call, even when the value is null or of another type.
            int imageLimit = CurrentGraphicsDeviceInfo.MaximumTextureSize;

            if (value is string path)
            {
                var imageSize = ImageUtils.GetImageSize(path);
                return ImageUtils.GetSizeLimitedImage(path, imageSize, imageLimit);
            }

            if (value is byte[] arrayImage)
            {
                // The stream is not disposed here, so it stays open for the image that is
                // returned.
                var ms = new MemoryStream(arrayImage);
                var imageSize = ImageUtils.GetImageSize(ms);
                ms.Position = 0;
                return ImageUtils.GetSizeLimitedImage(ms, imageSize, imageLimit);
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
