/*
 * Writes an image's stored bytes to a file and then tries to project that file through a
 * transformation set provider. There are two variants: one writes the raw bytes, and the other
 * writes JPEG output at a chosen quality. Both fetch the bytes with TryGetImage and return false
 * when none are available. Otherwise they create or overwrite the file, close the stream even if
 * writing throws, and call TryProjectImage. Exceptions from that projection are logged and
 * swallowed, so both methods still return true. Argument and file-write exceptions reach the
 * caller.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.IO;
using IImageExtensions = Alrinor.Sprout.Dom.Persistence.ImageExtensions;

namespace Alrinor.Sprout.Data
{
    public static partial class ImageExtensions
    {
        /// <summary>
        /// Shared by both methods and used only to log exceptions thrown by TryProjectImage.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Saves the passed image to file.
        /// </summary>
        public static bool SaveImage(
            this IImage image, ICatalogOperationUnit operationUnit, ITransformationSetProvider transformationSetProvider, string imageFilename)
        {
            if (image == null) throw new ArgumentNullException("image");

            // Validate input parameters
            if (operationUnit == null) throw new ArgumentNullException("operationUnit");
            if (String.IsNullOrEmpty(imageFilename)) throw new ArgumentNullException("imageFilename");

            byte[] imageBytes;
            // When no bytes can be obtained, the method returns false before the file system is
            // touched.
            if (!IImageExtensions.TryGetImage(image, operationUnit, out imageBytes))
            {
                return false;
            }

            // Only a name without an extension is changed, to one derived from the bytes. If no
            // extension is found, the name is kept as given. The adjusted name is also the one
            // passed to TryProjectImage.
            if (string.IsNullOrEmpty(Path.GetExtension(imageFilename)))
            {
                string extension = IImageExtensions.DataFormatExtensionFromImageData(imageBytes);
                if (extension != null)
                {
                    imageFilename = Path.ChangeExtension(imageFilename, extension);
                }
            }

            FileStream fileStream = null;
            try
            {
                // FileMode.Create truncates an existing file of the same name.
                fileStream = new FileStream(imageFilename, FileMode.Create);
                fileStream.Write(imageBytes, 0, imageBytes.Length);
            }
            finally
            {
                // The null check covers the constructor throwing before the assignment. A write
                // exception still propagates after the stream is closed.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            try
            {
                // The height kind is fixed to AbsoluteHeight here, whereas SaveImageAsJpeg takes
                // it from its caller.
                TryProjectImage(image, transformationSetProvider, HeightKind.AbsoluteHeight, imageFilename);
            }
            catch (Exception e)
            {
                // Note: Exception is not rethrown in order to keep it silent, continue and return true.
                Logger.Error("Unable to save image: {0}", imageFilename, e);
            }

            // True only means the bytes were written; it says nothing about whether projection
            // succeeded.
            return true;
        }

        /// <summary>
        /// Saves the JPEG image to file with the passed JPEG quality.
        /// </summary>
        public static bool SaveImageAsJpeg(
            this IImage image,
            ICatalogOperationUnit operationUnit,
            ITransformationSetProvider transformationSetProvider,
            HeightKind heightKind,
            string imageFilename,
            int jpegQuality = 80)
        {
            if (image == null) throw new ArgumentNullException("image");

            // Validate input parameters
            if (operationUnit == null) throw new ArgumentNullException("operationUnit");
            if (String.IsNullOrEmpty(imageFilename)) throw new ArgumentNullException("imageFilename");

            byte[] imageBytes;
            if (!IImageExtensions.TryGetImage(image, operationUnit, out imageBytes))
            {
                return false;
            }

            FileStream fileStream = null;
            try
            {
                // Unlike SaveImage, the filename's extension is used exactly as passed.
                fileStream = new FileStream(imageFilename, FileMode.Create);

                // Bytes already detected as image/jpeg are copied unchanged, so jpegQuality only
                // affects other formats, which go through WriteJpgImageBytes.
                if (IImageExtensions.DataFormatFromImageData(imageBytes) != "image/jpeg")
                {
                    // Data structure requires to set the image's format explicitly instead of being auto-recognized from the image bytes.
                    Alrinor.Sprout.Media.ImageUtils.WriteJpgImageBytes(fileStream, imageBytes, jpegQuality);
                }
                else
                {
                    fileStream.Write(imageBytes, 0, imageBytes.Length);
                }
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            try
            {
                TryProjectImage(image, transformationSetProvider, heightKind, imageFilename);
            }
            catch (Exception e)
            {
                // Note: Exception is not rethrown in order to keep it silent, continue and return true.
                Logger.Error("Unable to save image: {0}", imageFilename, e);
            }

            return true;
        }
    }
}
