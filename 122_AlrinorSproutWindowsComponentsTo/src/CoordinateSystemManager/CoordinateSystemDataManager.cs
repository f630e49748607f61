#nullable enable
#pragma warning disable IDE0060 // Nicht verwendete Parameter entfernen
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;
using System.Windows;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Geoids;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Grids.Cscs;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Grids.Cscs.Contracts.CscsFieldFileParser;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Transformations;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Transformations.Direct;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager;

/// <summary>
/// CoordinateSystemDataManager.
/// </summary>
public sealed class CoordinateSystemDataManager
{
    #region Private Fields

    /// <summary>
    /// Lazy gives one instance, created on first access, with thread-safe initialization by
    /// default.
    /// </summary>
    private static readonly Lazy<CoordinateSystemDataManager> InstanceField = new Lazy<CoordinateSystemDataManager>(() => new CoordinateSystemDataManager());

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    #endregion Private Fields

    #region Private Constructors

    private CoordinateSystemDataManager()
    {
        TransformationSets = new List<ITransformationSet>();
    }

    #endregion Private Constructors

    #region Public Properties

    /// <summary>
    /// Gets the instance of the <see cref="CoordinateSystemDataManager"/>.
    /// </summary>
    /// <value>The instance.</value>
    public static CoordinateSystemDataManager Instance => InstanceField.Value;

    /// <summary>
    /// Gets or sets the list of the imported transformation sets.
    /// </summary>
    /// <value>The datum transformation.</value>
    public IList<ITransformationSet> TransformationSets { get; set; }

    #endregion Public Properties

    #region Public methods

    /// <summary>
    /// Determines whether you can copy the specified coordinate system to the specified perspective.
    /// </summary>
    /// <param name="transformationSet">The coordinate system.</param>
    /// <param name="perspective">The perspective.</param>
    /// <returns><c>true</c> if coordinate system can be copied; otherwise, <c>false</c>.</returns>
    public static bool CanCopy(ITransformationSet transformationSet, IPerspective perspective)
    {
        if (transformationSet == null || perspective == null) return false;
        // Copy is allowed only when the target does not already hold an equal set according to
        // TransformationSetComparer; null arguments always give false.
        return !perspective.QueryCache.TransformationSets.Contains(transformationSet, TransformationSetComparer.Instance);
    }

    /// <summary>
    /// Determines whether you can copy the specified geoid model to the specified perspective.
    /// </summary>
    /// <param name="geoidModel">The geoid model.</param>
    /// <param name="perspective">The perspective.</param>
    /// <returns><c>true</c> if geoid model can be copied; otherwise, <c>false</c>.</returns>
    public static bool CanCopy(IGeoidModel geoidModel, IPerspective perspective)
    {
        if (geoidModel == null || perspective == null) return false;
        return !perspective.QueryCache.GeoidModels.Contains(geoidModel, GeoidModelComparer.Instance);
    }

    /// <summary>
    /// Determines whether you can copy the specified cscs model to the specified perspective.
    /// </summary>
    /// <param name="cscsModel">The cscs model.</param>
    /// <param name="perspective">The perspective.</param>
    /// <returns><c>true</c> if cscs model can be copied; otherwise, <c>false</c>.</returns>
    public static bool CanCopy(ICscsModel cscsModel, IPerspective perspective)
    {
        if (cscsModel == null || perspective == null) return false;
        return !perspective.QueryCache.CscsModels.Contains(cscsModel, CscsModelComparer.Instance);
    }

    /// <summary>
    /// Copies the coordinate systems to another <paramref name="toPerspective"/>.
    /// </summary>
    public static void CopyCoordinateSystems(IList<ITransformationSet> selectedTransformationSets, IPerspective fromPerspective, IPerspective toPerspective, Action<IOperation> notification)
    {
        if (selectedTransformationSets == null) throw new ArgumentNullException(nameof(selectedTransformationSets));
        if (fromPerspective == null) throw new ArgumentNullException(nameof(fromPerspective));
        if (toPerspective == null) throw new ArgumentNullException(nameof(toPerspective));

        // An empty selection changes nothing and records no history entry.
        if (selectedTransformationSets.Count == 0) return;

        var operations = new List<Operations.Operation>();
        // Only a single copied set into a project perspective whose provider has no master yet is
        // made the master. With two or more sets selected, none becomes the master.
        var toPerspectiveHasNoMaster = selectedTransformationSets.Count == 1 && toPerspective is ProjectPerspective toProjectPerspective && toProjectPerspective.TransformationSetProvider != null && toProjectPerspective.TransformationSetProvider.Master == null;

        foreach (var trafoSet in selectedTransformationSets)
        {
            // Sets already present in the target, as judged by TransformationSetComparer, are
            // skipped, so repeated copies add no duplicates.
            if (CanCopy(trafoSet, toPerspective) == false) continue;
            // A clone is copied rather than the source instance, so the target catalog never
            // shares an object with the source perspective.
            var trafoSetClone = trafoSet.Clone();
            operations.Add(new CopyCoordinateSystemOperation(fromPerspective.Catalog, trafoSetClone));
            if (toPerspectiveHasNoMaster && toPerspective is ProjectPerspective)
            {
                operations.Add(new SetMasterCoordinateSystemOperation(trafoSetClone));
            }
        }

        if (operations.Any())
        {
            // All copies, and the master assignment, go through one history call as a single or
            // composite operation, so one undo reverts the whole copy.
            toPerspective.Catalog.History.Do(Operations.Operation.Factory.NewSingleOrCompositeOperation(operations), notification, OperationNotificationOptions.AutoRedoOnConflict);
        }
    }

    /// <summary>
    /// Copies the cscs models to another <paramref name="toPerspective"/>.
    /// </summary>
    public static void CopyCscsModels(IEnumerable<ICscsModel> cscsModels, IPerspective fromPerspective, IPerspective toPerspective, Action<IOperation> notification)
    {
        if (cscsModels == null) throw new ArgumentNullException(nameof(cscsModels));
        if (fromPerspective == null) throw new ArgumentNullException(nameof(fromPerspective));
        if (toPerspective == null) throw new ArgumentNullException(nameof(toPerspective));

        var operations = cscsModels
            .Where(cscsModel => CanCopy(cscsModel, toPerspective))
            .Select(cscsModel => new CopyCscsModelOperation(fromPerspective.Catalog, cscsModel.Clone()))
            .ToList();

        if (operations.Any())
        {
            toPerspective.Catalog.History.Do(Operations.Operation.Factory.NewSingleOrCompositeOperation(operations), notification, OperationNotificationOptions.AutoRedoOnConflict);
        }
    }

    /// <summary>
    /// Copies the geoid models to another <paramref name="toPerspective"/>.
    /// </summary>
    public static void CopyGeoidModels(IEnumerable<IGeoidModel> geoidModels, IPerspective fromPerspective, IPerspective toPerspective, Action<Operations.Contracts.IOperation> notification)
    {
        if (geoidModels == null) throw new ArgumentNullException(nameof(geoidModels));
        if (fromPerspective == null) throw new ArgumentNullException(nameof(fromPerspective));
        if (toPerspective == null) throw new ArgumentNullException(nameof(toPerspective));

        var operations = geoidModels
            .Where(geoidModel => CanCopy(geoidModel, toPerspective))
            .Select(geoidModel => new CopyGeoidModelOperation(fromPerspective.Catalog, geoidModel.Clone()))
            .Cast<Operations.Operation>()
            .ToList();

        if (operations.Any())
        {
            toPerspective.Catalog.History.Do(Operations.Operation.Factory.NewSingleOrCompositeOperation(operations), notification, OperationNotificationOptions.AutoRedoOnConflict);
        }
    }

    /// <summary>
    /// Imports the a cscs model.
    /// </summary>
    public static bool ImportCscsModel(IPerspective perspective)
    {
        if (perspective is null)
        {
            throw new ArgumentNullException(nameof(perspective));
        }

        return DataManager.TryImport(
            f => TryImportCscsFieldFile(f, perspective),
            new List<ExtensionFilter>
            {
                new ExtensionFilter(Properties.Resources.CscsFieldFile_FilterName, new[] { Properties.Resources.CscsFieldFile_FileExtension }),
            },
            Properties.Resources.Dialog_ImportFile_Title_CscsFieldFile,
            Properties.Resources.CoordinateSystemDataManager_ImportCscsModel_BusyIndicator_Message);
    }

    /// <summary>
    /// Imports the a geoid model.
    /// </summary>
    public static bool ImportGeoidModel(IPerspective perspective)
    {
        if (perspective is null)
        {
            throw new ArgumentNullException(nameof(perspective));
        }

        return DataManager.TryImport(
            f => TryImportGeoidFieldFile(f, perspective),
            new List<ExtensionFilter>
            {
                new ExtensionFilter(Properties.Resources.GeoidFieldFile_FilterName, new[] { Properties.Resources.GeoidFieldFile_FileExtension }),
            },
            Properties.Resources.CoordinateSystemDataManager_ImportGeoid_Dialog_FilterIndex_GeoidModel,
            Properties.Resources.CoordinateSystemDataManager_ImportGeoidModel_BusyIndicator_Message);
    }

    /// <summary>
    /// Tries to import the cscs field file.
    /// </summary>
    public static bool TryImportCscsFieldFile(string fileName, IPerspective perspective)
    {
        var cscsModels = perspective.QueryCache.CscsModels;

        // A field file that is already imported into the perspective is reported as an empty
        // import and not added again.
        if (cscsModels != null && CscsModelManager.Instance.TryGetCscsModel(cscsModels, fileName, out var cscsModel))
        {
            DataManager.NotifyEmptyImport(fileName);
            return false;
        }

        if (CscsModelManager.Instance.TryGetCscsFieldFileInfo(fileName, out var info) == false)
        {
            DataManager.NotifyEmptyImport(fileName);
            return false;
        }

        var name = Path.GetFileNameWithoutExtension(fileName);

        using (BusyManager.Instance.GetTicket(typeof(CoordinateSystemDataManager), Properties.Resources.CoordinateSystemDataManager_ImportCscsModel_BusyIndicator_Message))
        {
            // The country suffix is added only for a single named country. For None or
            // Multinational the file name alone is used, e.g. "grid" rather than "grid - Country".
            var newCscsModel = new CscsModel
            {
                Name = info.Country == CscsCountryKind.Undefined || info.Country == CscsCountryKind.Multinational
                    ? name
                    : string.Format(CultureInfo.InvariantCulture, "{0} - {1}", name, info.Country.GetTranslation()),
                ModelKind = info.ModelKind,
                FileName = fileName,
            };

            perspective.Catalog.History.Do(new ImportCscsModelOperation(newCscsModel));
        }
        return true;
    }

    /// <summary>
    /// Tries to import the geoid field file.
    /// </summary>
    public static bool TryImportGeoidFieldFile(string fileName, IPerspective perspective)
    {
        var geoidModels = perspective.QueryCache.GeoidModels;

        if (geoidModels != null && GeoidModelManager.Instance.TryGetGeoidModel(geoidModels, fileName, out var geoidModel))
        {
            DataManager.NotifyEmptyImport(fileName);
            return false;
        }

        if (GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(fileName, out var info) == false)
        {
            DataManager.NotifyEmptyImport(fileName);
            return false;
        }

        using (BusyManager.Instance.GetTicket(typeof(CoordinateSystemDataManager), Properties.Resources.CoordinateSystemDataManager_ImportGeoidModel_BusyIndicator_Message))
        {
            var newGeoidModel = new GeoidModel
            {
                Name = Path.GetFileNameWithoutExtension(fileName),
                CoordinateSystem = info.SystemKind,
                GeodeticDatum = info.SystemKind == CoordinateSystemKind.Geodetic2d ? GeodeticDatumKind.Horizontal : GeodeticDatumKind.Vertical,
                FileName = fileName,
            };

            perspective.Catalog.History.Do(new ImportGeoidModelOperation(newGeoidModel));
        }
        return true;
    }

    /// <summary>
    /// Exports the coordinate systems.
    /// </summary>
    public void Export(IEnumerable<TransformationSet> selectedTransformationSets, IPersistenceCatalog persistenceCatalog)
    {
        if (persistenceCatalog == null) throw new ArgumentNullException(nameof(persistenceCatalog));
        if (selectedTransformationSets == null) throw new ArgumentNullException(nameof(selectedTransformationSets));

        var exporters = GetDataExporters();

        var userFileSystem = UserFileSystemCache.Default;

        var savePicker = CreateSaveFileLocationPicker(exporters, userFileSystem);

        // Anything but an explicit true, including a closed dialog, cancels the export before any
        // state is touched.
        if (savePicker.ShowDialog(System.Windows.Application.Current.MainWindow) != true) return;

        var selectedDataExport = GetSelectedDataExport(savePicker, exporters);
        // An extension that maps to no exporter, or to an exporter without transformation set
        // support, ends the export silently, and the path is not remembered.
        if (selectedDataExport is not ITransformationSetExport selectedExporter) return;

        // The chosen file is stored with no expiry. CreateSaveFileLocationPicker and Import read
        // it back as the default location, but only while that file still exists.
#if OTHER_DOMAIN_VERSION
        userFileSystem.Set(SoftwarePaths.CoordinateSystemManager_ExportSelectedPath, savePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
#endif

        // When the descriptor yields no attendant, a plain ExportFolderAttendant on the target
        // folder is used instead, so the using block always has something to dispose.
#if OTHER_DOMAIN_VERSION
        var exportFolderAttendant = selectedDataExport.OverwritingDescriptor.CreateAttendant(() => System.Windows.Application.Current.MainWindow, string.Empty, Path.GetDirectoryName(savePicker.SelectedFile))
                                    ?? new ExportFolderAttendant(Path.GetDirectoryName(savePicker.SelectedFile));
#endif

#if OTHER_DOMAIN_VERSION
        using (exportFolderAttendant)
        using (BusyManager.Instance.GetTicket(typeof(CoordinateSystemDataManager), Properties.Resources.CoordinateSystemManager_BusyIndicator_ExportTransformationSet))
        {
            try
            {
                var selectedPath = Path.GetDirectoryName(savePicker.SelectedFile);

                var exportContext = PrepareDataContext(persistenceCatalog, selectedExporter as IDataPrerequisiteContainer, selectedTransformationSets);
                if (exportContext == null) return;

                // Exporters with a fixed file name get only the folder, because they pick the name
                // themselves; all others get the full chosen path.
                var result = selectedExporter.ExportTransformationSets(selectedDataExport.IsFixFilename ? selectedPath : savePicker.SelectedFile, selectedTransformationSets, exportContext);

                if (result == null) return;

                if (result.Exception != null)
                {
                    Logger.Error(result.Exception, Properties.Resources.CoordinateSystemDataManager_Export_CoordinateSystems_failed);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }
        }
#endif
    }

    /// <summary>
    /// Exports the database transformation sets.
    /// </summary>
    public void ExportDatabase(IPersistenceCatalog persistenceCatalog)
    {
        if (persistenceCatalog == null) throw new ArgumentNullException(nameof(persistenceCatalog));

        var exporters = GetDataExporters();

        var userFileSystem = UserFileSystemCache.Default;

        var savePicker = CreateSaveFileLocationPicker(exporters, userFileSystem);

        if (savePicker.ShowDialog(System.Windows.Application.Current.MainWindow) != true) return;

        // The shared TransformationSets list is emptied on every confirmed database export, even
        // when no exporter then matches.
        TransformationSets.Clear();

        var selectedDataExport = GetSelectedDataExport(savePicker, exporters);
        if (selectedDataExport == null) return;

        using (BusyManager.Instance.GetTicket(GetType(), Properties.Resources.Message_BusyMessage_Exporting))
        {
            try
            {
                var exportContext = DataContextFactory.FromCatalog(persistenceCatalog);

                // A database export includes only coordinate system entities: cscs models,
                // ellipsoids, transformations, projections, geoid models and transformation sets.
                exportContext.EntityFilter = e => e is ICscsModel || e is IEllipsoid || e is ITransformation || e is IProjection || e is IGeoidModel || e is ITransformationSet;

                var selectedPath = Path.GetDirectoryName(savePicker.SelectedFile);

                // Invalid prerequisites end the export without an audit entry. PrepareDataContext,
                // by contrast, ignores the result of the same check.
                if (selectedDataExport is IDataPrerequisiteContainer dataPrerequisiteContainer && DataPrerequisiteFeedbackProvider.HasValidDataPrerequisites(exportContext, dataPrerequisiteContainer) == false)
                {
                    return;
                }

                var dataExportResult = selectedDataExport.ExportCatalog(Path.GetFileName(savePicker.SelectedFile), selectedPath, exportContext);

                if (dataExportResult == null) return;

                if (dataExportResult.Exception != null)
                {
                    Logger.Error(dataExportResult.Exception, Properties.Resources.CoordinateSystemDataManager_Export_CoordinateSystems_failed);
                }

                // CompleteExport runs and the audit entry is written even when the result carries
                // an exception.
                dataExportResult.CompleteExport?.Invoke(exportContext);

                ExportResult.CreateAuditLogEntry(persistenceCatalog, dataExportResult);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }
        }
    }

    /// <summary>
    /// Imports the file.
    /// </summary>
    public ImportResult Import(IPersistenceCatalog persistenceCatalog, IList<IDataImport> dataImporters, out string selectedFile)
    {
        if (persistenceCatalog == null) throw new ArgumentNullException(nameof(persistenceCatalog));

        // The singleton list is cleared before each import so the importer fills it with this
        // file's sets only; callers holding the list see it emptied.
        TransformationSets.Clear();

#if OTHER_DOMAIN_VERSION
        return DataManager.Import(
            dataImporters,
            (fileName, dataImporter) => ImportCoordinateSystem(fileName, (ITransformationSetImport)dataImporter, persistenceCatalog),
            Properties.Resources.Dialog_ImportFile_Title,
            Properties.Resources.CoordinateSystemDataManager_Import_CoordinateSystems,
            SoftwarePaths.CoordinateSystemManager_ExportSelectedPath,
            out selectedFile);
#endif
#if !OTHER_DOMAIN_VERSION
        selectedFile = default;
        return default;
#endif
    }

    /// <summary>
    /// Imports the coordinate system.
    /// </summary>
    public ImportResult? ImportCoordinateSystem(string fileName, ITransformationSetImport importer, IPersistenceCatalog persistenceCatalog)
    {
        ImportResult? importResult = null;

        using (var busyTicket = BusyManager.Instance.GetTicket(GetType(), Properties.Resources.Dialog_ImportFile_Title, Properties.Resources.CoordinateSystemManager_BusyIndicator_ImportTransformationSet))
        {
            try
            {
                // A missing file returns null, not an error result.
                if (File.Exists(fileName))
                {
                    // ReSharper disable once AccessToDisposedClosure
                    Task.Run(() =>
                    {
                        var context = DataContextFactory.FromCatalog(persistenceCatalog);
                        importResult = importer.ImportTransformationSet(fileName, TransformationSets, context);
                    }).NonBlockingWait();
                }

                return importResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        return importResult;
    }
    #endregion Public methods

    #region Internal Methods

    internal static void ExportZip(string selectedPath, string exportFileName, IEnumerable<TransformationSet> selectedTransformationSets, IPersistenceCatalog persistenceCatalog)
    {
        // Each call works in its own uniquely named temp folder, so concurrent exports never share
        // files; the finally block removes it even when the export or zipping throws.
        var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        try
        {
            var selectedFile = Path.Combine(selectedPath, exportFileName);

            // ZipFile.CreateFromDirectory throws IOException if the target file already exists, so
            // an earlier archive with the same name is deleted first. That deletion happens before
            // the export runs, so a failed export still leaves no archive behind.
            if (File.Exists(selectedFile))
            {
                File.Delete(selectedFile);
            }

            Directory.CreateDirectory(tempFolder);
            var exportFolderAttendant = new ExportFolderAttendant(tempFolder);

            ExportCoordinateSystem(exportFolderAttendant, selectedTransformationSets, persistenceCatalog);

            // The archive contains whatever ExportCoordinateSystem wrote. If it returned early (no
            // exporter found, missing folder, null context), the result is an archive of an empty
            // folder.
            ZipFile.CreateFromDirectory(exportFolderAttendant.ExportPath, selectedFile);
        }
        finally
        {
            Directory.Delete(tempFolder, true);
        }
    }

    #endregion Internal Methods

    #region Private Methods

    private static SaveFileLocationPicker CreateSaveFileLocationPicker(IEnumerable<IDataExport> dataExporters, object cache)
    {
        // Provide file picker.
        var savePicker =
            new SaveFileLocationPicker
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Properties.Resources.Save_Dialog_Title),
            };

        // Filters are listed in the exporters' OrderIndex order. A fixed name is registered per
        // filter, with its extension stripped.
        foreach (var dataExport in dataExporters.OrderBy(i => i.OrderIndex))
        {
            foreach (var supportedFileType in dataExport.SupportedFileTypes)
            {
                var extensionFilter = new ExtensionFilter(supportedFileType.DisplayName, new[] { $"*.{supportedFileType.PrimaryFileExtension}" });

                savePicker.ExtensionFilters.Add(extensionFilter);

                if (dataExport.IsFixFilename)
                {
                    savePicker.FixedFileNames.TryAdd(extensionFilter, Path.GetFileNameWithoutExtension(dataExport.PredefinedFilename));
                }
            }
        }

        // The cache argument must be a FileSystemCache, or this cast throws.
#if OTHER_DOMAIN_VERSION
        var lastExportSelectedPath = ((FileSystemCache)cache).Get(SoftwarePaths.CoordinateSystemManager_ExportSelectedPath) as string;
#endif

#if OTHER_DOMAIN_VERSION
        if (lastExportSelectedPath != null && File.Exists(lastExportSelectedPath))
        {
            savePicker.SelectedFile = lastExportSelectedPath;
        }
#endif

        FeedbackProvider.AttachFeedback(savePicker);

        return savePicker;
    }

    private static void ExportCoordinateSystem(object exportFolderAttendant, IEnumerable<TransformationSet> selectedTransformationSets, object persistenceCatalog)
    {
        // Only the first registered transformation set exporter is used; with none, an error is
        // logged and nothing is written.
        var exportFormat = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExports<IDataExport>().Select(l => l.Value).OfType<ITransformationSetExport>().FirstOrDefault();

        if (exportFormat == null)
        {
            Logger.Error(Properties.Resources.TransformationsSetDataComponent_Export_failed_Missing_Import_and_Export_provider);
            return;
        }

        using (BusyManager.Instance.GetTicket(typeof(CoordinateSystemDataManager), Properties.Resources.Dialog_ImportFile_Title, Properties.Resources.CoordinateSystemManager_BusyIndicator_ExportTransformationSet))
        {
            try
            {
                if (Directory.Exists(((ExportFolderAttendant)exportFolderAttendant).ExportPath) == false) return;

                var exportContext = PrepareDataContext(persistenceCatalog, exportFormat as IDataPrerequisiteContainer, selectedTransformationSets);
                if (exportContext == null) return;

                // The flag is switched off while the exporter runs and back on afterwards, and a
                // single entry is then written here, only for a result without an exception.
                // Removing the toggle would let the context write its own entry as well.
                exportContext.CreateExportAuditLogEntry = false;
                var result = exportFormat.ExportTransformationSets(((ExportFolderAttendant)exportFolderAttendant).ExportPath, selectedTransformationSets, exportContext);
                exportContext.CreateExportAuditLogEntry = true;
                // result is dereferenced without a null check here, unlike in Export and
                // ExportDatabase; a null result throws and is logged by the catch below.
                if (result.Exception == null)
                {
                    ExportResult.CreateAuditLogEntry(exportContext, result);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }

    private static IEnumerable<IDataExport> GetDataExporters()
    {
        var exporters = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current
            .GetExports<ITransformationSetExport>().Select(l => l.Value).OfType<IDataExport>().Concat(Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExports<IDataExport>().Select(l => l.Value).Where(i => i is ITransformationSetExport).Select(i => i))
            .WhereNotNull().ToHashSet(Utility.Comparer.IdentityComparer<IDataExport>.Instance);

        // The archive and Infinity exporters are always offered, whatever is registered.
        exporters.Add(new ArchiveTrfSetDataExport());
        exporters.Add(new InfinityCoordinateSystemsDataExport());

        return exporters;
    }

    private static IDataExport? GetSelectedDataExport(object filePicker, IEnumerable<IDataExport> dataExporters)
    {
        var extension = Path.GetExtension(((FilePicker)filePicker).SelectedFile);

        if (extension == null) return null;

        IDataExport? selectedDataExport = null;

        foreach (var dataExport in dataExporters)
        {
            var fileExtensions = new List<string>();
            foreach (var supportedFileType in dataExport.SupportedFileTypes)
            {
                fileExtensions.AddRange(supportedFileType.Extensions);
            }

            // Extensions are compared without a leading dot and ignoring case, so ".TRF" matches
            // "trf". The first exporter in enumeration order wins, and enumerating a hash set
            // gives no defined order.
            if (new HashSet<string>(fileExtensions.Select(ft => ft.TrimStart('.')), StringComparer.InvariantCultureIgnoreCase).Contains(extension.TrimStart('.')))
            {
                selectedDataExport = dataExport;
                break;
            }
        }

        return selectedDataExport;
    }

    private static DataContext PrepareDataContext(object persistenceCatalog, object? dataPrerequisiteContainer, IEnumerable<TransformationSet> selectedTransformationSets)
    {
        var exportContext = DataContextFactory.FromCatalog((IPersistenceCatalog)persistenceCatalog);

        // A null or empty selection leaves the context without a filter, so the whole catalog is
        // exported.
        if (selectedTransformationSets != null && selectedTransformationSets.Any())
        {
            var entities = new StringIdSet(selectedTransformationSets.Select(er => er.Id));
            // The filter casts every entity to Identifyable and throws for one that is not.
            exportContext.EntityFilter = e => entities.Contains(((Identifyable)e).Id);
        }

        if (dataPrerequisiteContainer != null)
        {
            // The prerequisite check only shows feedback here; its result is ignored and the
            // context is returned anyway.
            DataPrerequisiteFeedbackProvider.HasValidDataPrerequisites(exportContext, (IDataPrerequisiteContainer)dataPrerequisiteContainer);
        }

        return exportContext;
    }

    #endregion Private Methods
}
