/*
 * Imports JPEG, PNG and TIFF images together with their optional world files (.jgw, .pgw, .tfw). A
 * path to either the image or the world file is resolved into an image path, a world path and a
 * format name by GetImageFileInformation, which CheckFile, both Import overloads and the preview
 * build on. Import wraps the pair in an ImageFilePair (attaching the world file only if it exists
 * on disk), hands it to ImageImport and writes an audit entry when data was imported.
 * FilterDependencyFiles and RemoveDependencyFiles drop image paths whose world file is also in the
 * selection, so each pair is imported once, through its world file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Base;
using Alrinor.Sprout.Data.Imaging.Properties;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Imaging.Import
{
    [SproutDataImport("ImagesDataImport", 1)]
    internal sealed class ImagesDataImport : IDataImport, IDataConnector, IBatchDataImport, IImageImport, IDataImportFileFilter
    {
        /// <summary>
        ///     The importer name.
        /// </summary>
        private const string ImporterName = "ImagesDataImport";

        /// <summary>
        ///     The importer version.
        /// </summary>
        private const int ImporterVersion = 1;

        /// <summary>
        /// Keys are lowercase world-file extensions with the dot; values are the image extensions
        /// that can sit beside them. FilterDependencyFiles lowercases the extension before looking
        /// it up, so "A.JGW" still finds the ".jgw" entry.
        /// </summary>
        private readonly Dictionary<string, string[]> supportedToDependentFileExtensionMapping = new Dictionary<string, string[]>
        {
            {
                ".jgw", new[]
                {
                    ".jpg",
                    ".jpeg"
                }
            },
            {
                ".pgw", new[]
                {
                    ".png"
                }
            },
            {
                ".tfw", new[]
                {
                    ".tiff",
                    ".tif"
                }
            }
        };

        /// <summary>
        ///     Initializes a new instance of the <see cref="ImagesDataImport" /> class.
        /// </summary>
        public ImagesDataImport()
        {
            // FilterDependencyFiles finds the second entry by its unique id "GeoreferencedImages",
            // so that id must stay as it is or that method throws.
            this.SupportedFileTypes = new[]
            {
                new SupportedFileType(Resources.ImporterName_Images, true, new[] { @".jpg", @".jpeg", @".png", @".tiff", @".tif" }),
                new SupportedFileType(Resources.ImporterName_GeoreferencedImages, "GeoreferencedImages", true, new[] { @".jgw", @".pgw", @".tfw", @".tfw" })
            };
            // Unlike the supported types, these extensions carry no leading dot and cover both
            // world files and images.
            this.DependentFileExtensions = new[] { @"jgw", @"pgw", @"tfw", @"jpg", @"jpeg", @"png", @"tiff", @"tif" };
        }

        /// <summary>
        ///     Gets the dependent file extensions.
        /// </summary>
        /// <value>The dependent file extensions.</value>
        public string[] DependentFileExtensions { get; }

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName => Resources.ImporterName_Images;

        /// <summary>
        ///     Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name => ImporterName;

        /// <summary>
        ///     Gets the order index.
        /// </summary>
        /// <value>The order index.</value>
        public int OrderIndex => 65;

        /// <summary>
        ///     Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes { get; }

        /// <summary>
        ///     Gets a value indicating whether this <see cref="ImagesDataImport" /> supports multithreading.
        /// </summary>
        /// <value><see langword="true" /> if supports multithreading; otherwise, <see langword="false" />.</value>
        public bool SupportsMultithreading => false;

        /// <summary>
        ///     Checks the images.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <returns>CheckFileResult.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // Works with an image path or a world-file path alike; any other extension throws
            // NotSupportedException before a FileInfo is built.
            GetImageFileInformation(fullPath, out var format, out var imageFile, out var world);
            var worldInfo = new FileInfo(world);
            var imageInfo = new FileInfo(imageFile);
            return CheckFile(format, imageInfo, worldInfo);
        }

        /// <summary>
        /// Filters input files in a way that dependency files are not duplicates
        /// </summary>
        /// <param name="files">Available files</param>
        /// <returns>Files without dependency files</returns>
        public IEnumerable<string> FilterDependencyFiles(IEnumerable<string> files)
        {
            if (files == null)
            {
                throw new ArgumentNullException(nameof(files));
            }

            // First throws InvalidOperationException if no supported type has this id.
            var georefImageFileType = this.SupportedFileTypes.First(x => x.UniqueId == "GeoreferencedImages");

            var dependencyFiles = new List<string>();

            // The case-insensitive set removes paths that differ only in case and lets the
            // Contains test below match "a.JPG" when the generated path is "a.jpg".
            var allFiles = files.ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            // Only world files matched by the georeferenced type are inspected. Example: {"a.jgw",
            // "a.jpg", "b.png"} yields ["a.jpg"]; "b.png" has no world file in the list and stays
            // importable.
            foreach (var file in allFiles.Where(filePath => georefImageFileType.IsMatch(filePath)))
            {
                var fileExtension = Path.GetExtension(file)?.ToLowerInvariant();
                if (string.IsNullOrEmpty(fileExtension) ||
                    !this.supportedToDependentFileExtensionMapping.ContainsKey(fileExtension))
                {
                    // Skips matched paths with no extension or with an extension that has no
                    // mapping entry.
                    continue;
                }

                foreach (var extension in this.supportedToDependentFileExtensionMapping[fileExtension])
                {
                    // The returned path uses the spelling produced by ChangeExtension, not
                    // necessarily the caller's, which is why RemoveDependencyFiles compares
                    // without case.
                    var image = Path.ChangeExtension(file, extension);
                    if (allFiles.Contains(image))
                    {
                        dependencyFiles.Add(image);
                    }
                }
            }

            return dependencyFiles;
        }

        /// <summary>
        /// Imports an image loading its world file (if necessary).
        /// </summary>
        /// <param name="fileName">
        /// same as path
        /// </param>
        /// <param name="context">The data context.</param>
        /// <returns>The import result.</returns>
        public ImportResult Import( string fileName, DataContext context )
        {
            // Throws NotSupportedException for an extension that is neither a supported image nor
            // a world file.
            GetImageFileInformation(fileName, out var format, out var imageFile, out var world);
            // The two-argument ImageFilePair reads the world file through TryReadFile; if that
            // read fails, the pair is kept with a null WorldFile rather than throwing.
            var worldFile = File.Exists(world)
                                    ? new ImageFilePair(new FileInfo(imageFile), new FileInfo(world))
                                    : new ImageFilePair(new FileInfo(imageFile));
            // The audit entry for a successful single import is written once, here.
            var result = new ImageImport(context).Import(worldFile);

            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        /// <summary>
        ///     Imports the selected folder in batch.
        /// </summary>
        /// <param name="fileNames">The selected folder.</param>
        /// <param name="context">The data context.</param>
        /// <returns>The image import results.</returns>
        public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
        {
            // One ImageImport instance serves every file in the batch.
            var import = new ImageImport(context);
            // The Select is deferred, so each path is resolved and its world file checked only
            // when the sequence is enumerated.
            var empty = fileNames.Select(f =>
            {
                GetImageFileInformation(f, out _, out var imageFile, out var world);
                if (!File.Exists(world))
                {
                    return new ImageFilePair(new FileInfo(imageFile));
                }

                return new ImageFilePair(new FileInfo(imageFile), new FileInfo(world));
            });
            // Results without imported data are dropped here, so the returned list holds only
            // successful imports.
            var importResults = import.Import(empty).Where(r => r.HasDataImported).ToList();
            if (importResults.Any(r => r.HasDataImported))
            {
                // A single result is logged as is; several are wrapped in one aggregate, so a
                // batch of three successful images produces one audit entry holding three results.
                var result = importResults.Count <= 1 ? importResults[0] : new ImportResult { AggregatedImportResults = importResults };
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }
            return importResults;
        }

        /// <summary>
        /// Removed dependency files
        /// </summary>
        /// <param name="files">Available files</param>
        /// <returns>Files without dependency files</returns>
        public IEnumerable<string> RemoveDependencyFiles(IEnumerable<string> files)
        {
            if (files == null)
            {
                throw new ArgumentNullException(nameof(files));
            }

            // Materialised once because the input is read twice: by FilterDependencyFiles and by
            // the final Where.
            var inputFiles = files.ToList();
            // Case-insensitive, like the lookup inside FilterDependencyFiles.
            var dependencyFiles = this.FilterDependencyFiles(inputFiles).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            // Keeps the caller's order. Example: ["a.jgw", "a.JPG", "b.png"] returns ["a.jgw",
            // "b.png"], since the generated "a.jpg" matches "a.JPG" case-insensitively.
            return inputFiles.Where(inputFile => !dependencyFiles.Contains(inputFile)).ToList();
        }

        /// <summary>
        /// Explicit IImageImport member that delegates to the single-file Import, including its
        /// audit entry.
        /// </summary>
        ImportResult IImageImport.ImportImage(string fileName, DataContext dataContext)
        {
            return this.Import(fileName, dataContext);
        }

        /// <summary>
        /// Explicit IImageImport member that delegates to the batch Import, so only successful
        /// results come back.
        /// </summary>
        IEnumerable<ImportResult> IImageImport.ImportImages(IEnumerable<string> fileNames, DataContext dataContext)
        {
            return this.Import(fileNames, dataContext);
        }

        /// <summary>
        ///     Checks the images.
        /// </summary>
        private CheckFileResult CheckFile(string format, FileInfo imageInfo, FileInfo worldInfo)
        {
            // The result refers to a new importer instance, not to this one.
            var importer = new ImagesDataImport();
            // The format name from GetImageFileInformation is inserted into the image file-type
            // template before it reaches the result.
            format = string.Format(Resources.Import_FileType_ImageTemplate, format);
            var result = new CheckFileResult(importer, format, imageInfo.Exists)
            {
                DisplayName = Path.GetFileNameWithoutExtension(imageInfo.FullName),
                AllFileSize = 0L
            };
            // AllFileSize adds only files that exist: a 2000-byte image with a 100-byte world file
            // gives 2100, without the world file 2000.
            if (worldInfo.Exists)
            {
                result.AllFileSize += worldInfo.Length;
            }

            if (imageInfo.Exists)
            {
                result.AllFileSize += imageInfo.Length;
            }

            result.FileDetails["FileDetailKey_FileName"] = imageInfo.Name;
            result.FileDetails["FileDetailKey_Size"] = FileSizeConverter.ToDisplayString(result.AllFileSize);
            result.FileDetails["FileDetailKey_LastModified"] = imageInfo.LastAccessTime.ToString(CultureInfo.CurrentCulture);
            if (worldInfo.Exists)
            {
                result.FileDetails["FileDetailKey_Georeferenced"] = "FileDetailValue_Yes";
                // This flag key is written only for georeferenced images; when no world file
                // exists the key is absent rather than false.
                result.FileDetails["$IsGeoreferenced"] = true.ToString();
            }
            else
            {
                result.FileDetails["FileDetailKey_Georeferenced"] = "FileDetailValue_No";
            }

            return result;
        }

        /// <summary>
        /// For an image path the world file is derived by swapping the extension; for a world-file
        /// path the image is guessed, with no check that the world file itself exists.
        /// </summary>
        private void GetImageFileInformation( string fullPath, out string format, out string imageFile, out string worldFile )
        {
            // Throws on a null path, since GetExtension returns null and ToLower is then called on
            // it. ToLowerInvariant keeps the match independent of the current culture.
            var extension = Path.GetExtension(fullPath).ToLowerInvariant();

            switch (extension)
            {
                case ".jpg":
                case ".jpeg":
                    {
                        format = Resources.FileType_JPG;
                        worldFile = Path.ChangeExtension(fullPath, "jgw");
                        imageFile = fullPath;
                        break;
                    }

                case ".png":
                    {
                        format = Resources.FileType_PNG;
                        worldFile = Path.ChangeExtension(fullPath, "pgw");
                        imageFile = fullPath;
                        break;
                    }

                case ".tiff":
                case ".tif":
                    {
                        format = Resources.FileType_TIFF;
                        worldFile = Path.ChangeExtension(fullPath, "tfw");
                        imageFile = fullPath;
                        break;
                    }

                case ".jgw":
                    {
                        format = Resources.FileType_JPG;
                        // Prefers .jpeg when such a file exists, otherwise falls back to .jpg
                        // without checking it; "m.jgw" beside only "m.jpg" resolves to "m.jpg".
                        imageFile = Path.ChangeExtension(fullPath, "jpeg");
                        if (!File.Exists(imageFile))
                        {
                            imageFile = Path.ChangeExtension(fullPath, "jpg");
                        }

                        worldFile = fullPath;
                        break;
                    }

                case ".pgw":
                    {
                        format = Resources.FileType_PNG;
                        // A .pgw always maps to .png, as no other PNG extension is accepted.
                        imageFile = Path.ChangeExtension(fullPath, "png");
                        worldFile = fullPath;
                        break;
                    }

                case ".tfw":
                    {
                        format = Resources.FileType_TIFF;
                        // Same preference as for JPEG: .tiff if present on disk, else .tif.
                        imageFile = Path.ChangeExtension(fullPath, "tiff");
                        if (!File.Exists(imageFile))
                        {
                            imageFile = Path.ChangeExtension(fullPath, "tif");
                        }

                        worldFile = fullPath;
                        break;
                    }

                default:
                    {
                        // Covers paths with no extension and any extension not listed above.
                        throw new NotSupportedException();
                    }
            }
        }

        /// <summary>
        /// Takes an already built pair, imports it and writes an audit entry on success, like the
        /// public single-file Import does after resolving a path.
        /// </summary>
        private ImportResult Import( DataContext context, ImageFilePair image )
        {
            var import = new ImageImport(context);
            var result = import.Import(image);
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }
    }
}
