using System;
using System.IO;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Data.Imaging.Base
{
    /// <summary>
    ///     Represents an image and its neighbor world file.
    /// </summary>
    internal class ImageFilePair
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ImageFilePair" /> class.
        /// </summary>
        /// <param name="imageFile">The image file.</param>
        public ImageFilePair(FileInfo imageFile)
        {
            // The second constructor chains here, so a null image file is rejected before the
            // world file is touched.
            if (imageFile == null)
            {
                throw new ArgumentNullException(nameof(imageFile));
            }

            this.FullFilePath = imageFile.FullName;
            this.FileName = Path.GetFileNameWithoutExtension(imageFile.FullName);
            // The stored extension has no dot, for example "jpg" for "x.jpg".
            this.Extension = Path.GetExtension(imageFile.FullName).Trim(new[] { '.' });
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ImageFilePair" /> class.
        /// </summary>
        /// <param name="imageFile">The image file.</param>
        /// <param name="worldFile">The world file.</param>
        public ImageFilePair(FileInfo imageFile, FileInfo worldFile)
            : this(imageFile)
        {
            // A world file that cannot be read is ignored, leaving WorldFile null, so the pair is
            // treated as not georeferenced. A null worldFile argument throws before this point.
            if (WorldFile.TryReadFile(worldFile.FullName, out var newWorldFile))
            {
                this.WorldFile = newWorldFile;
            }
        }

        /// <summary>
        ///     Gets the extension.
        /// </summary>
        /// <value>The extension.</value>
        public string Extension { get; }

        /// <summary>
        ///     Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; }

        /// <summary>
        ///     Gets the full file path.
        /// </summary>
        /// <value>The full file path.</value>
        public string FullFilePath { get; internal set; }

        /// <summary>
        ///     Gets the world file.
        /// </summary>
        /// <value>The world file.</value>
        public WorldFile WorldFile { get; }
    }
}
