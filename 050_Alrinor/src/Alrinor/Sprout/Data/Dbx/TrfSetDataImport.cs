using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using ImportTracking;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using NLog;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// The name and version in this attribute must stay equal to IdentifierInternal and
    /// VersionInternal, which Name and Version return.
    /// </summary>
    [SproutDataImport("Coordinate Systems", 1)]
    public sealed class TrfSetDataImport : IDataImport
    {
        /// <summary>
        /// Used as the connector's Name and as the identifier given to every CheckFileResult.
        /// </summary>
        private const string IdentifierInternal = "Coordinate Systems";

        private const int VersionInternal = 1;

        /// <summary>
        /// Looks up display strings from the assembly's embedded resources; set once in the
        /// constructor and never reassigned.
        /// </summary>
        private ResourceManager resourceManagerInternal;

        /// <summary>
        /// One logger per class; the Import methods log open and import times in milliseconds.
        /// </summary>
        private static readonly Logger LoggerInternal = LogManager.GetCurrentClassLogger();

        /// <summary>Default ImportOptions</summary>
        private static TrfSetFileImportOptions _importOptions = new TrfSetFileImportOptions();

        /// <summary> Creates a new instance of the TrfSetDataImport class. </summary>
        public TrfSetDataImport()
        {
            // The base name must match the embedded resource file, or every GetString call in this
            // class fails to find its resource.
            resourceManagerInternal = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", GetType().Assembly);
        }

        /// <summary> Gets the name </summary>
        public string Name
        {
            get
            {
                return IdentifierInternal;
            }
        }

        /// <summary> Gets the display name </summary>
        public string DisplayName
        {
            get
            {
                ResourceManager resManager = resourceManagerInternal;
                return resManager.GetString("Coordinate_System");
            }
        }

        /// <summary> Gets the version </summary>
        public int Version
        {
            get
            {
                return VersionInternal;
            }
        }

        /// <summary>Check if license is available</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsLicenseAvailable()
        {
            // No licence check is made; this connector always reports a licence as available.
            return true;
        }

        /// <summary>
        /// Checks the file.
        /// </summary>
        /// <param name="fullPath">The full path to file to import.</param>
        /// <returns>A CheckFileResult filled with file information.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // Only reads the size and name, without opening the file; FileInfo.Length throws if
            // the file does not exist.
            CheckFileResult result = new CheckFileResult(this, IdentifierInternal);

            FileInfo file                               = new FileInfo(fullPath);
            result.DisplayName                          = file.Name;
            // Example: a file of 2048 bytes gives AllFileSize 2048 and a job size shown through
            // FileSizeConverter.
            result.AllFileSize                          = Convert.ToInt64(file.Length);

            Dictionary<string, object> fileDetails      = new Dictionary<string, object>();
            // Dictionary.Add throws on a duplicate key, so the two resource strings must differ.
            fileDetails.Add(resourceManagerInternal.GetString("GetPreview_Name"), this.Name);
            fileDetails.Add(resourceManagerInternal.GetString("GetPreview_JobSize"), FileSizeConverter.ToDisplayString(file.Length));

            result.FileDetails                          = fileDetails;
            return result;
        }

        /// <summary>
        /// Imports the specified file specified by fileName using the catalog object.
        /// </summary>
        /// <param name="fileName">Name of the file to import.</param>
        /// <param name="transformationSet">List of transformationSets to assign transformation set to.</param>
        /// <param name="catalog">Persistence catalog where the transformation sets are created.</param>
        /// <returns>The result of the import, holding the data source and any exception that occurred.</returns>
        public ImportResult Import(string fileName, IList<ITransformationSet> transformationSet, IPersistenceCatalog catalog)
        {
            // The result is always returned, even on failure; errors go into result.Exception and
            // are not rethrown.
            ImportResult result             = new ImportResult();
            Exception ex                    = null;
            ImportResult iResult            = null;
            IDbxFile dbxFile                = null;

            try
            {
                System.Diagnostics.Stopwatch stopwatch      = System.Diagnostics.Stopwatch.StartNew();
                dbxFile                                     = DbxFile.Open(fileName);
                stopwatch.Stop();
                LoggerInternal.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

                stopwatch.Restart();
                // The watcher sets HasDataImported when the catalogue reports a creation or
                // modification during this import.
                CatalogWatcher watcher                      = new CatalogWatcher(result);
                // The gatherer must be set before the import call, or no change is seen and no
                // audit entry is written.
                catalog.Gatherer                            = watcher.OnCatalogOperation;

                iResult                                     = dbxFile.ImportTransformationSets(transformationSet, catalog);
                if (iResult != null)
                {
                    result.DataSource                       = iResult.DataSource;
                }

                stopwatch.Stop();
                LoggerInternal.Info("Imported {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                ex                          = e;
                result.Exception            = ex;
                // A data source taken from a partial import is kept; otherwise a placeholder named
                // after the file is built so the result always has one.
                if(result.DataSource == null)
                {
                    IDataSource ds          = new DataSource();
                    // Example: "C:\jobs\site.dat" gives the name "site".
                    ds.Name                 = Path.GetFileNameWithoutExtension(fileName);
                    ds.OriginalFilename     = fileName;
                    ds.DataFormat           = "DBX";
                    result.DataSource       = ds;
                }
            }
            finally
            {
                // Always detached, even after an exception, so later catalogue operations do not
                // update this result.
                catalog.Gatherer            = null;
                if (dbxFile != null)
                {
                    // dbxFile is null when Open threw, so only a file that was opened is disposed.
                    dbxFile.Dispose();
                }
            }

            // The audit entry is written only when something was created or modified, whether the
            // import succeeded or failed.
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(catalog, result);
            }

            return result;
        }

        /// <summary>
        /// Imports the specified file specified by fileName using projectCatalog object.
        /// </summary>
        /// <param name="fileName">Name of the file to import.</param>
        /// <param name="projectCatalog">Persistence catalog where the transformation sets are created.</param>
        /// <returns>The result of the import, holding the data source and any exception that occurred.</returns>
        public ImportResult Import(string fileName, IPersistenceCatalog projectCatalog)
        {
            // Same steps as the overload above, but imports through the catalogue alone with no
            // target list of transformation sets.
            ImportResult result             = new ImportResult();
            Exception ex                    = null;
            ImportResult iResult            = null;
            IDbxFile dbxFile                = null;

            try
            {
                System.Diagnostics.Stopwatch stopwatch      = System.Diagnostics.Stopwatch.StartNew();
                dbxFile                                     = DbxFile.Open(fileName);
                stopwatch.Stop();
                LoggerInternal.Info("Opened {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);

                stopwatch.Restart();
                CatalogWatcher watcher                      = new CatalogWatcher(result);
                // Must be attached before ImportTransformationSets so that catalogue changes set
                // HasDataImported.
                projectCatalog.Gatherer                     = watcher.OnCatalogOperation;

                iResult                                     = dbxFile.ImportTransformationSets(projectCatalog);
                if (iResult != null)
                {
                    result.DataSource                       = iResult.DataSource;
                }

                stopwatch.Stop();
                LoggerInternal.Info("Imported global transformation set {0} in {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                ex                          = e;
                result.Exception            = ex;
                if(result.DataSource == null)
                {
                    IDataSource ds          = new DataSource();
                    ds.Name                 = Path.GetFileNameWithoutExtension(fileName);
                    ds.OriginalFilename     = fileName;
                    ds.DataFormat           = "DBX";
                    result.DataSource       = ds;
                }
            }
            finally
            {
                // Cleared in finally so the watcher never outlives this call.
                projectCatalog.Gatherer     = null;
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }

            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(projectCatalog, result);
            }

            return result;
        }

        /// <summary>
        /// Gets a list of extensions supported - TRFSET.
        /// </summary>
        public SupportedFileType[] SupportedExtensions
        {
            get
            {
                ResourceManager resManager = resourceManagerInternal;
                // resourceManagerInternal is set in the constructor, so the empty-array branch is
                // reached only if it is later nulled.
                if (resManager != null)
                {
                    // Only the ".dat" extension is offered for this import.
                    return new[] { new SupportedFileType(".dat", resManager.GetString("Coordinate_System_TrfSet_Dat")) };
                }

                return new SupportedFileType[0];
            }
        }

        /// <summary>Returns import options set for this connector.
        /// If results is null, options are not supported and no settings are required when invoking Import.</summary>
        public IMetadataProvider ImportOptions { get { return _importOptions; } }

        /// <summary>ImportOptions need to include all files.</summary>
        public string[] DependentFileExtensions
        {
            get
            {
                // "*" makes every file next to the imported one count as a dependency.
                return new[] { "*" };
            }
        }

        /// <summary> Gets the data connector characteristics. </summary>
        /// <returns> Connector characteristics. </returns>
        public DataConnectorCharacteristics Characteristics
        {
            get
            {
                return DataConnectorCharacteristics.None;
            }
        }

        /// <summary>
        /// Initialize conector
        /// </summary>
        public void Initialize(Session session, ProjectPerspective project)
        {
        }
    }
}

namespace ImportTracking
{
    /// <summary>
    /// Marks an ImportResult as having imported data when the first creation or modification is
    /// reported.
    /// </summary>
    internal sealed class CatalogWatcher
    {

        private ImportResult _result;

        public CatalogWatcher(ImportResult result)
        {
            _result = result;
        }

        public void OnCatalogOperation(ICatalogOperationUnit unit, CatalogOperation operation, object data)
        {
            // Other operations, such as reads or deletions, do not count as imported data.
            if (operation == CatalogOperation.Created || operation == CatalogOperation.Modified)
            {
                _result.HasDataImported = true;
                // Unhooks itself after the first hit, since later operations cannot change the
                // result.
                unit.Gatherer = null;
            }
        }
    }
}
