using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Data.Imaging.Export
{
    /// <summary>
    ///     The geo-referenced image export file overwriting descriptor.
    /// </summary>
    internal sealed class GeoreferencedImageExportFileOverwritingDescriptor : ImageExportFileOverwritingDescriptor
    {
        /// <summary>
        ///     Check the file overwriting kind considering the export instance configuration.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The collection of domain objects to export.</param>
        /// <returns>Consider we better fit to use the existing one or not.</returns>
        /// <exception cref="ArgumentNullException">fileName or folder</exception>
        public override DataExportFileOverwritingKind CheckFileOverwriting( string fileName, string folder, DataContext context )
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder));
            }

            // Counted once and passed on, so the query is not run again.
            var images = context.GetFiltered(context.QueryCache.GeoreferencedImages).ToList();

            // last test shows this case, no need to file name generations and matches anymore
            if (images.Count == 1 && File.Exists(Path.Combine(folder, fileName)))
            {
                // With exactly one image, an existing target file is reported as the same file
                // proposed, without the name matching the base class does.
                return DataExportFileOverwritingKind.MainFile;
            }

            // Falls back to the georeferenced defaults when the context options are of another
            // type.
            return CheckFileOverwriting(folder, (ImageExportOptions)(context.Options as GeoreferencedImageExportOptions ?? GeoreferencedImageExportOptions.GeoreferencedDefault), images);
        }
    }
}
