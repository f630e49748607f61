using Application = System.Windows.Application;
using LogManager = NLog.LogManager;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Tools.ImageManager.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.ImageManager.Views;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.Map;
// (namespace in no part) using Alrinor.Sprout.Windows.Presentation.CustomCoordinateSystems;
// (namespace in no part) using Alrinor.Sprout.Windows.Presentation.SpatialObjectLibrary;
// (namespace in no part) using Alrinor.Sprout.Windows.Presentation.Terrazo;

namespace Alrinor.Sprout.Windows.Components.Tools.ImageManager
{
    public sealed class ImageDataManager
    {
        #region Fields

        /// <summary>
        /// Lazy creates the single instance on first access and is thread-safe by default.
        /// </summary>
        private static readonly Lazy<ImageDataManager> InstanceField = new Lazy<ImageDataManager>(() => new ImageDataManager());
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="ImageDataManager"/> class from being created.
        /// </summary>
        private ImageDataManager()
        {
        }

        #endregion

        #region Properties

        #region Instance

        /// <summary>
        /// Gets the instance of the <see cref="ImageDataManager"/>.
        /// </summary>
        /// <value>
        /// The <see cref="ImageDataManager"/> instance.
        /// </value>
        public static ImageDataManager Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Import

        /// <summary>
        /// Opens the import selection file dialog and starts the import process if a file was selected.
        /// </summary>
        /// <param name="catalog"> The catalog to import to. </param>
        /// <param name="dataImporters"> The importers. </param>
        public void Import(IPersistenceCatalog catalog, IList<IDataImport> dataImporters)
        {
            // A missing catalog or an empty importer list ends the call without opening the
            // dialog.
            if (catalog == null || dataImporters == null || dataImporters.Count == 0)
            {
                return;
            }

            var allImporterViewModels = dataImporters.Select(i => new ImporterViewModel(
                i.DisplayName,
                i.Name,
                i.SupportedFileTypes,
                f => this.ImportImage(f, (IImageImport)i, catalog))).ToList();

            var filePicker = new OpenFileLocationPicker()
            {
#if OTHER_DOMAIN_VERSION
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer("{201B4122-E869-4D6F-BA4D-33148196E68A}".ToGuid()),
#endif
                ActionButtonText = Properties.Resources.Import,
                MultiSelection = true
            };

            // All files
            var filter = dataImporters.SelectMany(d => d.SupportedFileTypes).Select(s => this.GetExtensionsFilter(s.Extensions)).ToArray();

            // The combined filter listing every supported extension is only worth offering when
            // there is more than one importer to merge.
            if (dataImporters.Count > 1)
            {
                filePicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.ImageDataManager_Import_Images, filter));
            }

            // Specific files.
            foreach (var importer in dataImporters)
            {
                foreach (var type in importer.SupportedFileTypes)
                {
                    // Each file type gets its own filter entry, so one importer with several types
                    // adds several entries.
                    filePicker.ExtensionFilters.Add(new ExtensionFilter(type.DisplayName, new[] { this.GetExtensionsFilter(type.Extensions) }));
                }
            }

            // Initialize last selected filename if available
            var userCache = UserFileSystemCache.Default;
            var fileName = userCache.Get("ALRINOR_IMAGE_IMPORTLAST_FILENAME") as String;
            // The remembered path is only preselected if the file still exists; a moved or deleted
            // file is ignored.
            if (fileName != null && File.Exists(fileName ))
            {
                filePicker.SelectedFile = fileName;
            }

            // DataTypes options
            var imageImportExportOptionsView = new ImageImportExportOptionsView();
            var imageImportExportOptionsViewModel = new ImageImportExportOptionsViewModel();
            var importOptions = this.GetImportOptions();

            if (importOptions != null)
            {
                // A stored unit that matches none of the offered units leaves SelectedUnit null,
                // and the stored unit is then written back unchanged.
                imageImportExportOptionsViewModel.SelectedUnit =
                    imageImportExportOptionsViewModel.Units.FirstOrDefault(u => u.Value.Equals(importOptions.LinearUnit));
            }
            else
            {
                // Nothing stored yet, so defaults are used and the picker keeps its own default
                // unit.
                importOptions = new ImageImportOptions();
            }

            ViewModelBinder.Bind(imageImportExportOptionsViewModel, imageImportExportOptionsView, null);
            filePicker.SpecialAreaControl = imageImportExportOptionsView;

            filePicker.ShowPreview = true;
            FeedbackProvider.AttachFeedback(filePicker);
            var result = filePicker.ShowDialog(Application.Current.MainWindow);
            if (result != true)
            {
                return;
            }

            // SelectedFile is checked on its own, so a vanished first file cancels the whole
            // import even if other selected files still exist.
            if (!File.Exists(filePicker.SelectedFile))
            {
                return;
            }

            // Get the file extension of the selected file.
            var extension = Path.GetExtension(filePicker.SelectedFile);
            // Path.GetExtension returns null only for a null path; a file without an extension
            // gives an empty string and then fails the importer match.
            if (extension == null)
            {
                return;
            }

            // Find importers compatible with selected file.
            var selectedImporter = allImporterViewModels.FirstOrDefault(i => i.SupportsFileExtension(extension));
            if (selectedImporter == null)
            {
                return;
            }

            if (imageImportExportOptionsViewModel.SelectedUnit != null)
            {
                importOptions.LinearUnit = (LinearUnit)imageImportExportOptionsViewModel.SelectedUnit.Value;
            }
            // The unit choice and the last file name are saved before the import starts, so they
            // persist even if every file later fails to import.
            WriteImportOptions(importOptions);

            userCache.Set("ALRINOR_IMAGE_IMPORTLAST_FILENAME", filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);

            // The dialog is closed by the time this task runs; the import runs off the UI thread,
            // and the busy ticket is released by the using block even when an importer throws.
            Task.Factory.StartNew(() =>
                                        {
                                            using (var ticket = Alrinor.Sprout.Windows.BusyManager.Instance.GetTicket(this.GetType(), "Import"))
                                            {
                                                // With multi-selection, SelectedFiles holds every
                                                // picked file; SelectedFile is only the fallback
                                                // when that list is empty. Each picked file goes to
                                                // the importer matched by its own extension, and a
                                                // file that no importer supports is skipped.
                                                if (filePicker.SelectedFiles.Any())
                                                {
                                                    foreach (var file in filePicker.SelectedFiles)
                                                    {
                                                        var fileImporter = allImporterViewModels.FirstOrDefault(i => i.SupportsFileExtension(Path.GetExtension(file)));
                                                        if (fileImporter != null)
                                                        {
                                                            fileImporter.ImportAction(file);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    selectedImporter.ImportAction(filePicker.SelectedFile);
                                                }
                                            }
                                        });
        }

        #endregion

        #region Helper methodes

        /// <summary>
        /// Gets the extensions/filter string.
        /// </summary>
        /// <param name="extensions">The extensions.</param>
        /// <returns> Composed extension filter string. </returns>
        private string GetExtensionsFilter(IEnumerable<string> extensions)
        {
            // Prefixes each extension with a wildcard and joins with semicolons, e.g. ".png" and
            // ".tif" become "*.png;*.tif". This assumes the extensions already carry their leading
            // dot.
            var list = extensions.Select(extension => extension.Insert(0, "*")).ToList();
            return string.Join(";", list);
        }

        private ImageImportOptions GetImportOptions()
        {
            ImageImportOptions importOptions = null;

            var activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                // Both reading and writing options need an active session, so Import throws here
                // before the dialog opens when none is active.
                throw new ActiveSessionRequiredException();
            }

#if OTHER_DOMAIN_VERSION
            var globalCatalogPerspective = (GlobalCatalogPerspective)activeSession[GlobalCatalogPerspective.PerspectiveName];
#endif
#if OTHER_DOMAIN_VERSION
            using (var opUnit = (ICatalogOperationUnit)globalCatalogPerspective.Catalog.BeginRead())
            {
                var settings = opUnit.Get<GenericSettings, String>("ALRINOR_IMAGE_IMPORT_OPTIONS");
                if (settings != null)
                {
                    if (settings.Properties.ContainsKey("DATA"))
                    {
                        // The options are stored as a serialized byte array under the "DATA" key;
                        // a settings entry without that key yields null, as if nothing were
                        // stored.
                        importOptions = BinaryConverter.FromByteArray<ImageImportOptions>((Byte[])settings.Properties["DATA"]);
                    }
                }
            }
#endif

            return importOptions;
        }

        /// <summary>
        /// Imports a file using the selected or matching <see cref="IImageImport"/> implementation.
        /// </summary>
        /// <param name="fileName">
        /// Full path to the file to be imported.
        /// </param>
        private void ImportImage(string fileName, IImageImport imageImport, IPersistenceCatalog catalog)
        {
            try
            {
                // Import a file if it exists.
                if (File.Exists(fileName))
                {
                    // Create and execute a data context.
                    var context = DataContextFactory.FromCatalog(catalog);
                    // The options are read back from the catalog for each file rather than taken
                    // from the dialog, so they are the values WriteImportOptions stored before the
                    // task began.
                    context.Options = this.GetImportOptions();
                    var result = imageImport.ImportImage(fileName, context);

                    // An exception during import will bubble up as it will be reported with the result.
                    // Simply log it here.
                    if (result.Exception != null)
                    {
                        Logger.Error(result.Exception, "Error during ImportImage.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Catch any error and log it to prevent a crash.
                Logger.Error(ex);
            }
        }

        private void WriteImportOptions(ImageImportOptions importOptions)
        {
            var created = false;

            var activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

#if OTHER_DOMAIN_VERSION
            var globalCatalogPerspective = (GlobalCatalogPerspective)activeSession[GlobalCatalogPerspective.PerspectiveName];
#endif

#if OTHER_DOMAIN_VERSION
            using (var opUnit = (ICatalogOperationUnit)globalCatalogPerspective.Catalog.BeginReadWrite())
            {
                var settings = opUnit.Get<GenericSettings, String>("ALRINOR_IMAGE_IMPORT_OPTIONS");
                if (settings == null)
                {
                    settings = new GenericSettings("ALRINOR_IMAGE_IMPORT_OPTIONS")
                    {
                        Properties = new Dictionary<string, object>()
                    };
                    created = true;
                }

                var data = BinaryConverter.ToByteArray(importOptions);
                settings.Properties["DATA"] = data;
                // The second argument is true only when the settings entry already existed, so a
                // new entry is added and an existing one is replaced.
                opUnit.Put(settings, !created);
            }
#endif
        }
         #endregion

        #endregion
    }
}
