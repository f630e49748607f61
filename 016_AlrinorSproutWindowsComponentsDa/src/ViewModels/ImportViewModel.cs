/*
 * Drives an import dialog in which the user browses folders, picks files, sets importer-specific
 * options and runs an injected import function while progress is shown. A directory controller
 * owns the path, the file list, the selection and the subdirectory mode, and most properties here
 * forward to it and raise change notifications so bound views refresh. A selection change goes
 * from OnFileGridSelectionChanged to RaiseSelectionChangedEvents and then to
 * CheckAndNotifyOfImporter. That method resolves the importer for the selected file on the UI
 * thread and drops the cached options, so the Options getter rebuilds them for that importer.
 * ImportFile checks the selection and the options, shows progress, awaits the import function, and
 * closes the dialog only when some results are valid and none are invalid or empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Alrinor.Sprout.Windows.Controls.Converters;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed partial class ImportViewModel
    : ImportExportBaseViewModel,
      ILazyDetailSourceView,
      IFileSortingSource
    {
      #region Fields

      /// <summary>
      /// Evaluated only when an options view model is created for the selected file.
      /// </summary>
      private readonly Lazy<DataContext> context;
      /// <summary>
      /// Owns the current path, the listed items, the selection and the subdirectory mode; most
      /// properties here delegate to it.
      /// </summary>
      private readonly CurrentDirectoryController currentDirectoryController;
      /// <summary>
      /// Returned when nothing is selected or no importer-specific template is found.
      /// </summary>
      private readonly object? defaultTemplate;
      /// <summary>
      /// Resolves importers by name, supplies the importer list for the extension filter, and
      /// filters dependency files out of loaded listings.
      /// </summary>
      private readonly IImporterSource importerSource;
      /// <summary>
      /// Receives the selected items, the options (possibly null), the progress view model and the
      /// general options (or null); its result decides whether the dialog closes.
      /// </summary>
      private readonly Func<List<FileSystemItemViewModel>, IDataOptions, ProgressViewModel, GeneralImportOptionsViewModel, Task<DataImportResult>> importFunction;
      /// <summary>
      /// Looked up with keys of the form "ImportOptions_ViewModel_" plus the importer name.
      /// </summary>
      private readonly ResourceDictionary importOptionDictionary;
      private string allTypeDisplayName;
      private bool canLoadSubdirectories;
      /// <summary>
      /// Cached wrapper, replaced only when the selected file's importer name differs from the
      /// cached one.
      /// </summary>
      private ImporterViewModel? currentImporter;
      /// <summary>
      /// Importer last announced through a change notification; CheckAndNotifyOfImporter compares
      /// against it to skip redundant notifications.
      /// </summary>
      private ImporterViewModel? lastNotifiedCurrentImporter;
      /// <summary>
      /// Cached options; reset to null when the importer changes so the Options getter builds new
      /// ones.
      /// </summary>
      private DataOptionViewModelBase? options;
      private ProgressViewModel? progressViewModel;
      private ICommand? refreshFolderCommand;
      private string? selectedFilesText;
      private bool showOptions;
      private bool showProgressViewModel;
      private bool showThumbnailButtonPressed;
      private bool subdirectoryMode;
      /// <summary>
      /// Built once, on the first read of SupportedExtensions.
      /// </summary>
      private FileExtensionViewModel[]? supportedExtensions;
      /// <summary>
      /// Created on the first read of ThumbnailFiles, together with a filter that hides the parent
      /// entry.
      /// </summary>
      private CollectionViewSource? thumbnailsViewSource;
      #endregion Fields

      #region Public Properties

      public string AllTypeDisplayName
      {
        get => this.allTypeDisplayName;
        set => this.allTypeDisplayName = value;
      }

      /// <summary>
      /// Set by OnFileGridSorting: true unless the new sorting state is Descending, so an unsorted
      /// state also counts as ascending.
      /// </summary>
      public bool Asc { get; private set; }

      public bool CanCancel => true;


      /// <summary>
      /// Needs a cursor item and at least one supported file among the selected items; directories
      /// or unsupported files alone keep import disabled.
      /// </summary>
      public bool CanImportFile
      {
        get
        {
          return this.currentDirectoryController.SelectedFile != null
                 && this.currentDirectoryController.SelectedFileSystemItems.OfType<FileViewModel>().Any(f => f.Supported == true);
        }
      }

      public bool CanLoadSubdirectories
      {
        get => this.canLoadSubdirectories;
        private set
        {
          if (value.Equals(this.canLoadSubdirectories))
            return;

          this.canLoadSubdirectories = value;
          NotifyOfPropertyChange(nameof(CanLoadSubdirectories));
        }
      }

      /// <summary>
      /// True only when the options view model implements IDataImportOptionViewModel and allows it;
      /// otherwise ImportFile passes null for the general options.
      /// </summary>
      public bool CanShowGeneralImportOptions => this.options is IDataImportOptionViewModel optionViewModel && optionViewModel.CanShowGeneralImportOptions;
      /// <summary>
      /// Resolved from the selected file's importer name. Null when the selection is not a file or
      /// has no importer name. When the name lookup fails, the earlier wrapper is returned as it
      /// is. A new wrapper is made only when the name changes.
      /// </summary>
      public ImporterViewModel? CurrentImporter
      {
        get
        {
          if (this.SelectedFile is not FileViewModel fileViewModel
              || string.IsNullOrEmpty(fileViewModel.ImporterName))
            return null;

          if (this.currentImporter == null
              || this.currentImporter.Name != fileViewModel.ImporterName)
          {
            IDataImport dataImport;

            if (this.importerSource.TryGetImporterByName(fileViewModel.ImporterName, out dataImport) == false)
              return this.currentImporter;

            this.currentImporter = new ImporterViewModel(dataImport);
          }

          return this.currentImporter;
        }
      }

      /// <summary>
      /// With the options panel shown the file grid takes one column; without it the grid spans
      /// both.
      /// </summary>
      public int FileGridColumnSpan => this.showOptions ? 1 : 2;

      public IList<FileSystemItemViewModel> Files => this.currentDirectoryController.FileSystemItems;

      public GeneralImportOptionsViewModel GeneralImportOptions { get; } = new();

      /// <summary>
      /// Reads the project name from the current project document context, casting its perspective
      /// to ProjectPerspective.
      /// </summary>
      public string Header
      {
        get
        {
          var projectName = ((Alrinor.Sprout.Workspace.Project.ProjectPerspective)Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Perspective).ProjectMetadata.Name;
          return string.Format(CultureInfo.InvariantCulture, Resources.OpenFileControlViewModel_Importing_data_to_0, projectName);
        }
      }

      /// <summary>
      /// Three cases: no selection, the ".." parent entry, or a named item.
      /// </summary>
      public string MetadataFile
      {
        get
        {
          var fileSystemItem = this.SelectedFile;
          if (fileSystemItem == null)
            return Resources.ImportViewModel_MetadataFile_Details;

          if (fileSystemItem.Name == ".." )
            return Resources.ImportViewModel_MetadataFile_Details_for_parent_directory_;

          return string.Format(CultureInfo.InvariantCulture, Resources.ImportViewModel_MetadataFile_Details_for__0_, fileSystemItem.Name);
        }
      }

      /// <summary>
      /// Built for the cached currentImporter field and the selected file path, then seeded with
      /// the current selection. It reads the field rather than CurrentImporter, so the importer
      /// must already be resolved; CheckAndNotifyOfImporter does that before notifying Options. A
      /// null factory result is not cached, so the next read tries again.
      /// </summary>
      public DataOptionViewModelBase? Options
      {
        get
        {
          if (this.options != null)
            return this.options;

          var fileViewModel = this.SelectedFile as FileViewModel;
          if (fileViewModel == null || this.currentImporter == null)
            return null;

          this.options = (DataOptionViewModelBase?)OptionViewModelFactory.NewImportOptionsViewModel(
                         this.currentImporter.Importer,
                         fileViewModel.FullName,
                         this.context.Value);

          var localOptions = this.options;
          if (localOptions == null)
            return this.options;
          localOptions.SetSelection(this.currentDirectoryController.SelectedFileSystemItems);

          return this.options;
        }
      }

      /// <summary>
      /// Default template when nothing is selected; otherwise GetImportOptionsTemplate, which also
      /// falls back to the default.
      /// </summary>
      public object? OptionsTemplate
      {
        get
        {
          if (this.SelectedFile == null)
            return this.defaultTemplate;

          var fileViewModel = this.SelectedFile as FileViewModel;
          return this.GetImportOptionsTemplate(this.currentImporter?.Importer, fileViewModel?.FullName);
        }
      }

      public ProgressViewModel? ProgressViewModel
      {
        get
        {
          return this.progressViewModel;
        }
        set
        {
          if (this.progressViewModel == value)
            return;
          this.progressViewModel = value;
          NotifyOfPropertyChange(nameof(ProgressViewModel));
        }
      }

      /// <summary>
      /// Created on the first read and reused afterwards.
      /// </summary>
      public ICommand? RefreshFolderCommand =>
        this.refreshFolderCommand ?? (this.refreshFolderCommand = new DelegateCommand(this.OnRefreshFolderCommandExecuted));

      public FileSystemItemViewModel? SelectedFile
      {
        get
        {
          return this.currentDirectoryController.SelectedFile;
        }
        set
        {
          this.currentDirectoryController.SelectedFile = value;
        }
      }

      public FileExtensionViewModel? SelectedFileExtension
      {
        get
        {
          return this.currentDirectoryController.FileExtension;
        }
        set
        {
          if (this.currentDirectoryController.FileExtension == value)
            return;
          this.currentDirectoryController.FileExtension = value;
          NotifyOfPropertyChange(nameof(this.SelectedFileExtension));
        }
      }

      public string? SelectedFilesText
      {
        get { return this.selectedFilesText; }
        set
        {
          this.selectedFilesText = value;
          NotifyOfPropertyChange(nameof(this.SelectedFilesText));
        }
      }

      /// <summary>
      /// Ignores unchanged values and non-empty paths that are not existing directories. An empty
      /// value is accepted and turns CanLoadSubdirectories off; any accepted non-empty path turns
      /// it on.
      /// </summary>
      public string SelectedPath
      {
        get
        {
          return this.SelectedPathField;
        }
        set
        {
          if (this.SelectedPathField == value)
            return;

          if (!string.IsNullOrEmpty(value) && !Directory.Exists(value))
            return;

          this.SelectedPathField = value;
          NotifyOfPropertyChange(nameof(this.SelectedPath));
          NotifyOfPropertyChange(nameof(this.ThumbnailFiles));
          this.currentDirectoryController.Path = value;
          this.SetFavoriteIcon();
          this.CanLoadSubdirectories = !string.IsNullOrEmpty(value);
        }
      }

      /// <summary>
      /// True only when the cursor is a file whose full path the preview manager supports.
      /// </summary>
      public bool ShowImagePreview
      {
        get
        {
          if (this.currentDirectoryController.SelectedFile is not FileViewModel fileViewModel)
            return false;

          return FilePreviewManager.Instance.Supports(fileViewModel.FileInfo.FullName);
        }
      }

      public bool ShowOptions
      {
        get
        {
          return this.showOptions;
        }
        set
        {
          if (value.Equals(this.showOptions))
            return;

          this.showOptions = value;
          this.NotifyOfPropertyChange(nameof(this.ShowOptions));
          this.NotifyOfPropertyChange(nameof(this.FileGridColumnSpan));
        }
      }

      public bool ShowProgressViewModel
      {
        get
        {
          return this.showProgressViewModel;
        }

        set
        {
          if (this.showProgressViewModel == value)
            return;

          this.showProgressViewModel = value;
          this.NotifyOfPropertyChange(nameof(this.ShowProgressViewModel));
        }
      }

      /// <summary>
      /// Refresh re-raises notifications for every property, so ShowThumbnails and
      /// ShowThumbnailText update along with this one.
      /// </summary>
      public bool ShowThumbnailButtonPressed
      {
        get
        {
          return this.showThumbnailButtonPressed;
        }
        set
        {
          if (this.showThumbnailButtonPressed == value)
            return;

          this.showThumbnailButtonPressed = value;
          Refresh();
        }
      }

      public bool ShowThumbnails => this.ShowThumbnailButtonPressed;

      public string ShowThumbnailText
      {
        get
        {
          return this.ShowThumbnails ? Resources.ImportView_ShowDetails : Resources.ImportView_ShowThumbnail;
        }
      }

      /// <summary>
      /// Starts or stops subdirectory loading in the controller. Changes that start in the
      /// controller come back through OnIsInIncludeSubdirectoyModeChanged, which writes the field
      /// directly and so does not call Start or Stop again.
      /// </summary>
      public bool SubdirectoryMode
      {
        get
        {
          return this.subdirectoryMode;
        }
        set
        {
          if (value.Equals(this.subdirectoryMode))
            return;

          this.subdirectoryMode = value;
          this.NotifyOfPropertyChange(nameof(this.SubdirectoryMode));

          if (value == true)
            this.currentDirectoryController.StartAddSubdirectories();
          else
            this.currentDirectoryController.StopAddSubdirectories();
        }
      }

      /// <summary>
      /// Built once. The first entry is the "all types" entry with the flag set to true; it
      /// collects every raw-data filter across all importers. The remaining entries are one per
      /// group from DataImportGroupSelector, ordered by OrderIndex, and include the all-files
      /// importer when it is not null. The automation id replaces dots in the first primary
      /// extension, so ".abc" gives "_SupportedFileExtension__abc". The first build also selects
      /// the all-types entry.
      /// </summary>
      public FileExtensionViewModel[] SupportedExtensions
      {
        get
        {
          if (this.supportedExtensions != null)
            return this.supportedExtensions;

          var groups = this.importerSource.DataImporters.Concat(new[] { this.importerSource.AllFilesImporter }).WhereNotNull();
          var groupedDataImports = DataImportGroupSelector.GetGroups(groups.OrderBy(i => i.OrderIndex)).ToList();
          var extensions = new List<FileExtensionViewModel>
          {
            new(this.allTypeDisplayName,
              true,
              this.importerSource.DataImporters.SelectMany(i => i.SupportedFileTypes)
              .Where(f => f.IsRawDataFilter))
          };
          extensions.AddRange(groupedDataImports.Select(m => new FileExtensionViewModel(m.DisplayName, false, m.Extensions.Distinct())
          {
            AutomationId = $"_SupportedFileExtension_{m.Extensions.FirstOrDefault()?.PrimaryFileExtension?.Replace(".", "_")}"
          }));
          this.supportedExtensions = extensions.ToArray();
          this.SelectedFileExtension = extensions[0];
          NotifyOfPropertyChange(nameof(this.SelectedFileExtension));

          return this.supportedExtensions;
        }
      }

      /// <summary>
      /// A view over the same Files list, filtered by OnThumbnailFilter.
      /// </summary>
      public ICollectionView? ThumbnailFiles
      {
        get
        {
          if (this.thumbnailsViewSource == null)
          {
            this.thumbnailsViewSource = new CollectionViewSource
            {
              Source = this.Files
            };
            this.thumbnailsViewSource.Filter += this.OnThumbnailFilter;
          }

          return this.thumbnailsViewSource.View;
        }
      }

      #endregion Public Properties

      #region Public Methods

      /// <summary>
      /// Closes the screen with a false result.
      /// </summary>
      public void Cancel()
      {
        this.CloseScreen(false);
      }

      /// <summary>
      /// Acts only on directories, navigating the same way as a double-click; the return value
      /// tells whether navigation happened.
      /// </summary>
      public override bool DrillDown()
      {
        var selectedFile = this.SelectedFile;
        if (selectedFile is not DirectoryViewModel)
          return false;

        this.OnFileGridDoubleClick(selectedFile);
        return true;
      }

      /// <summary>
      /// Returns false when the current listing holds no ".." entry.
      /// </summary>
      public override bool DrillUp()
      {
        var parentDirectory = this.Files.FirstOrDefault(f => f.Name == "..");
        if (parentDirectory == null)
          return false;

        this.OnFileGridDoubleClick(parentDirectory);
        return true;
      }

      /// <summary>
      /// Returns silently when the selection has no files or no supported file.
      /// </summary>
      public async void ImportFile()
      {
        if (!this.currentDirectoryController.SelectedFileSystemItems.OfType<FileViewModel>().Any())
          return;

        if (this.currentDirectoryController.SelectedFileSystemItems.OfType<FileViewModel>().All(f => f.Supported != true))
          return;

        // Option errors are reported before any progress UI appears.
        if (this.options != null && this.options.HasErrors)
        {
          TaskDialog.ShowError(this.options.ErrorMessage);
          return;
        }

        // Copies the selection into a new list, so later grid changes do not change what is
        // imported.
        var selectedFiles = this.currentDirectoryController.SelectedFileSystemItems.ToList();
        // Network monitoring is on when any selected file's directory resolves to a universal
        // name; after the import, a detected network change triggers a warning.
        this.MonitorNetworkAddressChanges = selectedFiles.OfType<FileViewModel>().Any(
                f => FileUtils.TryGetUniversalName(f.FileInfo.DirectoryName, out _));
        // Null when no options view model exists.
        var options = (IDataOptions?)this.options?.CreateOptions();

        if (selectedFiles.Count > 0)
        {
          this.ProgressViewModel = new();
          this.ShowProgressViewModel = true;
        }

        var task = this.importFunction(selectedFiles, options, this.ProgressViewModel, this.CanShowGeneralImportOptions ? this.GeneralImportOptions : null);

        var taskResult = await task;

        this.ShowProgressViewModel = false;
        // The general options are rebuilt after every run, whatever the result.
        this.GeneralImportOptions.CreateOptions();

        // A null result leaves the dialog open with nothing reported.
        if (taskResult == null)
          return;

        if (this.MonitorNetworkAddressChanges && this.HasNetworkChanged)
          TaskDialog.ShowError(Resources.ImportView_NetworkAccess_Interrupted_DuringImport);

        // The dialog stays open when nothing is valid or when any result is invalid or empty, so
        // the user can adjust settings and try again.
        if (!taskResult.ValidImportResults.Any()
            || taskResult.InvalidImportResults.Any()
            || taskResult.EmptyImportResults.Any())
          return;

        // The folder is stored as a recent entry before the dialog closes.
        this.Storage.AddRecentEntry(this.currentDirectoryController.Path);
        TryClose();
      }

      /// <summary>
      /// Rows that are not directories are ignored; navigation goes through SelectedPath, which
      /// checks that the directory exists.
      /// </summary>
      public void OnFileGridDoubleClick(object clickedRowItem)
      {
        if (clickedRowItem is not DirectoryViewModel directoryViewModel)
          return;

        this.SelectedPath = directoryViewModel.FullName!;
      }

      public void OnFileGridSelectionChanged(IEnumerable<object> selectedItems)
      {
        // The controller updates its selection first, so the notifications and the text below read
        // the new state.
        this.currentDirectoryController.OnSelectionChanged(selectedItems);
        this.RaiseSelectionChangedEvents();
        // SelectedFile is the cursor, which changes often when
        // navigating the list -- it doesn't reflect all the selected items, which this
        // does.
        var selectedFileCount = this.currentDirectoryController.SelectedFileSystemItems.Count;
        // The count includes directories, but the size sums only files. For example, three files
        // of 1, 2 and 3 KB give a count of 3 and a total size formatted by DataSizeConverter in
        // the current UI culture.
        if (selectedFileCount == 0)
          this.SelectedFilesText = Resources.NoFileSelected;
        else if (selectedFileCount == 1)
          this.SelectedFilesText = Resources.OpenFileControlViewModel_1_file_selected;
        else
          this.SelectedFilesText = string.Format(CultureInfo.InvariantCulture,
                                                 Resources.OpenFileControlViewModel__0_files_selected,
                                                 this.currentDirectoryController.SelectedFileSystemItems.Count,
                                                 new DataSizeConverter().Convert(this.currentDirectoryController.SelectedFileSystemItems.OfType<FileViewModel>().Sum(f => f.FileSize), typeof(string), null, CultureInfo.CurrentUICulture));

        // Existing options follow the new selection without being rebuilt.
        this.options?.SetSelection(this.currentDirectoryController.SelectedFileSystemItems);
      }
      public void OnFileGridSorting(GridViewSortingEventArgs e)
      {
        this.Asc = e.NewSortingState != SortingState.Descending;
      }

      /// <inheritdoc/>
      public void OnSelectionChanging(Telerik.Windows.Controls.SelectionChangingEventArgs args)
      {
        // The whole change is vetoed if any added item is not selectable.
        if (args.AddedItems.OfType<FileSystemItemViewModel>().Any(i => !i.Selectable))
        {
          args.Cancel = true;
          return;
        }

        // Group rules apply only when the cursor item is a group-selection item.
        var masterFile = this.currentDirectoryController.SelectedFile as IGroupSelectionItem;
        if (masterFile == null)
          return;

        // Selection size after the change. For example, 1 selected plus 1 added gives 2, which
        // triggers the group check; swapping one item for another gives 1, which is always
        // allowed.
        var count = this.currentDirectoryController.SelectedFileSystemItems.Count - args.RemovedItems.Count + args.AddedItems.Count;
        if (count == 0)
          return;

        if (count == 1)
          return;

        // With two or more items selected, adding any item from another selection group than the
        // cursor's cancels the change.
        if (args.AddedItems.OfType<IGroupSelectionItem>().Any(f => f.SelectionGroup != masterFile.SelectionGroup))
          args.Cancel = true;
      }

      public void StartAddSubdirectories()
      {
        this.currentDirectoryController.StartAddSubdirectories();
      }
      #endregion Public Methods

      #region Explicit Interface Methods

      /// <summary>
      /// Loaded details may change file support or importer names, so the import state and the
      /// importer are evaluated again.
      /// </summary>
      void ILazyDetailSourceView.OnLazyDetailLoaded()
      {
        NotifyOfPropertyChange(nameof(this.CanImportFile));
        this.CheckAndNotifyOfImporter();
      }
      #endregion Explicit Interface Methods

      #region Protected Methods

      protected override void OnActivate()
      {
        // Hides progress left over from an earlier run before the screen activates.
        this.ShowProgressViewModel = false;
        base.OnActivate();
        this.OpenFileControlViewModelActivated();
      }

      protected override void OnDeactivate(bool close)
      {
        // Clears the selection text and deactivates the controller before the base deactivation.
        this.OpenFileControlViewModelDeactivated();
        base.OnDeactivate(close);
      }

      #endregion Protected Methods

      #region Private Methods

      /// <summary>
      /// Extra detail for a failure message; an empty string means no detail. Some formats are
      /// matched against localized display names or a fixed name and use the IDataImport overload.
      /// Two other fixed names expose the exception message, prefixed with ": ", but only for one
      /// specific exception type each.
      /// </summary>
      private static string GetCustomizedErrorMessage(ImportResult importResult)
      {
        var dataFormat = importResult.DataSource?.DataFormat;
        if (string.IsNullOrEmpty(dataFormat))
          return string.Empty;

        if (dataFormat == Resources.ColladaDisplayName
            || dataFormat == Resources.AutoCadDwgDisplayName
            || dataFormat == Resources.PlantFacilitiesExchangeDisplayName
            || dataFormat == Resources.FolioBookDisplayName
            || dataFormat == "Backup")
          return GetCustomizedErrorMessage(importResult, typeof(IDataImport));

        if (dataFormat == "OSKUR")
        {
          if (importResult.Exception is not NotSupportedException)
            return string.Empty;

          return ": " + importResult.Exception.Message;
        }

        if (dataFormat == "DisconnectedSiteBackup")
        {
          if (importResult.Exception is not ApplicationException)
            return string.Empty;

          return ": " + importResult.Exception.Message;
        }

        return string.Empty;
      }

      /// <summary>
      /// Includes the message only when the method that threw is declared on a type that
      /// declaringType can be assigned to; the inner message is added when one exists, otherwise an
      /// empty string is used.
      /// </summary>
      private static string GetCustomizedErrorMessage(ImportResult importResult, Type declaringType)
      {
        var exception = importResult.Exception;

        if (exception?.TargetSite != null && exception.TargetSite.DeclaringType.IsAssignableFrom(declaringType))
        {
          return string.Format(CultureInfo.CurrentCulture, Resources.ImportFailed_SubmessageFormat, exception.Message, exception.InnerException?.Message ?? string.Empty);
        }

        return string.Empty;
      }

      /// <summary>
      /// Keeps the customizer's existing special nodes and adds the exchange node. When a project
      /// document context exists, it also adds a node for each remote service whose exported client
      /// is present and whose saved settings hold the required user and password or tokens.
      /// </summary>
      private static IFileSystemTreeCustomizer GetCustomizer()
      {
        var fileSystemTreeCustomizer = new FileSystemTreeCustomizer("FileTreeViewModel");

        var specialNodes = new List<IDirectoryTreeSpecialNode>();
        if (fileSystemTreeCustomizer.SpecialNodes != null)
          specialNodes.AddRange(fileSystemTreeCustomizer.SpecialNodes);

        specialNodes.Add(new AlrinorExchangeNode());

        var documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        if (documentContextManager.TryGetProjectDocumentContext(out IDocumentContext documentContext))
        {
          // When the current settings are null, every credential check fails; only the telematics
          // node, and the gateway node if its client is already logged in, can still be added.
          var settingGovernor = Alrinor.Sprout.Workspace.SettingGovernor.Get<ServiceSettings>();

          var telematicsService = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<ITelematicsService>().Value;
          if (telematicsService != null)
            specialNodes.Add(new TelematicsImportNode(documentContext, telematicsService));

          var bricsys247Credentials = settingGovernor.Current?.Bricsys247;
          if (bricsys247Credentials != null
              && !string.IsNullOrEmpty(bricsys247Credentials.User)
              && !string.IsNullOrEmpty(bricsys247Credentials.EncryptedPassword))
          {
            var bricsys247Client = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IBricsys247Client>().Value;
            if (bricsys247Client != null)
              specialNodes.Add(new Bricsys247ImportNode(documentContext, bricsys247Client));
          }

          var bim360Settings = settingGovernor.Current?.AutodeskBim360DocumentManagement;
          if (bim360Settings != null
              && !string.IsNullOrEmpty(bim360Settings.AccessToken)
              && !string.IsNullOrEmpty(bim360Settings.RefreshToken))
          {
            var bim360Client = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IAutodeskBim360Client>().Value;
            if (bim360Client != null)
              specialNodes.Add(new AutodeskBim360ImportNode(documentContext, bim360Client));
          }

          // The gateway node is added for a URL with federated identity, for a URL with full
          // credentials and connect-on-startup, or when the client is already logged in.
          var bimWSG = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IBentleyWSGClient>().Value;
          if (bimWSG != null)
          {
            var bentleyWebServicesGateway = settingGovernor.Current?.BentleyWebServicesGateway;
            var useFederatedIdentity = bentleyWebServicesGateway != null
                                       && !string.IsNullOrEmpty(bentleyWebServicesGateway.Url)
                                       && bentleyWebServicesGateway.UseFederatedIdentity;
            var connectOnStartup = bentleyWebServicesGateway != null
                                   && !string.IsNullOrEmpty(bentleyWebServicesGateway.Url)
                                   && !string.IsNullOrEmpty(bentleyWebServicesGateway.Credentials?.User)
                                   && !string.IsNullOrEmpty(bentleyWebServicesGateway.Credentials?.EncryptedPassword)
                                   && bentleyWebServicesGateway.ConnectOnStartup;

            if (connectOnStartup || useFederatedIdentity || bimWSG.IsLoggedIn)
              specialNodes.Add(new BentleyProjectWiseImportNode(documentContext, bimWSG));
          }

          var procoreSettings = settingGovernor.Current?.Procore;
          if (procoreSettings != null
              && !string.IsNullOrEmpty(procoreSettings.AccessToken)
              && !string.IsNullOrEmpty(procoreSettings.RefreshToken))
          {
            var procoreClient = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IProcoreClient>().Value;
            if (procoreClient != null)
              specialNodes.Add(new ProcoreImportNode(documentContext, procoreClient));
          }
        }

        // Replaces the customizer's nodes with the merged list.
        fileSystemTreeCustomizer.SpecialNodes = specialNodes.ToArray();

        return fileSystemTreeCustomizer;
      }

      private void CheckAndNotifyOfImporter()
      {
        // Runs on the UI thread. It skips notifying when the importer equals the last announced
        // one and that one is null or cacheable. A non-cacheable importer is announced again on
        // every call, which drops the options so they are rebuilt for the new selection. Reading
        // CurrentImporter first updates the cached field, so the rebuilt options use the new
        // importer.
        Execute.BeginOnUIThread(() =>
        {
          var newImporter = CurrentImporter;
          if (object.Equals(newImporter, this.lastNotifiedCurrentImporter)
              && (this.lastNotifiedCurrentImporter == null || this.lastNotifiedCurrentImporter.IsCacheable))
            return;

          NotifyOfPropertyChange(nameof(CurrentImporter));
          this.lastNotifiedCurrentImporter = newImporter;
          this.options = null;
          NotifyOfPropertyChange(nameof(this.Options));
          NotifyOfPropertyChange(nameof(this.OptionsTemplate));
          NotifyOfPropertyChange(nameof(this.CanShowGeneralImportOptions));
        });
      }

      private object? GetImportOptionsTemplate(IDataImport? dataImport, string? fileName)
      {
        // A container importer is narrowed to the importer for this particular file before the
        // lookup.
        if (dataImport is IDataImportContainer container && !String.IsNullOrEmpty(fileName))
          dataImport = container.GetDataImport(fileName);
        if (dataImport == null)
          return this.defaultTemplate;

        var key = "ImportOptions_ViewModel_" + dataImport.Name;
        // An importer named "Xyz" gives the key "ImportOptions_ViewModel_Xyz"; a missing key or a
        // value that is not a DataTemplate falls back to the default template.
        return this.importOptionDictionary[key] as DataTemplate ?? this.defaultTemplate;
      }

      private bool IsImage(FileSystemItemViewModel? vm)
      {
        if (vm is not FileViewModel fileViewModel)
          return false;

        return fileViewModel.IsImage;
      }

      /// <summary>
      /// Removes from the loaded batch every file that any filtering importer reports as a
      /// dependency, so only primary files are listed. For example, if the batch holds A and B and
      /// an importer reports B, only A remains. Full names are compared case-insensitively in the
      /// current culture.
      /// </summary>
      private void OnFileSystemsItemsLoaded(object sender, FileSystemsItemsLoadedEventArgs eventArgs)
      {
        if (eventArgs == null)
          return;

        if (eventArgs.FileSystemItemViewModels == null || eventArgs.FileSystemItemViewModels.Count == 0)
          return;

        var dependencyFileNames = eventArgs.FileSystemItemViewModels.OfType<FileViewModel>().Select(f => f.FullName).ToList();
        if (dependencyFileNames.Count == 0)
          return;

        foreach (var importer in this.importerSource.DataImporters.OfType<IDataImportFileFilter>())
        {
          var dependencyFiles = importer.FilterDependencyFiles(dependencyFileNames).ToHashSet(StringComparer.CurrentCultureIgnoreCase);
          if (dependencyFiles.Count <= 0)
            continue;

          eventArgs.FileSystemItemViewModels.RemoveWhere(f =>
          {
            if (f is not FileViewModel fileViewModel)
              return false;

            return dependencyFiles.Contains(fileViewModel.FullName);
          });
        }
      }

      /// <summary>
      /// Copies the controller's mode into the field without going through the setter, so
      /// subdirectory loading is not started or stopped again.
      /// </summary>
      private void OnIsInIncludeSubdirectoyModeChanged(object sender, EventArgs e)
      {
        this.subdirectoryMode = this.currentDirectoryController.IsInIncludeSubdirectoyMode;
        this.NotifyOfPropertyChange(nameof(this.SubdirectoryMode));
      }

      private void OnRefreshFolderCommandExecuted(object o)
      {
        // The path is captured before the task starts, so a later navigation does not change which
        // folder is refreshed.
        var folder = SelectedPath;
        // On a background task, clears cached check results for the folder, and for its subfolders
        // when in subdirectory mode, then reloads the controller. It does nothing if the folder no
        // longer exists, and errors are logged by the continuation.
        var task = Task.Factory.StartNew(() =>
        {
          var directoryInfo = new DirectoryInfo(folder);
          if (directoryInfo.Exists == false)
            return;
          var includeSubdirectories = this.currentDirectoryController.IsInIncludeSubdirectoyMode;
          Cache.Instance.ClearCheckFileResultsForDirectory(directoryInfo, includeSubdirectories);
          this.currentDirectoryController.Refresh();
        }).ContinueWithErrorLogging();
      }

      /// <summary>
      /// Items that are not file system items keep the default acceptance; the ".." entry is
      /// hidden.
      /// </summary>
      private void OnThumbnailFilter(object sender, FilterEventArgs e)
      {
        if (e.Item is not FileSystemItemViewModel fileSystemItemViewModel)
          return;

        e.Accepted = !string.Equals(fileSystemItemViewModel.Name, "..");
      }

      private void OpenFileControlViewModelActivated()
      {
        // Reading this builds the list on first activation. Each activation then applies the first
        // (all-types) entry as the filter, replacing any earlier choice.
        var supportedExtensions = this.SupportedExtensions;
        if (supportedExtensions == null)
          return;
        this.currentDirectoryController.FileExtension = supportedExtensions.FirstOrDefault();
      }

      private void OpenFileControlViewModelDeactivated()
      {
        // Writes the field directly, so no change notification is raised.
        this.selectedFilesText = null;
        this.currentDirectoryController.Deactivate();
      }

      private void RaiseSelectionChangedEvents()
      {
        NotifyOfPropertyChange(nameof(this.SelectedFile));

        NotifyOfPropertyChange(nameof(this.MetadataFile));

        NotifyOfPropertyChange(nameof(this.CanImportFile));

        NotifyOfPropertyChange(nameof(this.ShowImagePreview));

        // Called last because it queues its work on the UI thread instead of running at once.
        this.CheckAndNotifyOfImporter();
      }
      #endregion Private Methods
    }
}
