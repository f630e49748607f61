using System.IO.Compression;

namespace Alrinor.Sprout.Data.Kml.Base
{
    /// <summary>
    /// Provides helpers for a <see cref="System.IO.Compression.ZipArchive"/>
    /// that needs to operate on a logical directory.
    /// </summary>
    /// <seealso cref="ZipArchive"/>
    internal class ZipArchiveDirectory
    {
        /// <summary>
        /// The archive is not owned here; its lifetime and disposal belong to the caller.
        /// </summary>
        private readonly ZipArchive archive;
        private readonly string directory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipArchiveDirectory"/> class
        /// with the specified <paramref name="archive"/> and <paramref name="directory"/>.
        /// </summary>
        /// <param name="archive">
        /// A <see cref="ZipArchive"/> instance.
        /// </param>
        /// <param name="directory">
        /// Full name of the required logical directory.
        /// </param>
        /// <remarks>
        /// In ZIP archives, directories are virtual and are not stored as such.
        /// </remarks>
        /// <seealso cref="ZipArchive"/>
        internal ZipArchiveDirectory(ZipArchive archive, string directory)
        {
            this.archive = archive;
            // Stored as given, without trimming; a trailing slash would produce a doubled
            // separator in entry names.
            this.directory = directory;
        }

        /// <summary>
        /// Adds a file to the associated archive at the specified path with the specified compression level.
        /// </summary>
        /// <param name="file">The path to the file to be added to the zip archive.</param>
        /// <param name="entry">The path in the archive to add the file.</param>
        /// <param name="compresionLevel">One of the enumeration values that indicates whether to emphasize speed or compressed size.</param>
        /// <returns>A wrapper for the file in the archive.</returns>
        /// <seealso cref="CompressionLevel"/>
        internal ZipArchiveEntry CreateEntryFromFile(string file, string entry, CompressionLevel compresionLevel)
        {
            // Entry names always use a forward slash so the file lands under the logical
            // directory, e.g. "icons" + "/" + "a.png" gives "icons/a.png".
            return archive.CreateEntryFromFile(file, directory + @"/" + entry, compresionLevel);
        }
    }
}
