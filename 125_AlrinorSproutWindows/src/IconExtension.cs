/*
 * Markup extension that picks one frame of a multi-size image: Source names an application
 * resource holding a path under the application pack URI, and the frame whose width equals Size is
 * returned, else the narrowest.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Windows
{
    public class IconExtension : MarkupExtension
    {
        public IconExtension(string source, int size)
        {
            this.Source = source;
            this.Size = size;
        }

        public IconExtension()
        {
        }

        public int Size { get; set; }

        public string Source { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var decoder = BitmapDecoder.Create(new Uri("pack://application:,,,/" + (string)Application.Current.Resources[this.Source]), BitmapCreateOptions.DelayCreation, BitmapCacheOption.Default);

            // Example: Size 32 with frames of 16, 32 and 48 returns the 32-wide frame, Size 24
            // falls back to 16; several frames of the requested width make SingleOrDefault throw.
            var frame = decoder.Frames.SingleOrDefault(f => System.Math.Abs(f.Width - this.Size) < Double.Epsilon);
            if (frame == null)
            {
                // no precise match found
                frame = decoder.Frames.OrderBy(f => f.Width).First();
            }

            return frame;
        }
    }
}
