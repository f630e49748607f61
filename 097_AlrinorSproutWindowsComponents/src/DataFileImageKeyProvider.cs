namespace Alrinor.Sprout.Windows.Components
{
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Dom;
    using DataFormat = Alrinor.Sprout.Dom.DataSourceMetadata.DataFormat;

    /// <summary>
    ///     Class to extract image keys from files and exports.
    /// </summary>
    public sealed class DataFileImageKeyProvider
    {
        /// <summary>
        ///     Data format whose files are looked up by their name prefix.
        /// </summary>
        private const string SplitFileDataFormat = "SplitFile";

        /// <summary>
        ///     Location of temporary exported file
        /// </summary>
        private static readonly Regex TemporaryExportLocationPattern;

        /// <summary>
        ///     Singleton instance.
        /// </summary>
        private static readonly System.Lazy<DataFileImageKeyProvider> InstanceField;

        /// <summary>
        ///     Initializes static members of the <see cref="DataFileImageKeyProvider" /> class.
        /// </summary>
        static DataFileImageKeyProvider()
        {
            // Removes each "Export_<name>\" segment, so a file under a temporary export folder is
            // also looked for in the folder above it.
            TemporaryExportLocationPattern = new Regex(@"(Export_)[^\\\s]+(\\)", RegexOptions.Compiled);
            InstanceField = new System.Lazy<DataFileImageKeyProvider>(() => new DataFileImageKeyProvider());
        }

        /// <summary>
        ///     Prevents a default instance of the <see cref="DataFileImageKeyProvider" /> class from being created (singleton pattern).
        /// </summary>
        private DataFileImageKeyProvider()
        {
        }

        /// <summary>
        ///     Gets the singleton accessor.
        /// </summary>
        public static DataFileImageKeyProvider Instance => InstanceField.Value;

        /// <summary>
        ///     Gets the image key for the given export result.
        /// </summary>
        /// <param name="exportResult">Export result.</param>
        /// <returns>Image key</returns>
        public string GetImageKey(ExportResult exportResult)
        {
            if (exportResult == null)
            {
                return DataFormat.Unknown;
            }

            // The top-level result wins when its file is found, and the aggregated results are
            // only consulted when it resolves to Unknown.
            string imageKey = this.GetImageKey(exportResult.DataFormat, exportResult.Path, exportResult.FileName);

            if (exportResult.AggregatedExportResults == null)
            {
                return imageKey;
            }

            if (!string.Equals(imageKey, DataFormat.Unknown))
            {
                return imageKey;
            }

            // The first aggregated result whose file still exists decides the key, and if none
            // exists the result is Unknown.
            foreach (var eachExportResult in exportResult.AggregatedExportResults)
            {
                imageKey = this.GetImageKey(eachExportResult.DataFormat, eachExportResult.Path, eachExportResult.FileName);

                if (!string.Equals(imageKey, DataFormat.Unknown))
                {
                    return imageKey;
                }
            }

            return DataFormat.Unknown;
        }

        /// <summary>
        ///     Gets the image key for the given file path.
        /// </summary>
        /// <param name="dataFormat">Data Format.</param>
        /// <param name="path">File path.</param>
        /// <param name="filename">Filename.</param>
        /// <returns>Image key</returns>
        public string GetImageKey(string dataFormat, string path, string filename)
        {
            var imageKey = EntityRepresentationProvider.GetImageKeyForDataFormat(dataFormat);

            // Without a path there is nothing to check on disk, so the format's key is returned as
            // is.
            if (string.IsNullOrEmpty(path))
            {
                return imageKey;
            }

            string filePath = Path.Combine(path, filename);

            if (File.Exists(filePath))
            {
                return imageKey;
            }

            // A directory at the combined path counts as present too, for formats exported as a
            // folder.
            if (Directory.Exists(filePath))
            {
                return imageKey;
            }

            // Import locations keep their format key even when nothing is found on disk below,
            // which the final return relies on.
            bool isImportLocation = path.IndexOf(
                Path.Combine(Product.CompanyName, "Import", "0"),
                System.StringComparison.OrdinalIgnoreCase) >= 0;

            path = TemporaryExportLocationPattern.Replace(path, string.Empty);

            // A missing parent folder means the export is gone, except for import locations, which
            // fall through.
            if (!Directory.Exists(path) && !isImportLocation)
            {
                return DataFormat.Unknown;
            }

            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path = path + Path.DirectorySeparatorChar;
            }

            if (string.Equals(SplitFileDataFormat, dataFormat))
            {
                // Split files are matched by a prefix of at most 32 characters of the file name,
                // so parts with suffixes after that prefix are found. A 40-character name searches
                // for its first 32 characters followed by "*".
                const int MaxLength = 32;
                if (Directory.Exists(path) && Directory.EnumerateFiles(
                    path,
                    filename.Substring(0, System.Math.Min(MaxLength, filename.Length)) + "*").Any())
                {
                    return imageKey;
                }

                return DataFormat.Unknown;
            }

            // The file is checked again at the path with the temporary export segment removed.
            if (File.Exists(Path.Combine(path, filename)))
            {
                return imageKey;
            }

            return isImportLocation ? imageKey : DataFormat.Unknown;
        }
    }
}
