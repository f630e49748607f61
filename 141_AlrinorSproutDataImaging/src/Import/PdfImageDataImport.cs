using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Base;
using Alrinor.Sprout.Data.Imaging.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Imaging.Import
{
    /// <summary>
    /// Data importer for converting PDF images into import data.
    /// </summary>
    [SproutDataImport(ImporterName, ImporterVersion)]
    internal sealed class PdfImageDataImport : IDataImport, IDataConnector, IBatchDataImport, IImageImport
    {
        private const string ImporterName = "PdfImageDataImport";
        private const int ImporterVersion = 1;

        /// <summary>
        /// Initializes a new Importer
        /// </summary>
        public PdfImageDataImport()
        {
            // Only .pdf files are offered. Each is rasterised to TIFF and passed to ImageImport.
            SupportedFileTypes = new[] { new SupportedFileType(Resources.ImporterName_PdfImages, false, ".pdf") };
            DependentFileExtensions = new[] { "pdf" };
        }

        /// <summary>
        /// Gets the names of file extensions that this importer also can process,
        /// e.g. "v4rx.zip".
        /// </summary>
        public string[] DependentFileExtensions { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display naming.
        /// </value>
        public string DisplayName
        {
            get { return Resources.ImporterName_PdfImages; }
        }

        /// <summary>
        /// Gets the name of this importer.
        /// </summary>
        /// <value>The name of this importer.</value>
        public string Name
        {
            get { return ImporterName; }
        }

        /// <summary>
        /// Gets the preferred order indicator where one is used to find the default
        /// importer for a file type.
        /// </summary>
        public int OrderIndex
        {
            // Used to rank this importer against others for the same file type when choosing a
            // default.
            get { return 61; }
        }

        /// <summary>
        /// Gets a description of the file types supported by this importer.
        /// </summary>
        public SupportedFileType[] SupportedFileTypes { get; }

        /// <summary>
        /// Gets whether this importer supports multithreading (i.e. 
        /// the Import( ) method can be called from mutliple threads at once).
        /// </summary>
        /// <value>true if the importer supports multithreading; otherwise, false.</value>
        public bool SupportsMultithreading
        {
            // Each import uses its own random temp folder, but the rasteriser is not declared as
            // thread-safe.
            get { return false; }
        }

        /// <summary>
        /// Checks whether the specified file can be imported.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <returns>A <see cref="CheckFileResult"/> instance containing information about the file.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
            {
                return new CheckFileResult(this, string.Format(Resources.Import_FileType_ImageTemplate, Resources.FileType_PDF), false);
            }

            FileInfo fileInfo = new FileInfo(fullPath);

            CheckFileResult checkFileResult = new CheckFileResult(this, string.Format(Resources.Import_FileType_ImageTemplate, Resources.FileType_PDF))
            {
                DisplayName = Path.GetFileNameWithoutExtension(fullPath),
                AllFileSize = fileInfo.Length,
                FileDetails =
                {
                    ["FileDetailKey_FileName"] = fileInfo.Name,
                    ["FileDetailKey_Size"] = FileSizeConverter.ToDisplayString(fileInfo.Length),
                    ["FileDetailKey_LastModified"] = fileInfo.LastAccessTime.ToString(CultureInfo.CurrentCulture)
                }
            };

            return checkFileResult;
        }

        /// <summary>
        /// Imports the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        public ImportResult Import(string fileName, DataContext context)
        {
            var importResult = Import(context, fileName);
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Imports all the files identified in the <paramref name="fileNames"/> collection, which must
        /// have been identified earlier by the <see cref="M:CheckFile"/> method.
        /// Subclasses should override this method if they can do multi-file imports. If they can't they
        /// need override the <see cref="  M:Import"/> method.
        /// </summary>
        /// <param name="fileNames">The full path names of the files to import.</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// A collection of import results.
        /// </returns>
        public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
        {
            var importResults = new List<ImportResult>();

            foreach (var fileName in fileNames)
            {
                importResults.Add(Import(context, fileName));
            }

            if (importResults.Any(r => r.HasDataImported))
            {
                var aggregatedImportResults = new ImportResult
                {
                    AggregatedImportResults = importResults
                };

                // A single result is logged as itself, not wrapped in an aggregate.
                if (importResults.Count <= 1) aggregatedImportResults = importResults[0];
                ImportResult.CreateAuditLogEntry(context.Catalog, aggregatedImportResults);
            }

            return importResults;
        }
        ImportResult IImageImport.ImportImage(string fileName, DataContext dataContext)
        {
            return Import(fileName, dataContext);
        }
        IEnumerable<ImportResult> IImageImport.ImportImages(IEnumerable<string> fileNames, DataContext dataContext)
        {
            return Import(fileNames, dataContext);
        }

        /// <summary>
        /// Imports the specified file.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="fileName">Name of the file.</param>
        private ImportResult Import(DataContext context, string fileName)
        {
            // The data source names the PDF, not the temporary TIFF, so catalog entries point back
            // to the original file.
            DataSource dataSource = new DataSource { DataFormat = "PDF", Name = Path.GetFileName(fileName), OriginalFilename = fileName };

            ImportResult result = new ImportResult { DataSource = dataSource };

            if (string.IsNullOrEmpty(fileName))
            {
                return result;
            }

            // A random name keeps concurrent or repeated imports apart. If the folder already
            // exists, an unimported result is returned rather than reusing it.
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            if (Directory.Exists(tempDirectory))
            {
                return result;
            }

            Directory.CreateDirectory(tempDirectory);

            string outputPath = Path.GetFileName(fileName);
            outputPath = Path.Combine(tempDirectory, Path.ChangeExtension(outputPath, "tiff"));
            if (Tiff.ConvertPdfToTiff(fileName, outputPath))
            {
                if (File.Exists(outputPath))
                {
                    ImageImport imageImport = new ImageImport(context);
                    // The "tfw" companion normally does not exist for a converted PDF. The image
                    // is then imported without a world file and is not georeferenced.
                    result = imageImport.Import(new ImageFilePair(new FileInfo(outputPath), new FileInfo(Path.ChangeExtension(outputPath, "tfw"))), dataSource);
                }
            }

            // The converted TIFF and folder are removed after import. If conversion throws, this
            // line is skipped and the folder remains.
            Directory.Delete(tempDirectory, true);

            return result;
        }
    }
}
