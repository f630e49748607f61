/*
 * Imports SP3 files into the data context by handing each file to Sp3File.Open, letting the opened
 * object parse and import, and disposing it afterwards. CheckFile reads only the file name and
 * size from the file system and never looks at the contents. All three import paths follow the
 * same pattern: time the open and import steps separately for the log, catch any failure into the
 * ImportResult with a fallback DataSource named after the file, and always dispose the opened
 * file. They differ in auditing: the batch path always writes one entry, the single-file path
 * writes one only when data was imported, and the ephemeris path writes none.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Sp3
{
    /// <summary>
    /// This data import will import SP3 files.
    /// </summary>
    /// <remarks>
    /// Methods that are invoked on this DataImport instance will be invoked on an
    /// import thread.
    /// </remarks>
    /// <seealso cref="IDataImport" />
    [SproutDataImport(name, version)]
    internal sealed class Sp3DataImport : IDataImport, IBatchDataImport, IGNSSPreciseEphemerisImport
    {
        // ------------- Private Static Fields ----------------- //

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Used as the attribute name, the Name property, the CheckFileResult name and the
        /// DataFormat of fallback DataSources, so these always match.
        /// </summary>
        private const string name = "SP3";
        private const int version = 1;
        private ResourceManager resourceManager;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// Constructing SP3DataImport
        /// </remarks>
        public Sp3DataImport()
        {
            // DisplayName and SupportedFileTypes look up their strings under this base name in the
            // class's own assembly; ResourceManager.GetString returns null for a key it cannot
            // find.
            this.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", GetType().Assembly);
        }

        /// <summary>
        /// Gets the dependent file extensions.
        /// </summary>
        public string[] DependentFileExtensions => new string[1] { "*" };

        /// <summary>
        /// Gets the display name for this data import.
        /// </summary>
        /// <value>
        /// Gets the display name for this data import.
        /// </value>
        public string DisplayName => this.resourceManager.GetString("SupportedFileType_SP3_DisplayName");

        /// <summary>
        /// Gets the unique name of this import which is also configured in the associated
        /// metadata export of the type DataImport which includes a Name, OrderIndex
        /// and Version property.
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Gets the SupportedFileTypes.
        /// </summary>
        /// <value>
        /// Gets the file types supported by this data import.
        /// </value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new single-entry array is built on every call, so callers can't alter a shared
                // instance; only the ".sp3" extension is declared.
                return new SupportedFileType[1]
                {
                    new SupportedFileType(this.resourceManager.GetString("SupportedFileType_SP3"), ".sp3")
                };
            }
        }

        /// <summary>
        /// TRUE if the data import supports parallel invocations from multiple threads.
        /// </summary>
        /// <value>
        /// <c>True</c> if import supports multithreading; otherwise, <c>False</c>.
        /// </value>
        public bool SupportsMultithreading
        {
            get
            {
                // Reports false, so this instance must not be invoked from several threads at
                // once.
                return false;
            }
        }

        /// <summary>
        /// The import order.
        /// </summary>
        /// <value>
        /// The order in which this data import instance is to be invoked in relation
        /// to other import instances. Note that data import instances are ordered ascending.
        /// </value>
        public int OrderIndex => 7;

        /// <summary>
        /// The version of this import which is also configured in the associated
        /// metadata export of the type DataImport which includes a Name, OrderIndex
        /// and Version property.
        /// </summary>
        public int Version => version;

        /// <summary>
        /// Determines if the file has the expected contents.
        /// </summary>
        /// <param name="fullPath">The full path to the file.</param>
        /// <returns>an instance of CheckFileResult that holds discovered information 
        /// or the supported import</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // No parsing happens here: the result carries only the name and the byte length. For
            // example, a 2048-byte "orbits.sp3" gives DisplayName "orbits.sp3", AllFileSize 2048
            // and a size string from FileSizeConverter. FileInfo.Length throws if the file does
            // not exist.
            CheckFileResult result = new CheckFileResult(this, name);
            var fileInfo = new FileInfo(fullPath);
            result.DisplayName = fileInfo.Name;
            result.AllFileSize = Convert.ToInt64(fileInfo.Length);
            result.FileDetails = new Dictionary<string, string>
            {
                { "FileDetailKey_FileName", fileInfo.Name },
                { "FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length) }
            };
            return result;
        }

        /// <summary>
        /// Imports the files with the provided file-names and data context.
        /// </summary>
        /// <param name="fileNames">The names of the files to be imported.</param>
        /// <param name="context">The data context in which the import is to occur.</param>
        public IEnumerable<ImportResult> Import(IEnumerable<string> fileNames, DataContext context)
        {
            // Holds one result per input file in input order, including files that failed.
            var importResults = new List<ImportResult>();

            foreach (var fileName in fileNames)
            {
                // Stays null until Open succeeds, so the finally block disposes only a file that
                // was actually opened.
                ISp3File sp3File = null;
                // Replaced by the parser's result on success; if Open or Import throws, the
                // exception is recorded on this fresh result instead.
                ImportResult importResult = new ImportResult();

                try
                {
                    Stopwatch sw = Stopwatch.StartNew();

                    sp3File = Sp3File.Open(fileName);

                    sw.Stop();

                    Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);

                    // Restart zeroes the elapsed time, so the second log line reports the import
                    // step alone.
                    sw.Restart();

                    importResult = sp3File.Import(context);

                    sw.Stop();

                    Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
                }
                catch (Exception exp)
                {
                    // The exception is stored, not rethrown, so one bad file does not stop the
                    // remaining files.
                    importResult.Exception = exp;

                    // The result is given a DataSource only when it has none. For
                    // "C:\data\orbits.sp3" this gives Name "orbits", OriginalFilename the full
                    // path and DataFormat "SP3".
                    if (importResult.DataSource == null)
                    {
                        importResult.DataSource = new DataSource()
                        {
                            Name = Path.GetFileNameWithoutExtension(fileName),
                            OriginalFilename = fileName,
                            DataFormat = Name
                        };
                    }
                }
                finally
                {
                    // Runs on both success and failure; it is skipped only when Open itself threw.
                    if (sp3File != null)
                    {
                        sp3File.Dispose();
                    }
                }

                importResults.Add(importResult);
            }

            // With no file names nothing is audited and an empty list is returned.
            if (importResults.Count > 0)
            {
                // Two or more results are wrapped in one aggregate whose AggregatedImportResults
                // is this same list. For example, three files give one audit entry covering all
                // three, while a single file is audited directly.
                if (importResults.Count > 1)
                {
                    var aggregatedImportResult = new ImportResult();

                    aggregatedImportResult.AggregatedImportResults = importResults;

                    // The batch path audits even when no file imported data, unlike the
                    // single-file Import.
                    ImportResult.CreateAuditLogEntry(context.Catalog, aggregatedImportResult);
                }
                else
                {
                    ImportResult.CreateAuditLogEntry(context.Catalog, importResults[0]);
                }
            }

            return importResults;
        }

        /// <summary>
        /// Imports the file with the provided file-name and data context.
        /// </summary>
        /// <param name="fileName">The name of the file to be imported.</param>
        /// <param name="context">The data context in which the import is to occur.</param>
        public ImportResult Import(string fileName, DataContext context)
        {
            // Same open–import–dispose sequence as the batch loop, applied to one file.
            ImportResult result = new ImportResult();
            ISp3File sp3File = null;

            try
            {
                Stopwatch sw = Stopwatch.StartNew();

                sp3File = Sp3File.Open(fileName);

                sw.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);

                sw.Restart();

                result = sp3File.Import(context);

                sw.Stop();

                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
            }
            catch (Exception exp)
            {
                result.Exception = exp;

                if (result.DataSource == null)
                {
                    result.DataSource = new DataSource()
                    {
                        Name = Path.GetFileNameWithoutExtension(fileName),
                        OriginalFilename = fileName,
                        DataFormat = Name
                    };
                }
            }
            finally
            {
                if (sp3File != null)
                {
                    sp3File.Dispose();
                }
            }

            // A failed or empty import leaves HasDataImported false and writes no audit entry.
            if (result.HasDataImported)
                ImportResult.CreateAuditLogEntry(context.Catalog, result);

            return result;
        }

        /// <summary>
        /// Imports the file with the provided file-name and data context.
        /// </summary>
        /// <param name="fileName">The name of the file to be imported.</param>
        /// <param name="context">The data context in which the import is to occur.</param>
        public ImportResult ImportGNSSPreciseEphemeris(string fileName, DataContext context, IList<IGNSSPreciseEphemeris> gnssPreciseEphemerides)
        {
            // The caller's ephemeris list is passed unchanged to the opened file's
            // ImportGNSSPreciseEphemeris.
            ImportResult result = new ImportResult();
            ISp3File sp3File = null;

            try
            {
                Stopwatch sw = Stopwatch.StartNew();

                sp3File = Sp3File.Open(fileName);

                sw.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);

                sw.Restart();

                result = sp3File.ImportGNSSPreciseEphemeris(context, gnssPreciseEphemerides);

                sw.Stop();

                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), sw.ElapsedMilliseconds);
            }
            catch (Exception exp)
            {
                result.Exception = exp;

                if (result.DataSource == null)
                {
                    result.DataSource = new DataSource()
                    {
                        Name = Path.GetFileNameWithoutExtension(fileName),
                        OriginalFilename = fileName,
                        DataFormat = Name
                    };
                }
            }
            finally
            {
                if (sp3File != null)
                {
                    sp3File.Dispose();
                }
            }

            // Returns without writing an audit entry, unlike the two Import methods.
            return result;
        }
    }
}
