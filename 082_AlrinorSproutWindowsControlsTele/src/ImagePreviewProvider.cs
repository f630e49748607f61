using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Exif;
using NLog;
using LogManager = NLog.LogManager;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Represents a preview provider that can create previews for images.
    /// </summary>
    public class ImagePreviewProvider : IFilePreviewProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets the priority of this provider.
        /// </summary>
        public int Priority => 1;

        /// <summary>
        /// Try to create a preview for a given file.
        /// </summary>
        /// <param name="fileName">The name of the file to preview.</param>
        /// <param name="preferredSize">The preferred size to be showed on the preview.</param>
        /// <param name="view">The visual control to show the preview.</param>
        /// <param name="viewModel">The view model of the preview to set the data context.</param>
        /// <returns>If the preview is successfully to be created.</returns>
        public bool TryCreatePreview(string fileName, Size preferredSize, out DependencyObject view, out object viewModel)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            view = null;
            viewModel = null;
            try
            {
                // Any failure while reading the image is logged and reported as false, so the
                // caller shows the no-preview label.
                view = CreateThumbnailView(fileName, preferredSize);
                return view != null;
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return false;
        }

        private static System.Windows.Controls.Image CreateThumbnailView(string fileName, Size preferredSize)
        {
            byte[] thumbnailBytes = null;
            System.Windows.Controls.Image wpfImage = null;
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    // An embedded EXIF JPEG thumbnail is preferred, because it avoids decoding the
                    // full image.
                    using (var exifFile = new ExifFile(stream, true))
                    {
                        thumbnailBytes = exifFile.GetJpegThumbnailBytes();
                    }
                }
                catch (ExifNotFoundException)
                {
                    // Exif not found, pass to the next..
                }
                finally
                {
                    // The stream is rewound whether or not EXIF parsing succeeded, so the
                    // full-image path below reads from the start.
                    stream.Position = 0;
                }

                if (thumbnailBytes == null)
                {
                    var fi = new FileInfo(fileName);

                    // TIFFInfo.GetTiffInfo may crash when file is greater than 500Mb
                    const int maxImageSizeToPreview = 500 * 1000 * 1000;
                    if (fi.Length < maxImageSizeToPreview)
                    {
                        var imageSize = ImageUtils.GetImageSize(stream);
                        // GetImageSize consumed part of the stream, so it is rewound again before
                        // the thumbnail is decoded.
                        stream.Position = 0;
                        thumbnailBytes = ImageUtils.GetRawImageThumbnailBytes(
                            stream,
                            imageSize,
                            ((int)preferredSize.Width, (int)preferredSize.Height)
                        );
                    }
                    else
                    {
                        Logger.Warn("Files with size exceeding 500Mb are not supported by the image previewer.");
                    }
                }
            }

            if (thumbnailBytes != null)
            {
                // The BitmapImage is created on the UI thread. Otherwise the Image, created on
                // this worker thread, could not be shown by the control.
                Execute.OnUIThread(() =>
                {
                    var imageSource = new BitmapImage();
                    imageSource.BeginInit();
                    imageSource.StreamSource = new MemoryStream(thumbnailBytes);
                    imageSource.EndInit();
                    wpfImage = new System.Windows.Controls.Image
                    {
                        Source = imageSource
                    };
                });
            }


            return wpfImage;
        }

        /// <summary>
        /// Gets a list of extensions supported by this provider.
        /// A extension consists of only letters and/or digits, but no leading "." char!
        /// </summary>
        public string[] SupportedExtensions { get; } =
        {
            "jpg",
            "jpeg",
            "bmp",
            "png",
            "tiff",
            "tif"
        };
    }
}
