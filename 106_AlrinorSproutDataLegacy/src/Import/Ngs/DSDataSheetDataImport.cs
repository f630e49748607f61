namespace Alrinor.Sprout.Data.Legacy.Import.Ngs
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;


    /// <summary>
    ///     This class is able to import NGS Digital Survey Data Sheet (DSDataSheet) files.
    /// </summary>
    [SproutDataImport("NGSDigitalSurveyDataSheet", 1)]
    internal sealed class DSDataSheetDataImport : IDataImport
    {
        #region Public Properties

        /// <summary>
        ///     Gets an array of dependent file extensions.
        /// </summary>
        /// <value>An array of file extensions, that are required for the import of this file.</value>
        public string[] DependentFileExtensions
        {
            get { return null; }
        }

        /// <summary>
        ///     Gets the display name of this import (for example in the UI).
        ///     <para>It is expected, that the name matches <see cref="SupportedFileTypes" />.</para>
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return Properties.Resources.DataFormat_NGS_DigitalSurveyDataSheet; }
        }

        /// <summary>
        ///     Gets the name of the provider.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return "NGSDigitalSurveyDataSheet"; }
        }

        /// <summary>
        ///     Gets an order index, used to determine the order of ImportProviders in the UI.
        /// </summary>
        /// <value>The  order index.</value>
        public int OrderIndex
        {
            get { return 130; }
        }

        /// <summary>
        ///     Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new[]
                    {
                        new SupportedFileType(
                            Properties.Resources.SupportedFileTypeNGS_DigitalSurveyDataSheet_Name,
                            true,
                            "*.dsdt")
                    };
            }
        }

        /// <summary>
        ///     Gets a value indicating  whether this import supports a multithreading import.
        /// </summary>
        /// <value><c>true</c> if supporting multithreading; otherwise,<c>false</c>.</value>
        public bool SupportsMultithreading
        {
            get { return false; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Checks, if this data import can import the specified file
        /// </summary>
        /// <param name="fullPath">The full path of the file.</param>
        /// <exception cref="System.ArgumentNullException"><i>fullPath</i> is <c>null</c> or empty</exception>
        /// <returns>Returns a <see cref="CheckFileResult" /> telling whether the provider can import the file, or <c>null</c> if the file does not exist.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                throw new ArgumentNullException("fullPath");
            }

            if (!File.Exists(fullPath))
            {
                return null;
            }

            bool dsDataSheetFile = false;

            // Try to open file and look for the signature
            const string DsdtFileSignature = "[data collection file format file info]";
            using (var reader = new StreamReader(fullPath))
            {
                // Check the first 100 lines for signature
                for (int count = 0; !reader.EndOfStream && count < 100 && !dsDataSheetFile; count++)
                {
                    string line = reader.ReadLine();
                    // The signature must start the line and is matched without regard to case;
                    // text before it on the same line means no match.
                    dsDataSheetFile = line != null
                        && line.StartsWith(DsdtFileSignature, StringComparison.InvariantCultureIgnoreCase);
                }
            }

            // Not importable, if not DsdtFile
            if (!dsDataSheetFile)
            {
                // An existing file without the signature gets a negative result with no file
                // details, unlike a missing file, which gets null.
                return new CheckFileResult(this, Properties.Resources.DataFormat_NGS_DigitalSurveyDataSheet, false);
            }

            var fileInfo = new FileInfo(fullPath);
            var details = new Dictionary<string, string>
                {
                    { "FileName", Path.GetFileName(fullPath) },
                    { "FileSize", FileSizeConverter.ToDisplayString(fileInfo.Length) },
                    { FileDetailKeys.LastModified, DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime) }
                };

            return new CheckFileResult(this, Properties.Resources.DataFormat_NGS_DigitalSurveyDataSheet) { FileDetails = details };
        }

        /// <summary>
        ///     Imports the specified NGS file into the sprout file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        /// <returns>Returns the created <see cref="ImportResult" />.</returns>
        public ImportResult Import(string fileName, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The data source is filled in before the try block so that a result that fails early
            // still names its file; a successful import replaces this whole object.
            ImportResult result = new ImportResult
                {
                    DataSource = new DataSource
                        {
                            Name = Path.GetFileName(fileName),
                            OriginalFilename = fileName,
                            DataFormat = "NGSDigitalSurveyDataSheet"
                        }
                };

            try
            {
                // If the constructor or Import throws, result keeps the data source set above and
                // the exception is attached to it.
                result = new DSDataSheetFileImport(fileName).Import(context);
            }
            catch (Exception e)
            {
                result.Exception = e;
            }
            finally
            {
                // The gatherer is cleared on every path, including failure.
                context.Catalog.Gatherer = null;
            }

            // entry in audit log file
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        #endregion
    }
}
