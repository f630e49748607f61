/*
 * Builds frozen bitmap images from image names. It prefixes each name with BaseUri and turns the
 * result into a pack URI for resources in the executing assembly. Convert handles only strings and
 * returns null for anything else, while ConvertBack is not supported. GetImageSource swallows
 * IOException and then returns null.
 */
using System;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Windows.Components.Coding.Converter
{
    using System.Reflection;
    using System.Windows;
    using System.Windows.Data;

    public class ImageSourceConverter : IValueConverter
    {
        private string baseUri;

        public string BaseUri
        {
            get => this.baseUri;
            set => this.baseUri = value;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string))
            {
                return null;
            }
            var bitmap = new BitmapImage(this.GetImageSource((string)value));
            if (bitmap.CanFreeze)
            {
                // Freezing makes the bitmap read-only, so it can be shared across threads and
                // bindings.
                bitmap.Freeze();
            }
            return bitmap;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public Uri GetImageSource(string name)
        {
            try
            {
                return GetResourceUri(this.GetImagePath(name), Assembly.GetExecutingAssembly());
            }
            catch (System.IO.IOException)
            {
            }

            return null;
        }

        private static Uri GetResourceUri(object path, object assembly)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }

            // An empty path throws IndexOutOfRangeException at this point, and the IOException
            // handler does not catch it.
            if (((string)path)[0] == '/')
            {
                path = ((string)path).Substring(1);
            }

            return new Uri("pack://application:,,,/" + ((Assembly)assembly).GetName().Name + ";component/" + path, UriKind.Absolute);
        }

        private string GetImagePath(string name)
        {
            // A null BaseUri formats as empty text, so the name alone becomes the path.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", this.BaseUri, name);
        }
    }
}
