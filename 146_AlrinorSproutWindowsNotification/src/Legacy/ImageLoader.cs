namespace Alrinor.Sprout.Windows.Notifications.Legacy
{
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Provides a singleton image store allowing for image loading via URI.
    /// </summary>
    internal sealed class ImageLoader
    {
        /// <summary>
        /// Lazy creates the single instance on first use, thread-safely.
        /// </summary>
        private static readonly Lazy<ImageLoader> InstanceField = new Lazy<ImageLoader>(() => new ImageLoader());

        private readonly ConcurrentDictionary<string, ImageSource> cache = new ConcurrentDictionary<string, ImageSource>();

        public static ImageLoader Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Attempts to load an <see cref="ImageSource"/> from the specified URI.
        /// </summary>
        /// <param name="uri">
        /// The URI of an image to load. This must point to an existing local file.
        /// </param>
        /// <param name="source">
        /// When this method returns, if the load was successful it contains the
        /// loaded <see cref="ImageSource"/>. If the load was not successful, it contains
        /// <see langword="null"/>
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the image was successfully loaded from the specified
        /// URI; otherwise, <see langword="false"/>
        /// </returns>
        public bool TryLoadImageSource(string uri, out ImageSource source)
        {
            if (string.IsNullOrEmpty(uri))
            {
                source = null;
                return false;
            }

            // Failed loads are cached as null too, so a missing or broken path is never retried
            // until the process ends, and a file created later at the same path still yields
            // false.
            source = this.cache.GetOrAdd(uri, CreateImageFromUri);
            return source != null;
        }

        private static ImageSource CreateImageFromUri(object uriString)
        {
            ImageSource result = null;
            try
            {
                // A relative or malformed string throws here and gives null through the catch. The
                // cache key is the raw string, so different spellings of one file are loaded
                // separately.
                Uri uri = new Uri((string)uriString);
                if (!File.Exists(uri.LocalPath))
                {
                    result = null;
                }
                else if (!((string)uri.LocalPath).EndsWith(".ico", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = new BitmapImage(uri);
                }
                else
                {
                    // ExtractAssociatedIcon on an .ico file gives that file's icon, which is then
                    // converted for WPF.
                    Icon associatedIcon = Icon.ExtractAssociatedIcon(uri.LocalPath);
                    result = ToImageSource(associatedIcon);
                }
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }

        private static ImageSource ToImageSource(object icon)
        {
            // GetHbitmap creates a GDI bitmap that the caller owns. It must be freed with
            // DeleteObject after the WPF copy is made, or each icon leaks a GDI handle.
            IntPtr hBitmap = ((System.Drawing.Icon)icon).ToBitmap().GetHbitmap();
            ImageSource wpfBitmap = (ImageSource)Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            if (!ImageLoader.Win32.DeleteObject(hBitmap))
            {
                // A failed delete throws here, but the surrounding catch turns that into a null
                // result, which is then cached.
                throw new Win32Exception();
            }
            return wpfBitmap;
        }

        private static class Win32
        {
            [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)]
            public static extern bool DeleteObject(IntPtr hObject);
        }
    }
}
