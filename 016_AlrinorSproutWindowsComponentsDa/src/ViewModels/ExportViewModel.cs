using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using JetBrains.Annotations;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using IObjectReference = Alrinor.Sprout.Model.IObjectReference;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
//using Alrinor.Sprout.Windows.Workspace.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Telerik.Windows.Controls;
using Execute = Caliburn.Micro.Execute;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  public sealed partial class ExportViewModel : ImportExportBaseViewModel, IFileSortingSource
  {
    private static readonly Logger Logger;
    private readonly DataContext context;
    private readonly CurrentDirectoryController currentDc;
    private readonly object defaultTemplate;
    private readonly Lazy<IList<ExporterViewModel>> exporter;
    private readonly ResourceDictionary exportOptionDictionary;
    private readonly bool writeExportAuditLogEntry;
    private bool asc;
    private bool canEditCreateSubdirectory;
    private bool canExportFile;
    private ISpecialExportDestination currentSpecialExportDestination;
    private string fileName;
    private DataOptionViewModelBase options;
    private object optionsTemplate;
    private ExporterViewModel previousExporter;
    private ProgressViewModel progressViewModel;
    private ExporterViewModel selectedExporter;
    private bool showProgressViewModel;
    private readonly GeneralExportOptionsViewModel generalExportOptions;
    private FileSystemItemViewModel selectedFile;

    /// <summary>
    ///   Creates a new instance of the <see cref="ExportViewModel" /> class.
    /// </summary>
    /// <param name="dataContext">
    ///   The <see cref="DataContext" /> required to initialize the export options.
    /// </param>
    /// <param name="references">
    ///   A collection of <see cref="IObjectReference" /> items representing the entities to be exported.
    /// </param>
    internal ExportViewModel(DataContext dataContext, ICollection<IObjectReference> references)
      : this(dataContext, references, false) {}

    /// <summary>
    ///   Creates a new instance of the <see cref="ExportViewModel" /> class.
    /// </summary>
    /// <param name="dataContext">
    ///   The <see cref="DataContext" /> required to initialize the export options.
    /// </param>
    /// <param name="references">
    ///   A collection of <see cref="IObjectReference" /> items representing the entities to be exported.
    /// </param>
    /// <param name="selectedSpecialDirectoryKey">
    ///   The key of the special export node to select.
    /// </param>
    internal ExportViewModel(DataContext dataContext, ICollection<IObjectReference> references, string selectedSpecialDirectoryKey)
      : this(dataContext, references)
    {
      if (string.IsNullOrWhiteSpace(selectedSpecialDirectoryKey))
      {
        return;
      }

      // The key must match exactly. An unknown key leaves the startup selection unchanged.
      var startupNode = Storage.SpecialNodes.FirstOrDefault(x => x.SpecialDirectoryKey.Equals(selectedSpecialDirectoryKey));

      if (startupNode != null)
      {
        var nodeIndex = Array.IndexOf(Storage.SpecialNodes, startupNode);
        // The second tuple value is 0, which selects the first entry below the node.
        Storage.StartupIndex = new Tuple<int, int>(nodeIndex, 0);
      }
    }

    public bool Asc
    {
      get
      {
        return asc;
      }

      private set
      {
        asc = value;
      }
    }

    public bool CanCancel
    {
      get
      {
        return true;
      }
    }

    public bool CanEditCreateSubdirectory
    {
      get
      {
        return canEditCreateSubdirectory;
      }

      [UsedImplicitly]
      set
      {
        if (value == canEditCreateSubdirectory)
        {
          return;
        }

        canEditCreateSubdirectory = value;
        NotifyOfPropertyChange(() => CanEditCreateSubdirectory);
      }
    }

    /// <summary>
    ///   Gets a value that indicates whether the user can currently attempt to export a file to a valid destination.
    /// </summary>
    public bool CanExportFile
    {
      get
      {
        return canExportFile;
      }

      private set
      {
        if (value.Equals(canExportFile))
        {
          return;
        }

        canExportFile = value;
        NotifyOfPropertyChange(() => CanExportFile);
      }
    }

    public bool CanSelectExporter
    {
      get
      {
        if (currentSpecialExportDestination != null)
        {
          return !currentSpecialExportDestination.HasExclusiveExporter;
        }

        return true;
      }
    }

    public bool CanShowCreateArchive
    {
      get
      {
        if (currentSpecialExportDestination != null && !currentSpecialExportDestination.CanCreateArchive)
        {
          return false;
        }

        // Archive creation needs both the destination's permission and general options that allow
        // it. Any other options type hides it.
        return Options is GeneralExportOptionsViewModel exportOptions ? exportOptions.CanCreateArchive : false;
      }
    }

    /// <summary>
    ///   Gets a value that indicates whether the user can create a subdirectory for the exported file(s).
    /// </summary>
    public bool CanShowCreateSubdirectory
    {
      get
      {
        return currentSpecialExportDestination == null;
      }
    }

    /// <summary>
    ///   Gets a value that indicates whether the 'General Export Options' control should be displayed.
    /// </summary>
    public bool CanShowGeneralExportOptions
    {
      get
      {
        if (CanShowCreateSubdirectory || CanShowCreateArchive)
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    ///   Gets a value that indicates whether the 'Show Options' button should be visible.
    /// </summary>
    public bool CanShowOptions
    {
      get
      {
        if (currentSpecialExportDestination != null)
        {
          return !currentSpecialExportDestination.HasExclusiveExporter;
        }

        return true;
      }
    }

    public string ExclusiveExporterDisplayName
    {
      get
      {
        if (currentSpecialExportDestination != null)
        {
          return (string) currentSpecialExportDestination.ExclusiveExporterDisplayName;
        }

        return string.Empty;
      }
    }

    public IList<ExporterViewModel> Exporter
    {
      get
      {
        return exporter.Value;
      }
    }

    public string FileName
    {
      get
      {
        return fileName;
      }

      set
      {
        if (string.Equals(fileName, value))
        {
          return;
        }

        fileName = value;
        NotifyOfPropertyChange(() => FileName);

        StartUpdateCanExportFile();
      }
    }

    public Visibility FilenameLabelVisibility
    {
      get
      {
        if (IsFixFilename)
        {
          return Visibility.Visible;
        }

        return Visibility.Collapsed;
      }
    }

    public Visibility FilenameTextBoxVisibility
    {
      get
      {
        if (IsFixFilename)
        {
          return Visibility.Collapsed;
        }

        return Visibility.Visible;
      }
    }

    public IList<FileSystemItemViewModel> Files
    {
      get
      {
        return currentDc.FileSystemItems;
      }
    }

    public GeneralExportOptionsViewModel GeneralExportOptions
    {
      get
      {
        return generalExportOptions;
      }
    }

    public string Header
    {
      get
      {
        return Resources.Header_Export;
      }
    }

    public bool IsFileNameEnabled
    {
      get
      {
        if (currentSpecialExportDestination != null
            && currentSpecialExportDestination.HasExclusiveExporter)
        {
          // With an exclusive exporter the file name stays editable whatever the options say.
          return true;
        }

        DataOptionViewModelBase exportOptions = Options;

        if (exportOptions != null)
        {
          return exportOptions.IsFileNameEnabled;
        }

        return true;
      }
    }

    public bool IsFixFilename
    {
      get
      {
        if (currentSpecialExportDestination != null)
        {
          if (currentSpecialExportDestination.HasExclusiveExporter)
          {
            return false;
          }
        }

        ExporterViewModel selectedExporter = this.selectedExporter;

        IDataExport exporter = selectedExporter != null ? selectedExporter.Exporter : null;

        if (exporter == null)
        {
          // With no exporter selected the name is treated as fixed, so the text box is hidden.
          return true;
        }

        return exporter.IsFixFilename;
      }
    }

    public DataOptionViewModelBase Options
    {
      get
      {
        if (options == null)
        {
          // Options are created on first access, so an exporter must be selected by then.
          options = (DataOptionViewModelBase) OptionViewModelFactory.NewExportOptionsViewModel(selectedExporter.Exporter.Name, context);
        }

        return options;
      }
    }

    public object OptionsTemplate
    {
      get
      {
        return optionsTemplate;
      }

      set
      {
        if (optionsTemplate == value)
        {
          return;
        }

        optionsTemplate = value;
        NotifyOfPropertyChange(() => OptionsTemplate);
      }
    }

    public string PredefinedFilename
    {
      get
      {
        ExporterViewModel selectedExporter = this.selectedExporter;

        IDataExport exporter = selectedExporter != null ? selectedExporter.Exporter : null;

        if (exporter != null)
        {
          return (string) selectedExporter.Exporter.PredefinedFilename;
        }

        return string.Empty;
      }
    }

    public ProgressViewModel ProgressViewModel
    {
      get
      {
        return progressViewModel;
      }

      set
      {
        if (Equals(value, progressViewModel))
        {
          return;
        }

        progressViewModel = value;
        NotifyOfPropertyChange(() => ProgressViewModel);
      }
    }

    public ExporterViewModel SelectedExporter
    {
      get
      {
        return selectedExporter;
      }

      set
      {
        if (Equals(selectedExporter, value))
        {
          return;
        }

        selectedExporter = value;
        // Clearing the options makes the Options getter rebuild them lazily for the new exporter.
        options = null;
        currentDc.FileExtension = new FileExtensionViewModel(selectedExporter.DisplayName, false, selectedExporter.Exporter.SupportedFileTypes);
        SetDynamicExporter();
        OptionsTemplate = GetExportOptionsTemplate((string) selectedExporter.Name);
        // Refresh notifies every property. This also publishes canEditCreateSubdirectory, which
        // SetDynamicExporter writes without a notification.
        this.Refresh();
      }
    }

    public FileSystemItemViewModel SelectedFile
    {
      get
      {
        return selectedFile;
      }

      set
      {
        selectedFile = value;
      }
    }

    public string SelectedPath
    {
      get
      {
        return SelectedPathField;
      }

      set
      {
        if (value == SelectedPathField)
        {
          return;
        }

        SelectedPathField = value;
        NotifyOfPropertyChange(() => SelectedPath);
        currentDc.Path = value;
        SetFavoriteIcon();
        StartUpdateCanExportFile();
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether the progress view should be shown.
    /// </summary>
    public bool ShowProgressViewModel
    {
      get
      {
        return showProgressViewModel;
      }

      set
      {
        if (value.Equals(showProgressViewModel))
        {
          return;
        }

        showProgressViewModel = value;
        NotifyOfPropertyChange(() => ShowProgressViewModel);
      }
    }

    internal ISpecialExportDestination CurrentSpecialExportDestination
    {
      get
      {
        return currentSpecialExportDestination;
      }

      set
      {
        // Only continue if the new value is a different instance.
        if (Equals(value, currentSpecialExportDestination))
        {
          return;
        }

        // If the current instance is not null, then unregister the event handler.
        if (currentSpecialExportDestination != null)
        {
          // The handler is removed before the field changes and added again afterwards, so only
          // the active destination can trigger CanExport updates.
          currentSpecialExportDestination.PropertyChanged -= OncurrentSpecialExportDestinationPropertyChanged;
        }

        // Store the previously selected exporter in order to be able to restore its selection state later on.
        if (value != null && currentSpecialExportDestination == null)
        {
          // The earlier exporter is stored only when moving from no destination to a destination.
          // Switching between two destinations keeps the user's original choice, so it can be
          // restored afterwards.
          previousExporter = SelectedExporter;
        }

        // Assign the new instance.
        currentSpecialExportDestination = value;

        if (currentSpecialExportDestination != null)
        {
          // Select the preferred exporter which might be null and must be handled explicitly.
          var preferredExporter =
            Exporter.FirstOrDefault(i => string.Equals(i.Name, currentSpecialExportDestination.PreferredExporter))
            ?? previousExporter
            ?? SelectedExporter;

          SelectedExporter =  preferredExporter;
        }
        else
        {
          // If no special destination is selected, then restore the previous selection state.
          SelectedExporter = previousExporter;
        }

        // If the new instance is not null, register the event handler.
        if (currentSpecialExportDestination != null)
        {
          currentSpecialExportDestination.PropertyChanged += OncurrentSpecialExportDestinationPropertyChanged;
        }

        this.Refresh();
        // This is recomputed on a worker task because a destination decides CanExport on its own.
        StartUpdateCanExportFile();
      }
    }

    /// <summary>
    ///   Cancels the export attempt and closes this dialog.
    /// </summary>
    public void Cancel()
    {
      this.CloseScreen(false);
    }

    /// <summary>
    ///   Attempts to navigate into the directory encapsulated by the item that is currently selected.
    /// </summary>
    /// <returns>
    ///   True if the navigation attempt was successful, otherwise false.
    /// </returns>
    public override bool DrillDown()
    {
      var selectedItem = SelectedFile as DirectoryViewModel;

      if (selectedItem != null)
      {
        OnDoubleClick(selectedItem);

        return true;
      }

      return false;
    }

    /// <summary>
    ///   Attempts to navigate into the directory one level above the current node.
    /// </summary>
    /// <returns>
    ///   True if the current directory has a parent that could be reached, otherwise false.
    /// </returns>
    public override bool DrillUp()
    {
      // "..", which the file list offers for the parent folder, is the only way up. It is absent
      // at the root.
      var selectedItem = Files.FirstOrDefault(i => i.Name == @"..");

      if (selectedItem != null)
      {
        OnDoubleClick(selectedItem);

        return true;
      }

      return false;
    }

    /// <summary>
    ///   Initializes the export attempt.
    /// </summary>
    public void ExportFile()
    {
      var specialExporter = currentSpecialExportDestination;

      if (specialExporter != null)
      {
        // Each export to a special destination gets a staging folder. Any earlier content is
        // deleted recursively, and the folder is recreated empty.
        SelectedPathField = (string) specialExporter.GetExportPath();

        if (!string.IsNullOrEmpty(SelectedPathField))
        {
          if (Directory.Exists(SelectedPathField))
          {
            Directory.Delete(SelectedPathField, true);
          }

          Directory.CreateDirectory(SelectedPathField);
          // This forces the subdirectory option on for special destinations. For destinations with
          // an exclusive exporter, StartExport skips that option entirely.
          GeneralExportOptions.CreateSubdirectory = true;
        }
      }

      // Invalid options stop the export before the file browser is deactivated or context.Options
      // is replaced.
      if (options != null && options.HasErrors)
      {
        Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(options.ErrorMessage);

        return;
      }

      currentDc.Deactivate();

      if (options != null)
      {
        context.Options = (IDataOptions) options.CreateOptions();
      }

      if (specialExporter == null || !specialExporter.HasExclusiveExporter)
      {
        var exporter = selectedExporter.Exporter as IDataPrerequisiteContainer;

        if (exporter != null)
        {
          // If prerequisites fail, the whole dialog closes rather than returning to it.
          if (!DataPrerequisiteFeedbackProvider.HasValidDataPrerequisites(context, exporter))
          {
            this.CloseScreen(false);

            return;
          }
        }
      }

      string exportFileName = fileName;

      // Exporters with a fixed file name ignore what the user typed whenever a predefined name
      // exists.
      if (IsFixFilename && !string.IsNullOrEmpty(PredefinedFilename))
      {
        exportFileName = PredefinedFilename;
      }

      // The export runs off the UI thread. The file name, path, exporter and destination are
      // captured now, so later changes in the dialog cannot affect it.
      Task.Factory.StartNew(() =>
        Export(exportFileName, SelectedPathField, selectedExporter, specialExporter));
    }

    /// <summary>
    ///   Drills down to the new selected path and updates the combobox.
    /// </summary>
    /// <param name="clickedRowItem">
    ///   The item which has been clicked
    /// </param>
    [UsedImplicitly]
    public void OnDoubleClick(object clickedRowItem)
    {
      var directory = clickedRowItem as DirectoryViewModel;

      if (directory == null)
      {
        return;
      }

      SelectedPath = directory.FullName;
    }

    /// <summary>
    ///   Is used to store the current column sorting direction for the file list.
    /// </summary>
    /// <param name="e">
    ///   The sorting event arguments.
    /// </param>
    public void OnFileGridSorting(GridViewSortingEventArgs e)
    {
      // Ascending unless the new sorting state is descending.
      Asc = e.NewSortingState != SortingState.Descending;
    }

    public void StartUpdateCanExportFile()
    {
      Task.Factory.StartNew(() => UpdateCanExportFile());
    }

    private static IFileSystemTreeCustomizer GetCustomizer(bool hideNonGenericServices)
    {
      FileSystemTreeCustomizer customizer = new FileSystemTreeCustomizer(typeof(ExportViewModel).Name);

      var specialNodes = new List<IDirectoryTreeSpecialNode>();

      if (customizer.SpecialNodes != null)
      {
        specialNodes.AddRange(customizer.SpecialNodes);
      }

      // The exchange and telematics nodes are always offered. The other service nodes need an open
      // project document context.
      specialNodes.Add(new AlrinorExchangeExportNode());

      specialNodes.Add(new TelematicsExportNode(Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<ITelematicsService>().Value));

      IDocumentContext projectContext = null;

      if (Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.TryGetProjectDocumentContext(out projectContext))
      {
        var serviceSettings = SettingGovernor.Get<ServiceSettings>();

        if (!hideNonGenericServices)
        {
          var jetStreamClientFactory = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IJetStreamClientFactory>().Value;

          if (jetStreamClientFactory != null)
          {
            specialNodes.Add(new AlrinorJetStreamExportNode(projectContext, jetStreamClientFactory));
          }
        }

        INetworkCredentialInfo bricsysCredentials = serviceSettings.Current?.Bricsys247;

        // This node is offered only when both a user name and an encrypted password are stored.
        if (bricsysCredentials != null
            && !string.IsNullOrEmpty(bricsysCredentials.User)
            && !string.IsNullOrEmpty(bricsysCredentials.EncryptedPassword))
        {
          var bricsysClient = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IBricsys247Client>().Value;

          if (bricsysClient != null)
          {
            specialNodes.Add(new Bricsys247ExportNode(projectContext, bricsysClient));
          }
        }

        IOAuth2Settings autodeskSettings = serviceSettings.Current?.AutodeskBim360DocumentManagement;

        // The OAuth services need both an access token and a refresh token.
        if (!string.IsNullOrEmpty(autodeskSettings?.AccessToken)
            && !string.IsNullOrEmpty(autodeskSettings.RefreshToken))
        {
          var autodeskClient = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IAutodeskBim360Client>().Value;

          if (autodeskClient != null)
          {
            specialNodes.Add(new AutodeskBim360ExportNode(projectContext, autodeskClient));
          }
        }

        var pwClient = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IBentleyWSGClient>().Value;

        if (pwClient != null)
        {
          IBentleyWebServicesGatewaySettings pwSettings = serviceSettings.Current?.BentleyWebServicesGateway;

          bool useFederatedIdentity = !string.IsNullOrEmpty(pwSettings?.Url) && pwSettings.UseFederatedIdentity;

          bool hasCredentials = pwSettings?.Credentials != null
                                && !string.IsNullOrEmpty(pwSettings.Url)
                                && !string.IsNullOrEmpty(pwSettings.Credentials.User)
                                && !string.IsNullOrEmpty(pwSettings.Credentials.EncryptedPassword);

          // This node is also offered when the client is already logged in, even without stored
          // settings.
          if (hasCredentials || useFederatedIdentity || pwClient.IsLoggedIn)
          {
            specialNodes.Add(new BentleyProjectWiseExportNode(projectContext, pwClient));
          }
        }

        IOAuth2Settings procoreSettings = serviceSettings.Current?.Procore;

        if (!string.IsNullOrEmpty(procoreSettings?.AccessToken)
            && !string.IsNullOrEmpty(procoreSettings.RefreshToken))
        {
          var procoreClient = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IProcoreClient>().Value;

          if (procoreClient != null)
          {
            specialNodes.Add(new ProcoreExportNode(projectContext, procoreClient));
          }
        }
      }

      customizer.SpecialNodes = specialNodes.ToArray();
      // The file-hub server directory is the startup folder whatever nodes were added.
#if OTHER_DOMAIN_VERSION
      customizer.SetProjectDirectoryAsStartup(FileHubLocations.FileHubServerDirectory);
#endif

      return customizer;
    }

    private static void ShowDataAuditInfo(ExportResult exportResult)
    {
      // The level starts at Information, so the dialog kind is never lower than that even if every
      // entry has a lower level.
      DataAuditInfoLevel highestContainedInfoLevel = DataAuditInfoLevel.Info;

      // Descriptions are de-duplicated, so repeated findings are shown once.
      HashSet<string> descriptions = new HashSet<string>();

      foreach (DataAuditInfo dataAuditInfo in exportResult.DataAuditInfos)
      {
        descriptions.Add(dataAuditInfo.Description);

        if (dataAuditInfo.Level > highestContainedInfoLevel)
        {
          highestContainedInfoLevel = dataAuditInfo.Level;
        }
      }

      StringBuilder builder = null;

      foreach (string description in descriptions)
      {
        if (builder == null)
        {
          builder = new StringBuilder();
        }

        builder.AppendLine(description ?? string.Empty);
      }

      // If there are no audit entries, no dialog is shown.
      if (builder == null || builder.Length <= 0)
      {
        return;
      }

      TaskDialogKind kind = ImportExportManager.ToTaskDialogKind(highestContainedInfoLevel);
      TaskDialogParameters parameters = new TaskDialogParameters()
        {
          Message = builder.ToString(),
        };
      parameters.Kind = kind;
      Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.Show(parameters);
    }

    private void EndExport()
    {
      this.CloseScreen(true);

      if (!string.IsNullOrEmpty(currentDc.Path))
      {
        // The folder is remembered as a recent entry only when the browser has a path. The storage
        // is saved in every case.
        Storage.AddRecentEntry(currentDc.Path);
      }

      Storage.Save();
    }

    private void Export(string filename, string path, ExporterViewModel exporterViewModel, ISpecialExportDestination specialExporter)
    {
      var progress = new ProgressViewModel();
      // The progress bar is shown only for special destinations. Local exports show just the file
      // entry.
      progress.ShowProgressBar = specialExporter != null;
      ProgressViewModel = progress;
      ProgressViewModel.Files.Add(new ProgressFileViewModel(filename));
      ShowProgressViewModel = true;

      StartExport(filename, path, exporterViewModel, specialExporter, ProgressViewModel, CloseAfterExport);

      // The progress view is hidden on the UI thread after StartExport returns, on success, error
      // and cancel alike. EndExport may already have closed the screen by then.
      Execute.BeginOnUIThread(HideProgress);
    }

    // Gets the data template for the export options of the specified exporter.
    private object GetExportOptionsTemplate(string importerName)
    {
      // Export templates use the same "importOption_" key prefix. A missing or non-DataTemplate
      // entry falls back to the default template.
      var key = "importOption_" + importerName;
      return (exportOptionDictionary != null ? exportOptionDictionary[key]  : null ) as DataTemplate ?? defaultTemplate;
    }

    private void OncurrentSpecialExportDestinationPropertyChanged(object sender,
                                                                  PropertyChangedEventArgs e)
    {
      if (string.Equals(e.PropertyName, nameof(ISpecialExportDestination.CanExport)))
      {
        StartUpdateCanExportFile();
      }
    }

    private void SetDynamicExporter()
    {
      var dynamicExporter = selectedExporter.Exporter as IDynamicDataExport;

      if (dynamicExporter == null)
      {
        // Exporters that are not dynamic always let the user decide on a subdirectory. A dynamic
        // exporter that does not require one leaves both flags unchanged.
        canEditCreateSubdirectory = true;

        return;
      }

      if (dynamicExporter.MustCreateSubdirectory(context))
      {
        canEditCreateSubdirectory = false;
        // A subdirectory that the exporter requires is forced on and locked.
        GeneralExportOptions.CreateSubdirectory = true;
      }
    }

    private void StartExport(string   filename,
                             string   fullPath,
                             ExporterViewModel   exporterViewModel,
                             ISpecialExportDestination    specialExporter,
                             IProgress<int>    progress,
                             Action closeWindowAction)
    {
      bool sourceAndDestinationEqual = false;
      ExportResult exportResult = null;
      object destination = null;
      ExportFolderAttendant exportFolderAttendant = null;

      if (SessionManager.Instance.ActiveSession == null)
      {
        // This is thrown before the try block, so neither the error dialogs nor the finally merge
        // handle it.
        throw new ActiveSessionRequiredException();
      }

      try
      {
        IDataExport exporter = null;
        FileInfo exportedFileInfo = null;

        if (specialExporter == null || !specialExporter.HasExclusiveExporter)
        {
          exporter = exporterViewModel.Exporter;
          DataExportFileOverwritingDescriptor descriptor = exporter.OverwritingDescriptor;
          GeneralExportOptions.CreateOptions();

          if (string.IsNullOrEmpty(fullPath) || !Directory.Exists(fullPath))
          {
            Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.ExportView_Directory_Not_Found);
            return;
          }

          bool isSubDirectoryCreated = false;

          if (GeneralExportOptions.CreateSubdirectory)
          {
            var normalizedFilename = Path.GetFileName(filename);
            var fileExtension = Path.GetExtension(normalizedFilename);

            if (!string.IsNullOrEmpty(fileExtension) && exporterViewModel.ContainsExtension(fileExtension))
            {
              // A file extension is removed only if the selected exporter supports it. For
              // example, "scan.las" with .las supported gives a folder "scan", but "scan.txt" with
              // .txt unsupported gives a folder "scan.txt".
              normalizedFilename = normalizedFilename.Substring(0, normalizedFilename.Length - fileExtension.Length);
            }

            // If nothing is left after removing the extension (a name like ".las"), fullPath stays
            // the parent folder. That folder exists, so the next check reports that the directory
            // already exists.
            if (!string.IsNullOrEmpty(normalizedFilename))
            {
              fullPath = Path.Combine(fullPath, normalizedFilename);
            }

            // A subdirectory is never reused. An existing folder, or one the special destination
            // rejects, stops the export before anything is written.
            if (Directory.Exists(fullPath) || specialExporter != null && !specialExporter.CanCreateSubDirectory(normalizedFilename))
            {
              Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.ExportViewModel_Directory_already_exists);
              return;
            }

            Directory.CreateDirectory(fullPath);
            isSubDirectoryCreated = true;
          }
          // This path is built from the unstripped file name inside the possibly new subdirectory.
          // Only the extension may be appended.
          var exportTargetPath = FileUtils.TryAddFileExtension(Path.Combine(fullPath, filename), exporterViewModel.Extensions);

          if (context.Options is IGeneralExportOptions generalExportOptions)
          {
            // The options record whether a subdirectory was actually created here, not just
            // whether the user ticked the box.
            generalExportOptions.CreateSubdirectory = isSubDirectoryCreated;
            // Archive creation is passed on only while the option is visible, so a hidden checkbox
            // left ticked has no effect.
            generalExportOptions.CreateArchive = CanShowCreateArchive && GeneralExportOptions.CreateArchive;
          }

          exportedFileInfo = new FileInfo(exportTargetPath);

          // The ASCII fallback applies only when the target has no extension, and uses the
          // template default or "txt".
          if (string.IsNullOrEmpty(exportedFileInfo.Extension))
          {
            if (context.Options is AsciiExportOptions asciiExportOptions)
            {
              exportedFileInfo = new FileInfo(Path.ChangeExtension(exportTargetPath, asciiExportOptions.Template.DefaultFileExtension ?? "txt"));
            }
          }

          // This runs after the ASCII fallback, so a runtime extension always wins over both the
          // typed and the fallback extension.
          if (exporter is IHasRuntimeFileExtension hasRuntimeFileExtension)
          {
            var runTimeFileExtension = hasRuntimeFileExtension.GetFileExtension(context);

            exportedFileInfo = new FileInfo(Path.ChangeExtension(exportTargetPath, runTimeFileExtension));
          }

          // Overwrite handling through an attendant is skipped when a fresh subdirectory was
          // created, because that folder was empty. A null attendant aborts the export without a
          // message.
          if (descriptor != null && !GeneralExportOptions.CreateSubdirectory)
          {
            Func<Window> getWindow = GetOwnerWindow;

            exportFolderAttendant = descriptor.CreateAttendant(getWindow, exportedFileInfo.Name, fullPath, context);

            if (exportFolderAttendant == null)
            {
              return;
            }
          }
          else if (exportedFileInfo.Exists)
          {
            Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.ExportView_File_already_exists);
            return;
          }

        }

        // Audit log writing stays off during the export itself. It is turned back on only right
        // before an entry is written explicitly below, so each export yields at most the entries
        // created here.
        context.CreateExportAuditLogEntry = false;

        string uniformRemotePath;
        // This records whether the target resolves to a network path. The check at the end of
        // StartExport reports an interrupted connection only when this is true.
        MonitorNetworkAddressChanges = FileUtils.TryGetUniversalName((exportFolderAttendant?.ExportPath ?? fullPath), out uniformRemotePath);


        using (BusyManager.Instance.GetTicket(typeof(ExportViewModel), "SinglePin", string.Format(CultureInfo.CurrentUICulture, Resources.ExportView_Exporting, filename)))
        {
          if (specialExporter != null)
          {
            specialExporter.Export(
                                   exporter,
                                   exportedFileInfo?.Name ?? filename,
                                   exportFolderAttendant?.ExportPath ?? fullPath,
                                   context,
                                   out exportResult,
                                   out destination);
          }
          else if (exporter.SupportsMultithreading)
          {
            exportResult = exporter.ExportCatalog(exportedFileInfo?.Name, exportFolderAttendant?.ExportPath ?? fullPath, context);
          }
          else
          {
            // Exporters that do not support multithreading share one lock per connector name. Two
            // exports of the same format therefore run one after the other, while other formats
            // are not blocked.
            lock (DataConnectorSyncRoots.GetSyncRootForConnector(exporter.Name))
            {
              exportResult = exporter.ExportCatalog(exportedFileInfo?.Name, exportFolderAttendant?.ExportPath ?? fullPath, context);
            }
          }
        }
      }
      catch (PathTooLongException e)
      {
        Logger.Error(e, "Fatal error in export. Folder Name : '{0}', Exporter : '{1}'", Path.GetFileName(fullPath),
                     exporterViewModel.Name);
        // Only this exception type shows its message to the user. Other exceptions show a generic
        // text.
        Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(string.Format(Resources.Data_Export_ExceptionDataInfo, e.Message));
        return;
      }
      catch (Exception e)
      {
        Logger.Error(e, "Fatal error in export. Folder Name : '{0}', Exporter : '{1}'", Path.GetFileName(fullPath),
                     exporterViewModel.Name);
        Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.Data_Export_ExceptionDataInfo_NoErrorMessage);
      }
      finally
      {
        // This runs in finally so a folder attendant is merged back even after an exception or an
        // early return. MergeToDestinationPath returning false means source and destination are
        // the same folder. With no attendant the result is null, so the flag stays false.
        sourceAndDestinationEqual = exportFolderAttendant?.MergeToDestinationPath() == false;
      }

      bool wasErrorDuringAuditLogCreation = false;

      // A local audit entry needs real exported data, a destination that differs from the source,
      // and no special destination. Special destinations write their entry further down instead.
      if (!sourceAndDestinationEqual
        && exportResult != null
        && exportResult.HasDataExported
        && specialExporter == null)
      {
        exportFolderAttendant?.UpdateExportResult(exportResult);
        if (writeExportAuditLogEntry)
        {
          context.CreateExportAuditLogEntry = true;
          ExportResult.CreateAuditLogEntry(context, exportResult);
        }
        // This flag is set only in this branch, and this branch needs specialExporter to be null.
        // So whenever a special destination was used, the flag is still false when the check below
        // reads it.
        wasErrorDuringAuditLogCreation = true;
      }

      bool showResultFeedback = false;

      if (exportResult != null)
      {
        if (!exportResult.HasMissingDependencies)
        {
          if (exportResult.Exception != null)
          {
            Logger.Error(
              exportResult.Exception, "Fatal error in export. Folder Name : '{0}', Exporter : '{1}'",
              Path.GetFileName(fullPath), exporterViewModel.Name);
            Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.Data_Export_ExceptionDataInfo_NoErrorMessage);
          }
          else if (exportResult.HasDataExported == false)
          {
            Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowInfo(Resources.Data_Export_NoDataInfo);
          }
          else if (exportResult.DataAuditInfos != null)
          {
            ShowDataAuditInfo(exportResult);
          }

          // An export with audit infos is still completed below, after they are shown. A failed or
          // empty export, already reported above, completes nothing.
          if (exportResult.Exception != null || !exportResult.HasDataExported)
          {
          }
          else if (specialExporter != null)
          {
            try
            {
              // This relies on the single progress file added in Export before StartExport
              // started.
              this.progressViewModel.Files.First().ProgressText = specialExporter.ProgressText;

              //Attempt to process the result of the export to the special destination.
              specialExporter.OnExportCompleted(destination, progress, exportResult);

              if (!exportResult.HasDataExported)
              {
                TelemetryClient.Instance.TrackFeature(TelemetryStrings.Category.Export, TelemetryStrings.Action.ExportNoData, new Dictionary<string, string> { [TelemetryStrings.ParameterKey.Format] = exportResult.DataFormat });
              }

              // The export is completed and the window closed only when data really moved to a
              // different location. Otherwise the dialog stays open.
              if (!sourceAndDestinationEqual)
              {
                exportResult.CompleteExport?.Invoke(context);
                closeWindowAction.Invoke();
              }
            }
            catch (TelematicsException telematicsException)
            {
              Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(telematicsException.Message);
              showResultFeedback = true;
            }
            catch (AlrinorExchangeException alrinorExchangeException)
            {
              Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(AlrinorExchangeExportNodeViewModel.GetMessage(alrinorExchangeException.ResultCode));
              showResultFeedback = true;
            }
            catch (OperationCanceledException)
            {
              // Swallow -> do nothing.
              showResultFeedback = true;
            }
            catch (Exception e)
            {
              Logger.Error(e);
              Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(e.Message);
              TelemetryClient.Instance.TrackException(e);
              TelemetryClient.Instance.TrackFeature(TelemetryStrings.Category.Export, TelemetryStrings.Action.ExportNoData, new Dictionary<string, string> { [TelemetryStrings.ParameterKey.Format] = exportResult.DataFormat });
              showResultFeedback = true;
            }
          }
          else if (!sourceAndDestinationEqual)
          {
            exportResult.CompleteExport?.Invoke(context);
            closeWindowAction.Invoke();
          }
        }
      }
      else
      {
        Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.ExportView_Export_Failed);
      }

      if (specialExporter != null)
      {
        // Cleanup runs for every special-destination export, whether it succeeded, failed or was
        // cancelled.
        specialExporter.Cleanup();

        // A special destination gets its audit entry only when the result has no exception and
        // OnExportCompleted did not end in one of the caught errors or a cancellation.
        if (exportResult != null
            && exportResult.Exception == null
            && !showResultFeedback
            && !wasErrorDuringAuditLogCreation
            && writeExportAuditLogEntry)
        {
          context.CreateExportAuditLogEntry = true;
          ExportResult.CreateAuditLogEntry(context, exportResult);
        }
      }

      if (MonitorNetworkAddressChanges && HasNetworkChanged)
      {
        Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Resources.ExportView_NetworkAccess_Interrupted_DuringExport);
      }
    }

    static ExportViewModel()
    {
      Logger = NLog.LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// This runs on a worker task. Every branch sets CanExportFile, and the last branch touches the
    /// file system.
    /// </summary>
    private void UpdateCanExportFile()
    {
      ISpecialExportDestination sped = currentSpecialExportDestination;

      // Special export destinations decide on their own whether an export is possible.
      if (sped != null)
      {
        // A special destination replaces all path and name checks.
        CanExportFile = sped.CanExport;

        return;
      }

      // If the path string is null or empty - perhaps because the filebrowser is not initialized yet or the user
      // entered an invalid path - then deny the export.
      if (string.IsNullOrEmpty(SelectedPathField))
      {
        CanExportFile = false;

        return;
      }

      // If the file name is null or empty then deny the export.
      if (string.IsNullOrWhiteSpace(fileName)
          || FileUtils.ContainsInvalidFileNameChars(fileName))
      {
        CanExportFile = false;

        return;
      }

      // Only allow export if the path is a valid directory.
      CanExportFile = Directory.Exists(SelectedPathField);
    }

    private void CloseAfterExport()
    {
      // Closing the screen and saving recent entries must happen on the UI thread, and the export
      // calls this from a worker task.
      Execute.OnUIThreadAsync(EndExport);
    }

    private void HideProgress()
    {
      ShowProgressViewModel = false;
      this.ProgressViewModel = null;
    }

    private Window GetOwnerWindow()
    {
      return Window.GetWindow((DependencyObject) GetView(null));
    }
  }
}
