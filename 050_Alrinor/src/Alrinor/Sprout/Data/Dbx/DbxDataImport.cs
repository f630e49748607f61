/*
 * Registers an importer for SmartWorx DBX files that previews a file and imports its contents into
 * a persistence catalog, a code table or a list of transformation sets. Every import method opens
 * the file with DbxFile.Open and hands the work to the returned IDbxFile. It times the open and
 * the import separately and logs both. Exceptions are stored in ImportResult.Exception instead of
 * being rethrown, and the file is disposed in finally. Catalog-based methods attach a
 * CatalogGatherer to the catalog only for the duration of the call, and write an audit entry only
 * when data was actually imported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Resources;

using NLog;

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx {
    /// <summary>
    /// The name and number given here are the same values that Name and Version return from
    /// DataSourceClassName and CurrentVersion, so a change to one should be matched in the other.
    /// </summary>
    [SproutDataImport("SmartWorx DBX", 1)]
	public sealed class DbxDataImport : IDataImport {
        /// <summary>
        /// Defines the class name for file name/parameter entries in datasources.
        /// </summary>
        private const string DataSourceClassName = "SmartWorx DBX";
        private const int CurrentVersion = 1;
        /// <summary>
        /// Looks up display names and preview dictionary keys by resource key in this assembly,
        /// using the current UI culture.
        /// </summary>
        private readonly ResourceManager _resources = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", typeof(DbxDataImport).Assembly);

        /// <summary>
        /// Initializes a new instance of the <see cref="DbxDataImport"/> class.
        /// </summary>
        public DbxDataImport(){
        }

        /// <summary>
        /// Gets the connector name.
        /// </summary>
        public string Name {
            get { return DataSourceClassName; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName {
            // The same resource string is also used as the description in SupportedExtensions.
            get { return _resources.GetString("SupportedFileType_SmartWorx_Dbx"); }
        }

        /// <summary>
        /// Gets the version of the importer.
        /// </summary>
        public int Version {
            get { return CurrentVersion; }
        }

        /// <summary>
        /// Determines whether a license is available and functional for this data connector.
        /// </summary>
        public bool IsLicenseAvailable() {
            // Uses the Try form of the license check, so availability comes back as a bool; Import
            // uses CheckOut instead.
            return LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Licensing.Features.ImportExport_SmartWorx);
        }

        /// <summary>
        /// Checks the file.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <returns>A <see cref="CheckFileResult"/> that estimates information about the file contents.</returns>
        public CheckFileResult CheckFile(string fullPath) {
            var r = new CheckFileResult(this, DataSourceClassName);
            // The preview dictionary is keyed by localized resource strings, so the lookups below
            // depend on the resource keys matching the ones GetPreview uses.
            r.FileDetails = DbxFile.GetPreview(fullPath);
            // The cast needs the job name entry to be a string or null; any other type throws
            // InvalidCastException.
            r.DisplayName = (string)r.FileDetails[_resources.GetString("GetPreview_JobName")];
            var key = _resources.GetString("GetPreview_JobSize");
            // The raw size must be read into AllFileSize before the next line replaces the
            // dictionary entry with text. For example, an entry of 2048 gives AllFileSize 2048,
            // and the entry then becomes FileSizeConverter's display form of 2048.
            r.AllFileSize = Convert.ToInt64(r.FileDetails[key]);
            r.FileDetails[key] = FileSizeConverter.ToDisplayString(Convert.ToInt64(r.FileDetails[key]));
            return r;
        }

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A single static options object is shared by every instance. It is passed to each Import
        /// call and also exposed through ImportOptions, so edits made through that property apply
        /// to all later imports.
        /// </summary>
        private static DbxFileImportOptions Options = new DbxFileImportOptions();

        /// <summary>
        /// Imports data from a SmartWorx DBX file.
        /// </summary>
        /// <param name="fileName">The SmartWorx DBX data file name to import.</param>
        /// <param name="projectCatalog">A catalog for the persistence of the imported data.</param>
        /// <returns>The result of the import containing error and performance data.</returns>
        public ImportResult Import(string fileName, IPersistenceCatalog projectCatalog) {
            // This runs before the try block, so any exception from the license check reaches the
            // caller directly and does not end up in result.
            Licensing.LicenseManager.Instance.CheckOut(Licensing.Features.ImportExport_SmartWorx);
            // The file and timer are declared outside the try block so that finally can dispose
            // whatever was opened, even when a later step fails.
            IDbxFile file = null;
            var result = new ImportResult();
            Stopwatch timer = null;
            try {
                timer = Stopwatch.StartNew();
                file = DbxFile.Open(fileName);
                timer.Stop();
                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
                // Restart resets elapsed time to zero, so the second log line reports import time
                // only, not open plus import.
                timer.Restart();
                var gatherer = new CatalogGatheringHelpers.CatalogGatherer(result);
                // The catalog reports through a CatalogGatherer built over this result while
                // file.Import runs. Finally sets Gatherer back to null so later use of the catalog
                // is no longer tied to this result.
                projectCatalog.Gatherer = gatherer.Gather;
                var importResult = file.Import(projectCatalog, Options);
                // A null import result leaves DataSource unset; the audit step below then depends
                // only on HasDataImported.
                if (importResult != null) {
                    result.DataSource = importResult.DataSource;
                }
                timer.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
            }
            catch (Exception ex) {
                result.Exception = ex;
                // A fallback DataSource is created only if none was set before the failure. For
                // example, a file named site.xcf gives Name "site", OriginalFilename set to the
                // full path, and DataFormat "DBX".
                if (result.DataSource == null) {
                    result.DataSource = new DataSource() { Name = Path.GetFileNameWithoutExtension(fileName), OriginalFilename = fileName, DataFormat = "DBX" };
                }
            }
            finally {
                projectCatalog.Gatherer = null;
                if (file != null) {
                    file.Dispose();
                }
            }
            // This runs after finally, outside the try block, so an exception thrown while writing
            // the audit entry reaches the caller.
            if (result.HasDataImported) {
                ImportResult.CreateAuditLogEntry(projectCatalog, result);
            }
            return result;
        }

        /// <summary>
        /// Code-table variant that writes into an ICodeTable rather than a catalog. It has no
        /// license checkout, no gatherer and no audit entry, but follows the same open, time,
        /// capture-exception and dispose sequence.
        /// </summary>
        public ImportResult ImportCodeTable(string fileName, ICodeTable codeTable) {
            IDbxFile file = null;
            ImportResult result = new ImportResult();
            Stopwatch timer = null;
            try {
                timer = Stopwatch.StartNew();
                file = DbxFile.Open(fileName);
                timer.Stop();
                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
                timer.Restart();
                var importResult = file.ImportCodeTable(codeTable);
                if (importResult != null) {
                    result.DataSource = importResult.DataSource;
                }
                timer.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
            } catch (Exception ex) {
                result.Exception = ex;
                if (result.DataSource == null) {
                    result.DataSource = new DataSource() { Name = Path.GetFileNameWithoutExtension(fileName), OriginalFilename = fileName, DataFormat = "DBX" };
                }
            } finally {
                if (file != null) {
                    file.Dispose();
                }
            }
            return result;
            }
        /// <summary>
        /// Catalog-based code-table import. It follows the same sequence as Import, including the
        /// gatherer, its reset and the audit entry, but does not pass Options and does not check
        /// out a license.
        /// </summary>
        public ImportResult ImportCodeTable(string fileName, IPersistenceCatalog projectCatalog) {
            IDbxFile file = null;
            var result = new ImportResult();
            Stopwatch timer = null;
            try {
                timer = Stopwatch.StartNew();
                file = DbxFile.Open(fileName);
                timer.Stop();
                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
                timer.Restart();
                var gatherer = new CatalogGatheringHelpers.CatalogGatherer(result);
                projectCatalog.Gatherer = gatherer.Gather;
                var importResult = file.ImportCodeTable(projectCatalog);
                if (importResult != null) {
                    result.DataSource = importResult.DataSource;
                }
                timer.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
            }
            catch (Exception ex) {
                result.Exception = ex;
                if (result.DataSource == null) {
                    result.DataSource = new DataSource() { Name = Path.GetFileNameWithoutExtension(fileName), OriginalFilename = fileName, DataFormat = "DBX" };
                }
            }
            finally {
                projectCatalog.Gatherer = null;
                if (file != null) {
                    file.Dispose();
                }
            }
            if (result.HasDataImported) {
                ImportResult.CreateAuditLogEntry(projectCatalog, result);
            }
            return result;
        }

        /// <summary>
        /// Imports transformation sets from the file into the supplied list, using the catalog for
        /// persistence. Gatherer handling, fallback DataSource and audit logging match Import.
        /// </summary>
        public ImportResult ImportTransformationSets(string fileName, IList<ITransformationSet> transformationSet, IPersistenceCatalog catalog) {
            IDbxFile file = null;
            var result = new ImportResult();
            Stopwatch timer = null;
            try {
                timer = Stopwatch.StartNew();
                file = DbxFile.Open(fileName);
                timer.Stop();
                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
                timer.Restart();
                var gatherer = new CatalogGatheringHelpers.CatalogGatherer(result);
                catalog.Gatherer = gatherer.Gather;
                var importResult = file.ImportTransformationSets(transformationSet, catalog);
                if (importResult != null) {
                    result.DataSource = importResult.DataSource;
                }
                timer.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
            } catch (Exception ex) {
                result.Exception = ex;
                if (result.DataSource == null) {
                    result.DataSource = new DataSource() { Name = Path.GetFileNameWithoutExtension(fileName), OriginalFilename = fileName, DataFormat = "DBX" };
                }
            } finally {
                catalog.Gatherer = null;
                if (file != null) {
                    file.Dispose();
                }
            }
            if (result.HasDataImported) {
                ImportResult.CreateAuditLogEntry(catalog, result);
            }
            return result;
        }

        /// <summary>
        /// Overload that imports transformation sets using only the catalog. The rest of the
        /// sequence matches the list-taking overload.
        /// </summary>
        public ImportResult ImportTransformationSets(string fileName, Alrinor.Sprout.Persistence.IPersistenceCatalog projectCatalog) {
            IDbxFile file = null;
            ImportResult result = new ImportResult();
            Stopwatch timer = null;
            try {
                timer = Stopwatch.StartNew();
                file = DbxFile.Open(fileName);
                timer.Stop();
                Logger.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
                timer.Restart();
                var gatherer = new CatalogGatheringHelpers.CatalogGatherer(result);
                projectCatalog.Gatherer = gatherer.Gather;
                var importResult = file.ImportTransformationSets(projectCatalog);
                if (importResult != null) {
                    result.DataSource = importResult.DataSource;
                }
                timer.Stop();
                Logger.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), timer.ElapsedMilliseconds);
            } catch (Exception ex) {
                result.Exception = ex;
                if (result.DataSource == null) {
                    result.DataSource = new DataSource() { Name = Path.GetFileNameWithoutExtension(fileName), OriginalFilename = fileName, DataFormat = "DBX" };
                }
            } finally {
                projectCatalog.Gatherer = null;
                if (file != null) {
                    file.Dispose();
                }
            }
            if (result.HasDataImported) {
                ImportResult.CreateAuditLogEntry(projectCatalog, result);
            }
            return result;
        }

        /// <summary>
        /// Gets the supported file extensions.
        /// </summary>
        public SupportedFileType[] SupportedExtensions {
            get {
                // Only the .xcf extension is advertised, with the same localized label as
                // DisplayName; a new array is built on each get.
                return new[] { new SupportedFileType(".xcf", _resources.GetString("SupportedFileType_SmartWorx_Dbx")) };
            }
        }

        /// <summary>
        /// Gets the import options.
        /// </summary>
        public IMetadataProvider ImportOptions {
            // Returns the shared static Options instance rather than a copy.
            get { return Options; }
        }

        /// <summary>
        /// Gets an array of the dependent file extensions.
        /// </summary>
        public string[] DependentFileExtensions {
            // A single "*" entry, allocated afresh on each get.
            get { return new[] { "*" }; }
        }

        /// <summary>
        /// Gets the characteristics of this data connector.
        /// </summary>
        public DataConnectorCharacteristics Characteristics {
            get { return DataConnectorCharacteristics.None; }
        }

        /// <summary>
        /// Initializes the specified session.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="project">The project.</param>
        public void Initialize(Session session, ProjectPerspective project) {
        }
    }
}
