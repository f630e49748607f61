/*
 * Imports antenna calibration files with the .003 or .001 extension into the workspace catalog.
 * CheckFile reports only the file's name and size. Import has the parser fill a list of antennas,
 * drops duplicates, and resolves each antenna against the session's predefined global catalog. It
 * then stores the results in one read-write unit and writes an audit entry if anything was stored.
 * The two ImportGNSSAntenna overloads own the open, parse and dispose steps, and they hand back
 * failures inside the returned result rather than throwing.
 */
namespace Alrinor.Sprout.Data.AntInfo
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
    /// The Name and Version metadata repeat what the Name and Version properties return, so change
    /// them together.
    /// </summary>
    [Export(typeof(IGNSSAntennaImport)), PartMetadata("Name", "ANTINFO"), PartMetadata("Version", 1)]
    internal sealed class AntInfoDataImport : IDataImport, IGNSSAntennaImport
    {
        private const string name = "ANTINFO";
        private const int version = 1;
        /// <summary>
        /// Looks up display strings in this assembly's resources under the base name given in the
        /// constructor; DisplayName and SupportedFileTypes go through it on every read.
        /// </summary>
        private ResourceManager resourceManager;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public AntInfoDataImport()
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
                return this.resourceManager.GetString("SupportedFileType_ANTINFO_DisplayName");
            }
        }

        public string Name
        {
            get
            {
                return "ANTINFO";
            }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // Both extensions share one SupportedFileType entry with a single localized
                // description, and a new array is built on each read.
                string[] PlainUUEncFileType = new string[] { ".003", ".001" };
                SupportedFileType[] res = new SupportedFileType[] { new SupportedFileType(this.resourceManager.GetString("SupportedFileType_ANTINFO"), PlainUUEncFileType) };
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
                return 0x71;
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
        /// Built from file-system metadata only: the content is never opened or parsed here, so a
        /// file with a matching extension passes this step whatever it holds. FileInfo.Length
        /// throws FileNotFoundException for a missing path, and nothing here catches it.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            CheckFileResult res = new CheckFileResult(this, "ANTINFO");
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
        /// Returns one result per file: the parser's own result, marked HasDataImported once an
        /// antenna is stored, or a result carrying the exception. Parse failures are caught inside
        /// ImportGNSSAntenna and come back in its result; this method's catch covers the catalog
        /// steps.
        /// </summary>
        public ImportResult Import(string fileName, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            try
            {
                List<IGNSSAntenna> gnssAntennas = new List<IGNSSAntenna>();
                // The parser fills gnssAntennas through the overload without an agency, and its
                // returned result becomes the object this method updates and returns.
                importResult = this.ImportGNSSAntenna(fileName, gnssAntennas, context);
                // With no antennas in the list, neither catalog is opened and HasDataImported
                // keeps whatever value the parser gave it.
                if (gnssAntennas.Count > 0)
                {
                    // This set stays empty when there is no session, no global catalog named
                    // "predefined", or that catalog has no Catalog; the merge below then runs
                    // against an empty set.
                    HashSet<IGNSSAntenna> predefinedAntennaSet = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
                    GlobalPerspective predefinedCatalog = null;
                    if (context.Session != null)
                    {
                        predefinedCatalog = null;
                        if (context.Session.TryGetGlobalCatalog("predefined", out predefinedCatalog) && (predefinedCatalog.Catalog != null))
                        {
                            // The read unit on the predefined catalog is disposed before the
                            // read-write unit on the context catalog is opened, so the two never
                            // overlap.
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
                        // Removes duplicates under GNSSAntennaComparer: HashSet.Add keeps the
                        // first instance and ignores later equal ones. For example, three parsed
                        // antennas where the first and third compare equal give two writes, and
                        // the first of the pair is the one kept.
                        HashSet<IGNSSAntenna> gnssAntennaSet = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
                        // The foreach casts each element to GNSSAntenna, so an element of another
                        // IGNSSAntenna type throws InvalidCastException and ends up in the catch
                        // below.
                        foreach (GNSSAntenna a in gnssAntennas)
                        {
                            gnssAntennaSet.Add(a);
                        }
                        foreach (IGNSSAntenna a in gnssAntennaSet)
                        {
                            // The comparer's helper receives the predefined set and the parsed
                            // antenna, and its return value, not the parsed antenna, is what gets
                            // stored.
                            IGNSSAntenna antenna = GNSSAntennaComparer.TryGetOrMergeGNSSAntenna(predefinedAntennaSet, a, false);
                            operationUnit.Put<Entity>(antenna as Entity, true);
                            // Set on every write, so it is true as soon as one antenna has been
                            // put.
                            importResult.HasDataImported = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Overwrites any Exception the parser's result already held. The DataSource
                // fallback still gives the caller a name, path and format when no DataSource was
                // supplied.
                importResult.Exception = exception;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ANTINFO";
                    importResult.DataSource = dataSource;
                }
            }
            // Auditing depends only on HasDataImported. A later step that throws after some
            // antennas were put still gets an audit entry, while a failed parse with nothing
            // stored gets none.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }
            return importResult;
        }

        /// <summary>
        /// Opens the file, has the parser fill gnssAntennas with agency passed on to it, and logs
        /// the open and parse times separately. antex stays null when Open itself throws, so
        /// finally disposes only a file that was actually opened.
        /// </summary>
        public ImportResult ImportGNSSAntenna(string fileName, IList<IGNSSAntenna> gnssAntennas, string agency, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            Exception ex = null;
            IAntInfoFile antex = null;
            try
            {
                Stopwatch clock = Stopwatch.StartNew();
                antex = AntInfoFile.Open(fileName);
                clock.Stop();

                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
                // Restart zeroes the elapsed time, so the second log line measures parsing alone
                // rather than opening plus parsing.
                clock.Restart();
                importResult = antex.ImportGNSSAntenna(context, gnssAntennas, agency);
                clock.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), clock.ElapsedMilliseconds);
            }
            catch (Exception ex1)
            {
                ex = ex1;
                // When Open or the parser throws, importResult is still the fresh object from the
                // top, so the exception is recorded on an otherwise empty result.
                importResult.Exception = ex;
                if (importResult.DataSource == null)
                {
                    DataSource dataSource = new DataSource();
                    dataSource.Name = Path.GetFileNameWithoutExtension(fileName);
                    dataSource.OriginalFilename = fileName;
                    dataSource.DataFormat = "ANTINFO";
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
        /// Follows the same flow as the overload above, but calls the parser without an agency;
        /// Import goes through this overload.
        /// </summary>
        public ImportResult ImportGNSSAntenna(string fileName, IList<IGNSSAntenna> gnssAntennas, DataContext context)
        {
            ImportResult importResult = new ImportResult();
            Exception ex = null;
            IAntInfoFile antex = null;
            try
            {
                Stopwatch clock = Stopwatch.StartNew();
                antex = AntInfoFile.Open(fileName);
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
                    dataSource.DataFormat = "ANTINFO";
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
