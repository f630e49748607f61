/*
 * Reads DBX job data through DbxFileAccess into the catalog of a DataContext, either as a general
 * import, as code tables or as transformation sets. It also inspects a file's details and
 * separates a job's companion files from the job file itself. Each import method opens the file
 * and times the open and import steps in the log. On any exception it returns an ImportResult
 * holding the exception and, if none was set, a DataSource built from the file path. Three imports
 * install an ImportCompletionTracker as the catalog's Gatherer so that a Put or Update marks the
 * result as having imported data. The Gatherer is cleared and the file disposed in finally blocks,
 * and audit entries are written only for results with HasDataImported set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Dbx;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;

namespace Converters
{
    /// <summary>
    /// Import fall back for smartworx file types
    /// </summary>
    [SproutDataImport("SmartWorx", 1)]
    internal sealed class TransformationSetImporter : IDataImport, ICodeTableImport, ITransformationSetImport, IDataImportFileFilter
    {
        /// <summary>
        /// The category ID for SmartWorx.
        /// </summary>
        private const string SmartWorxCategoryId = "SmartWorx";

        /// <summary>
        /// The data import version of <see cref="TransformationSetImporter"/>.
        /// </summary>
        private const int DataImportVersion = 1;
        /// <summary>
        /// One logger shared by all instances, used for timing and failure messages.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetCurrentClassLogger();
        private readonly ResourceManager resources;

        public TransformationSetImporter()
        {
            // Resources are loaded from the assembly containing this class under the DBX data
            // library's base name; DisplayName and SupportedFileTypes both read from it.
            this.resources = new ResourceManager("Alrinor.Sprout.Data.Dbx.Properties.Resources", typeof(TransformationSetImporter).Assembly);
        }

        /// <summary>
        /// The name of the core.
        /// </summary>
        public string Name
        {
            // The category id doubles as this importer's name and as the category given to each
            // CheckFileResult.
            get { return SmartWorxCategoryId; }
        }

        /// <summary>
        /// The orderIndex of the core.
        /// </summary>
        public int OrderIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// The displayName of the core.
        /// </summary>
        public string DisplayName
        {
            get { return this.resources.GetString("SupportedFileType_SmartWorx_Captivate_Dbx"); }
        }

        /// <summary>
        /// Gets the version of the import format.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public int Version
        {
            get
            {
                return DataImportVersion;
            }
        }

        /// <summary>
        /// Removes the predefined Dependency file from the list of files which should be imported.
        /// </summary>
        /// <param name="files">The file list to parse.</param>
        /// <returns>List of file names.</returns>
        public IEnumerable<string> RemoveDependencyFiles(IEnumerable<string> files)
        {
            // Null input is rejected up front; an empty sequence gives an empty set.
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }

            // A HashSet, so a path that appears more than once in the input is returned once.
            var resultPath = new HashSet<string>();
            foreach (var file in files)
            {
                // SupportedFileTypes builds a new array on every access, so this runs once per
                // file, and entry 0 is its only file type.
                if (this.SupportedFileTypes[0].IsMatch(file))
                {
                    resultPath.Add(file);
                }
            }

            // Without a main job file nothing beyond the matches above is added, so the result is
            // empty.
            if (resultPath.Count > 0)
            {
                // The dependency set ignores case, so a file is still recognized and excluded when
                // its casing differs.
                var filteredDependencyFiles = FilterDependencyFiles(files).ToHashSet(StringComparer.CurrentCultureIgnoreCase);
                foreach (var file in files)
                {
                    // Main job files are never in the dependency set and are already present, so
                    // this adds only unrelated files. Example: if Job1.xcf is the main job file
                    // among Job1.xcf, Job1.x01 and notes.txt, the filter yields Job1.x01 and the
                    // result is Job1.xcf and notes.txt.
                    if (!filteredDependencyFiles.Contains(file))
                    {
                        resultPath.Add(file);
                    }
                }
            }

            return resultPath;
        }

        /// <summary>
        /// Filters collection of dependency files that this data import uses.
        /// </summary>
        /// <remarks>
        /// Empty collection is returned if files do not contain main job file.
        /// </remarks>
        /// <param name="files">File names to filter from.</param>
        public IEnumerable<string> FilterDependencyFiles(IEnumerable<string> files)
        {
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }

            // Returned as a list in input order; unlike RemoveDependencyFiles, duplicates are
            // kept.
            var results = new List<string>();
            var mainJobFiles = new List<string>();
            foreach (var file in files)
            {
                if (this.SupportedFileTypes[0].IsMatch(file))
                {
                    mainJobFiles.Add(file);
                }
            }

            // No main job file means no dependencies, so the empty list is returned.
            if (mainJobFiles.Count > 0)
            {
                foreach (var file in files)
                {
                    // Files with the .xcf extension are skipped whatever their name, so a main job
                    // file never counts as its own dependency.
                    if (!string.Equals(Path.GetExtension(file), ".xcf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bool addFile = false;
                        // A file belongs to a job when its name without extension equals the job
                        // file's, ignoring case and ignoring the directory: Site7.X01 matches
                        // SITE7.xcf, while Site7_old.x01 does not.
                        foreach (var mainJobFile in mainJobFiles)
                        {
                            var mainfilename = Path.GetFileNameWithoutExtension(file);
                            var jobfilename = Path.GetFileNameWithoutExtension(mainJobFile);
                            if (string.Equals(mainfilename, jobfilename, StringComparison.CurrentCultureIgnoreCase))
                            {
                                addFile = true;
                                break;
                            }
                        }

                        if (addFile)
                        {
                            results.Add(file);
                        }
                    }
                }
            }

            return results;
        }

        public CheckFileResult CheckFile(string filePath)
        {
            // The result is tied to this importer and the SmartWorx category.
            CheckFileResult checkFileResult = new CheckFileResult(this, SmartWorxCategoryId);
            // Nothing in this method catches failures, so an unreadable file or a missing detail
            // entry reaches the caller as an exception.
            checkFileResult.FileDetails = DbxFileAccess.GetFileInformation(filePath);

            // The display name comes from the job name entry, not from the file name.
            checkFileResult.DisplayName = checkFileResult.FileDetails["FileDetailKey_JobName"];
            // The raw size is converted to a number before the next line replaces the same entry
            // with display text; swapping the two lines would make this conversion parse the
            // display string.
            checkFileResult.AllFileSize = System.Convert.ToInt64(checkFileResult.FileDetails["FileDetailKey_Size"]);
            checkFileResult.FileDetails["FileDetailKey_Size"] = Alrinor.Sprout.Utility.FileSizeConverter.ToDisplayString(Convert.ToInt64(checkFileResult.FileDetails["FileDetailKey_Size"]));

            return checkFileResult;
        }

        /// <summary>
        /// Import data from the specified path to the system catalog of given context.
        /// </summary>
        /// <param name="filePath">The file path to import from.</param>
        /// <param name="context">The context to be imported.</param>
        /// <returns>The import result.</returns>
        public ImportResult Import(string filePath, DataContext context)
        {
            Stopwatch sw = null;
            IDbxFile dbxFile = null;
            // Stays null until dbxFile.Import returns, so the catch block has to create one when
            // opening or importing throws.
            ImportResult importResult = null;
            Exception importException = null;
            try
            {
                sw = Stopwatch.StartNew();
                dbxFile = DbxFileAccess.OpenExisting(filePath);
                sw.Stop();
                logger.Info("Opened {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
                sw.Restart();
                // This overload installs no tracker, so HasDataImported comes only from the result
                // the DBX file returns.
                importResult = dbxFile.Import(context);
                sw.Stop();
                logger.Info("Imported {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
            }
            catch (Exception exc)
            {
                importException = exc;
                if (importResult == null)
                {
                    importResult = new ImportResult();
                }

                importResult.Exception = importException;
                logger.Error(importException, "Import failed");
                // When no source is known yet, one is built from the path: for jobs/Site7.xcf the
                // name is Site7, the original file name is the full path and the format is DBX.
                if (importResult.DataSource == null)
                {
                    var pd = new DataSource();
                    pd.Name = Path.GetFileNameWithoutExtension(filePath);
                    pd.OriginalFilename = filePath;
                    pd.DataFormat = "DBX";
                    importResult.DataSource = pd;
                }
            }
            finally
            {
                // Cleared even though this method set no Gatherer, so none from an earlier
                // operation stays on the catalog.
                context.Catalog.Gatherer = null;
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }

            // Unlike the export side, the audit decision here does not look at the stored
            // exception.
            if (importResult != null && importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Imports the code table.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="codeTable">The code table.</param>
        /// <param name="context">The context.</param>
        /// <returns>The import result.</returns>
        public ImportResult ImportCodeTable(string filePath, ICodeTable codeTable, DataContext context)
        {
            Stopwatch sw = null;
            IDbxFile dbxFile = null;
            // Created up front so the catch block can always record the exception on it; it is
            // replaced by the file's result when that is non-null.
            ImportResult importResult = new ImportResult();
            Exception importException = null;
            try
            {
                sw = Stopwatch.StartNew();
                dbxFile = DbxFileAccess.OpenExisting(filePath);
                sw.Stop();
                logger.Info("Opened {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
                sw.Restart();
                // A null result from the file keeps the empty ImportResult created above.
                var result = dbxFile.ImportCodeTable(context, codeTable);
                if (result != null)
                {
                    importResult = result;
                }

                sw.Stop();
                logger.Info("Imported {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
            }
            catch (Exception exc)
            {
                importException = exc;
                importResult.Exception = importException;
                logger.Error(importException, "Import failed");
                if (importResult.DataSource == null)
                {
                    var pd = new DataSource();
                    pd.Name = Path.GetFileNameWithoutExtension(filePath);
                    pd.OriginalFilename = filePath;
                    pd.DataFormat = "DBX";
                    importResult.DataSource = pd;
                }
            }
            finally
            {
                // This overload neither sets nor clears a Gatherer and writes no audit entry; the
                // caller receives the result as is.
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }

            return importResult;
        }

        /// <summary>
        /// Imports the code table.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="context">The context.</param>
        /// <returns>The import result.</returns>
        public ImportResult ImportCodeTable(string filePath, DataContext context)
        {
            Stopwatch sw = null;
            IDbxFile dbxFile = null;
            ImportResult importResult = new ImportResult();
            Exception importException = null;
            try
            {
                sw = Stopwatch.StartNew();
                dbxFile = DbxFileAccess.OpenExisting(filePath);
                sw.Stop();
                logger.Info("Opened {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
                sw.Restart();
                // The tracker holds the ImportResult created above and sets its HasDataImported on
                // the first Put or Update, then detaches itself from the operation unit.
                var gatherHelper = new ImportCompletionTracker(importResult);
                // Installed before the import starts so every catalog write it performs is seen.
                context.Catalog.Gatherer = gatherHelper.TrackImportedEntities;
                var result = dbxFile.ImportCodeTable(context);
                if (result != null)
                {
                    importResult = result;
                }

                sw.Stop();
                logger.Info("Imported {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
            }
            catch (Exception exc)
            {
                importException = exc;
                importResult.Exception = importException;
                logger.Error(importException, "Import failed");
                if (importResult.DataSource == null)
                {
                    var pd = new DataSource();
                    pd.Name = Path.GetFileNameWithoutExtension(filePath);
                    pd.OriginalFilename = filePath;
                    pd.DataFormat = "DBX";
                    importResult.DataSource = pd;
                }
            }
            finally
            {
                // Cleared in finally so the tracker does not outlive this import, including on
                // failure.
                context.Catalog.Gatherer = null;
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }

            // The audit entry is written whether or not an exception was stored.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Imports the transformation set from specified file to given catalog.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// The import result.
        /// </returns>
        public ImportResult ImportTransformationSet(string filePath, IList<ITransformationSet> transformationSets, DataContext context)
        {
            Stopwatch sw = null;
            IDbxFile dbxFile = null;
            ImportResult importResult = new ImportResult();
            Exception importException = null;
            try
            {
                sw = Stopwatch.StartNew();
                dbxFile = DbxFileAccess.OpenExisting(filePath);
                sw.Stop();
                logger.Info("Opened {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
                sw.Restart();
                // Same tracking as the code table import: any Put or Update through the catalog
                // during this import marks data as imported, whatever the entity type.
                var gatherHelper = new ImportCompletionTracker(importResult);
                context.Catalog.Gatherer = gatherHelper.TrackImportedEntities;
                // The caller's transformationSets list is passed through unchanged to the DBX
                // file.
                var result = dbxFile.ImportTransformationSet(context, transformationSets);
                if (result != null)
                {
                    importResult = result;
                }

                sw.Stop();
                logger.Info("Imported {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
            }
            catch (Exception exc)
            {
                importException = exc;
                importResult.Exception = importException;
                logger.Error(importException, "Import failed");
                if (importResult.DataSource == null)
                {
                    var pd = new DataSource();
                    pd.Name = Path.GetFileNameWithoutExtension(filePath);
                    pd.OriginalFilename = filePath;
                    pd.DataFormat = "DBX";
                    importResult.DataSource = pd;
                }
            }
            finally
            {
                context.Catalog.Gatherer = null;
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }

            // As in the other tracked imports, only HasDataImported decides the audit entry.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        /// <summary>
        /// Imports the transformation set from the given file to the given context.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="context">The context.</param>
        /// <returns>The import result.</returns>
        public ImportResult ImportTransformationSet(string filePath, DataContext context)
        {
            Stopwatch sw = null;
            IDbxFile dbxFile = null;
            ImportResult importResult = new ImportResult();
            Exception importException = null;
            try
            {
                sw = Stopwatch.StartNew();
                dbxFile = DbxFileAccess.OpenExisting(filePath);
                sw.Stop();
                logger.Info("Opened {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
                sw.Restart();
                var gatherHelper = new ImportCompletionTracker(importResult);
                context.Catalog.Gatherer = gatherHelper.TrackImportedEntities;
                var result = dbxFile.ImportTransformationSet(context);
                if (result != null)
                {
                    importResult = result;
                }

                sw.Stop();
                logger.Info("Imported {0} in {1}ms", Path.GetFileName(filePath), sw.ElapsedMilliseconds);
            }
            catch (Exception exc)
            {
                importException = exc;
                importResult.Exception = importException;
                logger.Error(importException, "Import failed");
                if (importResult.DataSource == null)
                {
                    var pd = new DataSource();
                    pd.Name = Path.GetFileNameWithoutExtension(filePath);
                    pd.OriginalFilename = filePath;
                    pd.DataFormat = "DBX";
                    importResult.DataSource = pd;
                }
            }
            finally
            {
                // Cleared before the audit check so the audit call itself is not tracked.
                context.Catalog.Gatherer = null;
                if (dbxFile != null)
                {
                    dbxFile.Dispose();
                }
            }

            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }

            return importResult;
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new single-entry array pairing the localized name with the .xcf extension;
                // both file filters rely on entry 0 being the main job file type.
                return new SupportedFileType[]
                    {
                        new SupportedFileType(this.resources.GetString("SupportedFileType_SmartWorx_Captivate_Dbx"), ".xcf")
                    };
            }
        }

        public string[] DependentFileExtensions
        {
            get
            {
                return new string[]
                {
                    "*"
                };
            }
        }

        /// <summary>
        /// Indicates whether this provider supports multithreaded import.
        /// </summary>
        public bool SupportsMultithreading
        {
            // Reports false, so the host is told not to run this importer on several threads.
            get { return false; }
        }
    }
}
