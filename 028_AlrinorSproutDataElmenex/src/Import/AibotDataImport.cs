namespace Alrinor.Sprout.Data.Elmenex.Import
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;

    using Base;
    using Geomatics.Math;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;

    using NLog;

    /// <summary>
    /// The Elmenex import.
    /// </summary>
    [SproutDataImport(NameInternal, ImporterVersion)]
    internal sealed class AibotDataImport : IDataImport
    {
        #region Constants

        /// <summary>
        /// The importer version.
        /// </summary>
        private const int ImporterVersion = 1;

        /// <summary>
        /// The short name of this data format.
        /// </summary>
        private const string NameInternal = "Aibot";

        #endregion

        #region Static ReadOnly Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the file extensions names which are needed by the data import for reading purpose.
        /// </summary>
        /// <value>
        /// A array of dependent file extensions names.
        /// </value>
        public string[] DependentFileExtensions => null;

        /// <summary>
        /// Gets the human readable display name for this data format.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName
        {
            get { return Properties.Resources.Aibot_DataFormat; }
        }

        /// <summary>
        ///  Gets the unique name of this importer.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return NameInternal; }
        }

        /// <summary>
        /// Gets the order index.
        /// </summary>
        /// <value>
        /// The order index.
        /// </value>
        public int OrderIndex
        {
            // Position of this importer among the registered imports.
            get { return 45; }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>
        /// The supported file types.
        /// </value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new[] { new SupportedFileType(Properties.Resources.Aibot_SupportedFileType_Name_UAV, ".uav") };
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance supports multi threading import.
        /// </summary>
        /// <value>
        /// True if this instance supports multi threading import, otherwise false.
        /// </value>
        public bool SupportsMultithreading
        {
            // Imports of this format must run one at a time.
            get { return false; }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Checks if the file is supported with this format and gives a warning
        /// about potential import problems.
        /// </summary>
        /// <param name="fullPath">The full path to the file.</param>
        /// <returns>
        /// Additional details.
        /// </returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            var details = GetDetails(fullPath);

            if (details == null)
            {
                // This branch never runs in practice, because GetDetails always returns a
                // dictionary.
                return new CheckFileResult(this, Properties.Resources.Aibot_GetDetails_UnknownVersion, false);
            }

            return new CheckFileResult(this, Properties.Resources.Aibot_DataFormat)
                       {
                           FileDetails = details
                       };
        }

        /// <summary>
        /// Imports the given file using the specified context.
        /// </summary>
        /// <param name="fileName">Full name of the file.</param>
        /// <param name="context">The data context.</param>
        /// <returns>The import result.</returns>
        /// <exception cref="System.ArgumentNullException">Context is null.</exception>
        public ImportResult Import(string fileName, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            ImportResult result = null;

            // If the file is null (empty name or no directory part), nothing is imported and an
            // empty result with a fallback data source is returned.
            try
            {
                var stopwatch = Stopwatch.StartNew();

                // The returned file owns the generation context through its sessions, so it stays
                // open only for the duration of the import below.
                using (var file = ElmenexFile.GenerateAndOpen(fileName, context.Options as IAibotImportOptions))
                {
                    stopwatch.Stop();
                    Logger.Info("Loaded {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

                    if (file != null)
                    {
                        stopwatch.Restart();
                        result = file.Import(context);
                        stopwatch.Stop();
                        Logger.Info(CultureInfo.InvariantCulture, "Imported in {0} ms", stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception ex)
            {
                if (result == null)
                {
                    result = new ImportResult();
                }

                result.Exception = ex;
            }
            finally
            {
                // The gatherer is cleared whether the import succeeded, failed or never ran, so a
                // later import on the same catalog does not inherit it.
                context.Catalog.Gatherer = null;

                if (result == null)
                {
                    result = new ImportResult();
                }

                // Failures and empty imports still get a data source named after the file, so
                // every result can be attributed to its source file.
                if (result.DataSource == null)
                {
                    result.DataSource = new Alrinor.Sprout.Dom.DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = NameInternal
                    };
                }
            }

            // The audit entry is written outside the try block, so an exception while writing it
            // propagates to the caller instead of being stored on the result.
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets all file details.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>
        /// The details.
        /// </returns>
        private static Dictionary<string, string> GetDetails(string fileName)
        {
            // The name entry is always present; size and modification time are added only when the
            // path has a directory part, so a bare file name is never looked up relative to the
            // working directory.
            var details = new Dictionary<string, string>
            {
                {
                    "FileDetailKey_FileName",
                    Path.GetFileName(fileName)
                }
            };
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(fileName)))
            {
                var fileInfo = new FileInfo(fileName);
                details.Add("FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length));
                details.Add("FileDetailKey_LastModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
            }

            return details;
        }

        #endregion
    }
}
