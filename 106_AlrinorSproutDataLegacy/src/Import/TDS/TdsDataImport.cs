/*
 * Declares the TDS importer, which lists the two accepted file patterns, builds name, size and
 * time details for a chosen file, and loads a file into a DataContext. Import opens the file
 * through TdsFile, hands parsing to that file's own Import, logs timings for the open and read
 * steps, and turns any exception into the returned ImportResult rather than rethrowing it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Collections.Generic;

#region Usings

using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;
using NLog;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
    /// <summary>
    /// Imports TDS files.
    /// </summary>
    [SproutDataImport("TDS", 1)]
    sealed class TdsDataImport : IDataImport, IDataConnector
    {
        /// <summary>
        /// Logger of this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions
        {
            // Null rather than an empty array, so no companion files are declared.
            get { return null; }
        }

        public string DisplayName
        {
            get { return Properties.Resources.DataFormat_Tds; }
        }

        public string Name { get { return "TDS" ; } }

        public int OrderIndex { get { return 21 ; } }

        public SupportedFileType[] SupportedFileTypes
        {
            get { return new[] { new SupportedFileType(Properties.Resources.SupportedFileTypeTds_RAW_Name, "*.Raw"), new SupportedFileType(Properties.Resources.SupportedFileTypeTds_RW5_Name, "*.rw5") }; }
        }

        public bool SupportsMultithreading
        {
            // Declares that this importer must not be run concurrently.
            get { return false; }
        }

        public CheckFileResult CheckFile(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath)) throw new ArgumentNullException("fullPath");

            // A path that does not exist yields null instead of an exception.
            if(string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
                return null;
            
            FileInfo fileInfo = new FileInfo(fullPath);

            var displayProperties = new Dictionary<string, string>
            {
                {
                    Properties.Resources.CheckFileFilenameString,
                    Path.GetFileName(fullPath)
                },
                { Properties.Resources.Size, FileSizeConverter.ToDisplayString(fileInfo.Length) },
                {
                    Properties.Resources.CreationDateString , DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)
                }
            };

            // The dictionary above becomes the FileDetails shown for the checked file.
            return new CheckFileResult(this, Properties.Resources.DataFormat_Tds) { FileDetails = displayProperties };

        }

        public ImportResult Import(string fileName, DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            var result = new ImportResult();

            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                using (ILegacyFile tdsFile = TdsFile.Open(fileName))
                {

                    // The first stopwatch span covers only opening the file.
                    sw.Stop();
                    Logger.Info("Start import {0}...", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
                    sw.Restart();                    
                    
                    // The result returned by the file replaces the placeholder created before the
                    // try block.
                    result = tdsFile.Import(context, null);

                    sw.Stop();
                    Logger.Info(CultureInfo.InvariantCulture, "Reading 3tds file took {0}ms", sw.ElapsedMilliseconds);
                }
            }
            catch(Exception ex)
            {
                // Exceptions are stored on the result, so callers must check result.Exception to
                // detect failure.
                result.Exception = ex;
                // If opening or reading fails, result is still the empty placeholder, so a minimal
                // DataSource is added naming the file, its full path and the format "TDS".
                if (result.DataSource == null)
                {
                    result.DataSource = new DataSource()
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = "TDS",
                    };

                }
            }
            finally
            {
                // Runs on both success and failure, so the catalog never keeps the gatherer set
                // during the import.
                context.Catalog.Gatherer = null;
            }

            // An audit log entry is written only when data was actually imported.
            if (result.HasDataImported)
                ImportResult.CreateAuditLogEntry(context.Catalog, result);

            return result;
        }

    }
}
