namespace Alrinor.Sprout.Data.Legacy.Base
{
    using Dom;
    using Dom.Data;
    using Math.Units;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Tools.Converter.Gsi;
    using Utility;

    /// <summary>
    /// The Alrinor gsi file.
    /// </summary>
    internal sealed class AlrinorGsiFile : ILegacyFile, IDisposable
    {
        internal const int ImporterVersion = 1;
        internal const string LevelGsiFileExtension = ".gsi";
        internal const string LogFileExtension = ".log";
        internal const string NameInternal = "GSI";
        internal static readonly VersionInfo Version16 = new VersionInfo { Major = 16 };
        internal static readonly VersionInfo Version8 = new VersionInfo { Major = 8 };

        /// <summary>
        /// Version wasn't detected.
        /// </summary>
        internal static readonly VersionInfo VersionUnknown = default(VersionInfo);

        #region Private Fields
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Filename of .gsi file.
        /// </summary>
        private readonly string alrinorGsiFileName;

        /// <summary>
        /// Name of the folder the converter writes to.
        /// </summary>
        private string converterDirectoryName;

        /// <summary>
        /// The data source.
        /// </summary>
        private IDataSource dataSource;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorGsiFile"/> class.
        /// </summary>
        /// <param name="fileName">Filename of .gsi file.</param>
        private AlrinorGsiFile(string fileName)
        {
            alrinorGsiFileName = fileName;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        public IDataSource DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Opens legacy file.
        /// </summary>
        /// <param name="fileName">
        /// Filename of the gsi file.
        /// </param>
        /// <returns>
        /// The <see cref="ILegacyFile"/>.
        /// </returns>
        public static ILegacyFile Open(string fileName)
        {
            // Both null and empty names raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // Existence is checked only here. The file is opened again later, by the detection
            // methods and the converter.
            if (!File.Exists(fileName))
            {
                throw new System.ArgumentException("File does not exist!", "fileName");
            }

            return new AlrinorGsiFile(fileName);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exports data into the legacy file format (not supported for the gsi file).
        /// </summary>
        /// <param name="dataContext">
        /// The data context.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// Legacy format does not support exporting.
        /// </exception>
        /// <returns>
        /// The <see cref="ExportResult"/>.
        /// </returns>
        public ExportResult Export(DataContext dataContext)
        {
            // Export always throws, for any data context.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Exports transformation sets (not supported for the gsi file).
        /// </summary>
        /// <param name="transformationSets">
        /// The transformation sets.
        /// </param>
        /// <param name="dataContext">
        /// The data context
        /// </param>
        ///<exception cref="NotSupportedException">
        /// Legacy format does not support exporting.
        /// </exception>
        /// <returns>
        /// The <see cref="ExportResult"/>.
        /// </returns>
        public ExportResult ExportTransformationSets(IList<Dom.CoordinateSystems.TransformationSet> transformationSets, DataContext dataContext)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A GSI file carries no transformation sets.
        /// </summary>
        public ImportResult ImportTransformationSet(IList<Dom.CoordinateSystems.ITransformationSet> transformationSets, DataContext dataContext)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Imports gsi data.
        /// </summary>
        /// <param name="dataContext">
        /// The data context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The <see cref="ImportResult"/>.
        /// </returns>
        public ImportResult Import(DataContext dataContext, IDataSource dataSource = null)
        {
            if (dataContext == null)
            {
                return null;
            }

            // A data source passed in by the caller is used as is, and no version detection runs
            // for it.
            IDataSource newDataSource = dataSource;
            if (dataSource == null)
            {
                DataSource newDataSource2 = new DataSource();
                newDataSource2.Name = Path.GetFileNameWithoutExtension(alrinorGsiFileName);
                newDataSource2.OriginalFilename = alrinorGsiFileName;
                newDataSource2.DataFormat = "GSI";
                // This reads the file once more, apart from the level check and the conversion
                // itself.
                newDataSource2.Version = GetVersion(alrinorGsiFileName);
                newDataSource = newDataSource2;
            }

            DataSource = newDataSource;

            // The data source is set on the result before conversion, so even failed imports
            // report which source they concern.
            var result = new ImportResult();
            result.DataSource = DataSource;

            // Temporary folder for the gsi-converter
            var baseName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
            converterDirectoryName = Path.Combine(Path.GetTempPath(), baseName);

            if (Directory.Exists(converterDirectoryName))
            {
                // Folder already exists, use a new numbered sub folder
                var existingDirectoriesSet = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                var existingDirectories = Directory.GetDirectories(converterDirectoryName);
                for (var directoryIndex = 0; directoryIndex < existingDirectories.Length; directoryIndex++)
                {
                    existingDirectoriesSet.Add(new DirectoryInfo(existingDirectories[directoryIndex]).Name);
                }

                // If the folder already exists, a numbered name is chosen that differs from every
                // existing subfolder name, ignoring case. The work then goes into that subfolder,
                // so existing files are not overwritten.
                var newDirectoryName = NumberedNameBuilder.GetSequentialNameWithSuffix(baseName, existingDirectoriesSet);
                converterDirectoryName = Path.Combine(converterDirectoryName, newDirectoryName);
            }

            if (!Directory.Exists(converterDirectoryName))
            {
                Directory.CreateDirectory(converterDirectoryName);
            }

            // The file type is detected before conversion because it selects GsiFileType.Level or
            // Tps for the converter.
            var isGsiFile = IsGsiLevelFile(alrinorGsiFileName);

            // output files of the converter
            var dataGsiFilename = Path.Combine(converterDirectoryName, baseName + LevelGsiFileExtension);

            var dataGslFilename = Path.Combine(converterDirectoryName, baseName + LogFileExtension);

            // dataContext is never null here because of the early return above, so the options
            // come from the context.
            var gsiImportOptions = dataContext == null ? null : dataContext.Options as IGsiImportOptions;
            // Meter is the default when the options are missing, are not IGsiImportOptions, or
            // leave the unit Undefined.
            LinearUnit unit = gsiImportOptions == null || gsiImportOptions.LinearUnit == LinearUnit.Undefined ? LinearUnit.Meter : gsiImportOptions.LinearUnit;

            try
            {
                // When conversion fails, the result carries the data source with no exception set,
                // and the log file is not written to the logger.
                if (!Tools.Converter.Gsi.Conversion.ConvertToXml(alrinorGsiFileName, dataGsiFilename, dataGslFilename, isGsiFile ? GsiFileType.Level : GsiFileType.Tps, unit))
                {
                    return result;
                }

                // The converter writes XML into a file with the ".gsi" extension, so it is opened
                // as an XML file despite its name.
                if (File.Exists(dataGsiFilename))
                {
                    // Import gsi here which is in XML format
                    using (AlrinorXmlFile xmlFile = AlrinorXmlFile.Open(dataGsiFilename))
                    {
                        // Passing DataSource links the imported records to the same source that
                        // this result reports.
                        ImportResult xmlResult = xmlFile.Import(dataContext, DataSource);
                        result.HasDataImported = xmlResult.HasDataImported;
                    }
                }

                if (File.Exists(dataGslFilename))
                {
                    Logger.Info(CultureInfo.InvariantCulture, "LogDetails", alrinorGsiFileName);
                    // The converter's report is logged as one message, with its lines joined by
                    // "\n".
                    Logger.Info(string.Join("\n", File.ReadAllLines(dataGslFilename)));
                }

                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are stored in the result instead of being rethrown. The converter
                // folder is left in place until Dispose.
                result.Exception = ex;
                return result;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get the version of provided gsi file.
        /// </summary>
        /// <param name="filename">The path and name of the gsi file.</param>
        /// <returns>The <see cref="VersionInfo"/> version info of the gsi file.</returns>
        internal static VersionInfo GetVersion(string filename)
        {
            var loadingLines = 50;
            StreamReader reader = null;
            try
            {
                reader = File.OpenText(filename);
                // The loop keeps running until the end of the file and for at least 50 iterations.
                // Past the end ReadLine returns null, which the null check below skips, so short
                // files still finish with VersionUnknown.
                while (loadingLines > 0 || !reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (line != null)
                    {
                        // On an empty line FirstOrDefault gives '\0', which is not a digit, so the
                        // line goes to the separator check and fails it there.
                        var firstCharacter = line.FirstOrDefault();
                        if (char.IsDigit(firstCharacter))
                        {
                            // A digit-led line of exactly 16 characters is taken as GSI8, and one
                            // of 24 as GSI16. The first matching line decides, so the order of
                            // these checks matters.
                            if (line.Length == 16)
                            {
                                return Version8;
                            }

                            if (line.Length == 24)
                            {
                                return Version16;
                            }

                            // Level lines are longer: 48 characters means GSI8 and 65 means GSI16.
                            // Any other length lets the scan go on to the next line.
                            if (ContainsLevelMeasurement(line))
                            {
                                if (line.Length == 48)
                                {
                                    return Version8;
                                }

                                if (line.Length == 65)
                                {
                                    return Version16;
                                }
                            }
                        }
                        else
                        {
                            // detect gsi16 record separator
                            const char gsi16RecordSeparator = '*';
                            // A line starting with '*' and longer than 24 characters is taken as
                            // GSI16, whatever its exact length.
                            if (gsi16RecordSeparator.Equals(firstCharacter) && line.Length > 24)
                            {
                                return Version16;
                            }
                        }
                    }

                    loadingLines--;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            return VersionUnknown;
        }

        /// <summary>
        /// Check if provided file is a measurement of level.
        /// </summary>
        /// <param name="filename">The gsi file.</param>
        /// <returns><c>true</c> in case file contains a level measurement otherwise <c>false</c>.</returns>
        internal static bool IsGsiLevelFile(string filename)
        {
            // detect if GSI file has level measurements
            const int initialLinesToRead = 50;
            var loadingLines = initialLinesToRead;

            StreamReader reader = null;
            try
            {
                reader = File.OpenText(filename);
                // The loop has the same bounds as in GetVersion. The first line with a level
                // measurement returns true, and if none is found the result is false.
                while (loadingLines > 0 || !reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    if (line != null && ContainsLevelMeasurement(line))
                    {
                        return true;
                    }

                    loadingLines--;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing flag.
        /// </param>
        internal void Dispose(bool disposing)
        {
            // Cleanup only touches managed state and the file system, so a call with false does
            // nothing.
            if (!disposing)
            {
                return;
            }

            // Before Import runs, there is no folder to remove.
            if (string.IsNullOrEmpty(converterDirectoryName))
            {
                return;
            }

            if (!Directory.Exists(converterDirectoryName))
            {
                return;
            }

            // The folder and all converter outputs are deleted recursively. Dispose must run after
            // Import, or the temporary folder stays on disk.
            Directory.Delete(converterDirectoryName, true);
        }

        /// <summary>
        /// Checks if gsi line contains a level measurement entity or verticle line entity.
        /// </summary>
        /// <param name="value">The line.</param>
        /// <returns>
        /// <c>true</c> if level measurements are included, otherwise <c>false</c>.
        /// </returns>
        private static bool ContainsLevelMeasurement(object value)
        {
            // The cast throws InvalidCastException for a non-string value. A null value passes
            // through the cast and returns false below.
            var line = (string)value;
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            // The split is on single spaces, so runs of spaces leave empty items, and StartsWith
            // on an empty item is false.
            var items = line.Split(new[] { ' ' });

            // With more than two items, the line is read as separate words. The first word,
            // without its leading '*', must start with "43", and any later word with one of the
            // listed prefixes marks a level line.
            if (items.Length > 2)
            {
                if (!items[0].TrimStart(new[] { '*' }).StartsWith("43"))
                {
                    return false;
                }

                for (var i = 1; i < items.Length; i++)
                {
                    if (items[i].StartsWith("<?"))
                    {
                        return true;
                    }

                    if (items[i].StartsWith("??"))
                    {
                        return true;
                    }

                    if (items[i].StartsWith("<*"))
                    {
                        return true;
                    }

                    if (items[i].StartsWith("43?"))
                    {
                        return true;
                    }

                    if (items[i].StartsWith(">?"))
                    {
                        return true;
                    }

                    if (items[i].StartsWith("<>"))
                    {
                        return true;
                    }

                    if (items[i].StartsWith("?*"))
                    {
                        return true;
                    }
                }

                return false;
            }

            // With two items or fewer, only the first item is tested. '*' is trimmed from both
            // ends before checking the "P" prefix and the '?' endings.
            var level = items[0].Trim(new[] { '*' });

            if (!level.StartsWith("P"))
            {
                return false;
            }

            if (!level.Contains('?'))
            {
                return false;
            }

            if (level.EndsWith(">?"))
            {
                return true;
            }

            if (level.EndsWith("??"))
            {
                return true;
            }

            if (level.EndsWith("*?"))
            {
                return true;
            }

            if (level.EndsWith("*?"))
            {
                return true;
            }

            return level.EndsWith("?P");
        }
        #endregion
    }
}
