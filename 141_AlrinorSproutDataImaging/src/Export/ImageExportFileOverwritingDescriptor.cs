namespace Alrinor.Sprout.Data.Imaging.Export
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Imaging;

    /// <summary>
    /// Descriptor for export of images.
    /// </summary>
    internal class ImageExportFileOverwritingDescriptor : DataExportFileOverwritingDescriptor
    {
        /// <summary>
        /// Checks the file overwriting.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <param name="folder">
        /// The folder.
        /// </param>
        /// <param name="context">
        /// Execution context.
        /// </param>
        /// <returns>
        /// The file overwriting kind.
        /// </returns>
        public override DataExportFileOverwritingKind CheckFileOverwriting(string fileName, string folder, DataContext context)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder));
            }
            // The check runs over the general image query even when georeferenced options are set.
            return CheckFileOverwriting(folder, context.Options as ImageExportOptions ?? ImageExportOptions.Default, context.GetFiltered(context.QueryCache.Images));
        }

        /// <summary>
        /// Clears the reservation.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <param name="folder">
        /// The folder.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// Throws <see cref="NotSupportedException"/> when method is called.
        /// </exception>
        public override void Clear(string fileName, string folder)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports MainFile when any target already exists or when two images map to the same file name.
        /// </summary>
        protected internal static DataExportFileOverwritingKind CheckFileOverwriting(string folder, ImageExportOptions options, IEnumerable<IImage> images)
        {
            // Determine the extension for this format
            string ext = GetFileExtension(options.Format);

            // Case-insensitive comparison matches the file system, so "A.jpg" and "a.jpg" count as
            // a collision.
            var all = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var img in images)
            {
                string fileName = Path.Combine(folder, img.Name + "." + ext);
                // Add fails on a duplicate name, so two images with the same name count as
                // overwriting even if neither file exists yet.
                if (!all.Add(fileName) || File.Exists(fileName))
                {
                    return DataExportFileOverwritingKind.MainFile;
                }
            }

            return DataExportFileOverwritingKind.NoFile;
        }

        private static string GetFileExtension(ImageExportOptions.ImageFormat imageFormat)
        {
            switch (imageFormat)
            {
                case ImageExportOptions.ImageFormat.JPEG:
                    return "jpg";
                case ImageExportOptions.ImageFormat.PNG:
                    return "png";
                case ImageExportOptions.ImageFormat.TIFF:
                // TIFF and GeoTIFF share the .tif extension, so both check the same file names.
                case ImageExportOptions.ImageFormat.GeoTIFF:
                    return "tif";
                default:
                    throw new ArgumentOutOfRangeException(nameof(imageFormat), imageFormat, null);
            }
        }
    }
}
