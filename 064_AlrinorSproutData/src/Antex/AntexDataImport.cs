/*
 * Imports ANTEX antenna calibration files with the .atx or .rtx extension into the workspace
 * catalog. CheckFile reports only the file's name and size. Import first reads
 * IGNSSAntennaImportOptions from the context to choose between the two ImportGNSSAntenna
 * overloads, which differ only in whether an agency override reaches the parser. The parsed
 * antennas are then deduplicated, resolved against the session's predefined global catalog, and
 * stored in one read-write unit, with an audit entry when anything was stored. Each overload opens
 * and disposes its own AntexFile and returns failures inside its result.
 */
namespace Alrinor.Sprout.Data.Antex
{
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.IO;
    using System.Resources;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These metadata values are the same ones the Name and Version properties return, so keep them
    /// in step.
    /// </summary>
    [Export(typeof(IGNSSAntennaImport)), PartMetadata("Name", "ANTEX"), PartMetadata("Version", 1)]
    internal sealed class AntexDataImport : IDataImport, IGNSSAntennaImport
    {
        private const string name = "ANTEX";
        private const int version = 1;
        /// <summary>
        /// Set once in the constructor; DisplayName and SupportedFileTypes fetch their localized
        /// text through it each time they are read.
        /// </summary>
        private ResourceManager resourceManager;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public AntexDataImport()
        {
            this.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", base.GetType().Assembly);
        }

        public string[] DependentFileExtensions
        {
            get
            {
                return new string[] { "*" };
            }
        }

        public string DisplayName
        {
            get
            {
                return this.resourceManager.GetString("SupportedFileType_ANTEX_DisplayName");
            }
        }

        public string Name
        {
            get
            {
                return "ANTEX";
            }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // One SupportedFileType covers both extensions under a single localized
                // description; every read returns a newly built array.
                string[] PlainUUEncFileType = new string[] { ".atx", ".rtx" };
                SupportedFileType[] res = new SupportedFileType[] { new SupportedFileType(this.resourceManager.GetString("SupportedFileType_ANTEX"), PlainUUEncFileType) };
                return res;
            }
        }

        public bool SupportsMultithreading
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public int OrderIndex
        {
            get
            {
                return 0x70;
            }
        }

        public int Version
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Fills the result from FileInfo alone, without opening the file, so content problems only
        /// surface during Import. A missing path makes FileInfo.Length throw FileNotFoundException,
        /// which is not caught here.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            CheckFileResult res = new CheckFileResult(this, "ANTEX");
            FileInfo fileInfo = new FileInfo(fullPath);
            res.DisplayName = fileInfo.Name;
            res.AllFileSize = Convert.ToInt64(fileInfo.Length);
            Dictionary<string, string> fileDetails = new Dictionary<string, string>();
            fileDetails.Add("FileDetailKey_FileName", fileInfo.Name);
            fileDetails.Add("FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length));
            res.FileDetails = fileDetails;
            return res;
        }

        /// <summary>
        /// Produces a single result for the file. Parse errors arrive already packed into the
        /// overload's result, and errors from the catalog steps are caught here; HasDataImported is
        /// set once at least one antenna has been put.
        /// </summary>
        public ImportResult Import(string fileName, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            try
            {
                List<IGNSSAntenna> gnssAntennas = new List<IGNSSAntenna>();
                // The as cast yields null when Options is null or does not implement
                // IGNSSAntennaImportOptions, which sends the import down the path without an
                // agency.
                IGNSSAntennaImportOptions options = context.Options as IGNSSAntennaImportOptions;
                // The override needs all three conditions: options present,
                // OverrideAntennaCalibrationAgency set, and a non-empty Agency. For example, with
                // the flag set but Agency null, the else branch runs and no agency is passed to
                // the parser.
                if ((options != null) && options.OverrideAntennaCalibrationAgency && !string.IsNullOrEmpty(options.Agency))
                {
                    importResult = this.ImportGNSSAntenna(fileName, gnssAntennas, options.Agency, context);
                }
                else
                {
                    importResult = this.ImportGNSSAntenna(fileName, gnssAntennas, context);
                }
                // An empty list skips both catalogs and leaves HasDataImported as the parser set
                // it.
                if (gnssAntennas.Count > 0)
                {
                    // Filled only when a session exists and its "predefined" global catalog has a
                    // Catalog; otherwise it stays empty and every parsed antenna is resolved
                    // against nothing.
                    HashSet<IGNSSAntenna> predefinedAntennaSet = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
                    GlobalPerspective predefinedCatalog = null;
                    if (context.Session != null)
                    {
                        predefinedCatalog = null;
                        if (context.Session.TryGetGlobalCatalog("predefined", out predefinedCatalog) && (predefinedCatalog.Catalog != null))
                        {
                            // The read unit is closed at the end of this using block, before the
                            // context catalog's read-write unit is opened.
                            using (ICatalogOperationUnit operationUnit = predefinedCatalog.Catalog.BeginRead())
                            {
                                foreach (GNSSAntenna gnssAntenna in operationUnit.Get<GNSSAntenna>())
                                {
                                    predefinedAntennaSet.Add(gnssAntenna);
                                }
                            }
                        }
                    }
                    using (ICatalogOperationUnit operationUnit = context.Catalog.BeginReadWrite())
                    {
                        // The comparer decides equality, and the first antenna added wins: two
                        // equal entries in a list of four leave three to store. The foreach casts
                        // each element to GNSSAntenna, so an element of another type throws
                        // InvalidCastException into the catch below.
                        HashSet<IGNSSAntenna> gnssAntennaSet = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
                        foreach (GNSSAntenna a in gnssAntennas)
                        {
                            gnssAntennaSet.Add(a);
                        }
                        foreach (IGNSSAntenna a in gnssAntennaSet)
                        {
                            // What is stored is the helper's return value, computed from the
                            // predefined set and the parsed antenna, not necessarily the parsed
                            // object itself.
                            IGNSSAntenna antenna = GNSSAntennaComparer.TryGetOrMergeGNSSAntenna(predefinedAntennaSet, a, false);
                            operationUnit.Put<Entity>(antenna as Entity, true);
                            // Becomes true on the first write and stays true for the rest of the
                            // loop.
                            importResult.HasDataImported = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Replaces any Exception the parser result carried. A DataSource is added only if
                // the result has none, so the caller still sees the file name, path and format.
                importResult.Exception = exception;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ANTEX";
                    importResult.DataSource = dataSource;
                }
            }
            // Auditing follows HasDataImported alone, so a throw after the first write still
            // produces an audit entry, and an import that stored nothing produces none.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }
            return importResult;
        }

        /// <summary>
        /// Times the open and parse steps separately and passes agency to the parser alongside the
        /// caller's list. An exception becomes the result's Exception, and finally disposes antex
        /// only when Open got far enough to assign it.
        /// </summary>
        public ImportResult ImportGNSSAntenna(string fileName, IList<IGNSSAntenna> gnssAntennas, string agency, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            Exception ex = null;
            IAntexFile antex = null;
            try
            {
                Stopwatch clock = Stopwatch.StartNew();
                antex = AntexFile.Open(fileName);
                clock.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
                // Restart resets the stopwatch, so the logged import time covers parsing only.
                clock.Restart();
                importResult = antex.ImportGNSSAntenna(context, gnssAntennas, agency);
                clock.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
            }
            catch (Exception ex1)
            {
                ex = ex1;
                // A throw before the parser returns leaves importResult as the new, empty object
                // created at the top, which now carries only the exception and the fallback
                // DataSource.
                importResult.Exception = ex;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ANTEX";
                    importResult.DataSource = dataSource;
                }
            }
            finally
            {
                if (antex != null)
                {
                    antex.Dispose();
                }
            }
            return importResult;
        }

        /// <summary>
        /// Follows the same open, parse, log and dispose steps without an agency; Import uses it
        /// unless all three override conditions hold.
        /// </summary>
        public ImportResult ImportGNSSAntenna(string fileName, IList<IGNSSAntenna> gnssAntennas, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            Exception ex = null;
            IAntexFile antex = null;
            try
            {
                Stopwatch clock = Stopwatch.StartNew();
                antex = AntexFile.Open(fileName);
                clock.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
                clock.Restart();
                importResult = antex.ImportGNSSAntenna(context, gnssAntennas);
                clock.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
            }
            catch (Exception ex1)
            {
                ex = ex1;
                importResult.Exception = ex;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ANTEX";
                    importResult.DataSource = dataSource;
                }
            }
            finally
            {
                if (antex != null)
                {
                    antex.Dispose();
                }
            }
            return importResult;
        }
    }
}
