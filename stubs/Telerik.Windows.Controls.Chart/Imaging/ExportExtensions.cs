// Stands in for Telerik.Windows.Media.Imaging.ExportExtensions of Telerik UI for WPF: renders an element to a bitmap and writes it with the given encoder.
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telerik.Windows.Media.Imaging
{
    public static class ExportExtensions
    {
        public static void ExportToImage(this FrameworkElement element, Stream stream, BitmapEncoder encoder)
        {
            int width = (int)System.Math.Ceiling(element.ActualWidth);
            int height = (int)System.Math.Ceiling(element.ActualHeight);
            var bitmap = new RenderTargetBitmap(width > 0 ? width : 1, height > 0 ? height : 1, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
