namespace Alrinor.Sprout.Windows.Reporting
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using Caliburn.Micro;
  using ComponentModel.ViewModels;
  using Data;
  using Dom.Persistence.Settings;
  using HtmlAgilityPack;
  using Alrinor.Sprout.Reporting;
  using Telemetry;
  using Workspace;

  public sealed partial class ReportViewModel : Screen, ISelectable
  {
    #region Fields

    private readonly DataContext dataContext;
    private readonly IDictionary<string, object> parameters;
    private readonly ReportDescription reportDescription;
    private readonly List<ReportExporter> reportExporters;
    private readonly ReportSettings settings;
    private readonly ISettingGovernor<ReportSettings> settingsGovernor;
    private bool isSelected;
    private WebBrowser webBrowser;
    private Uri reportUri;

    #endregion Fields

    #region Constructors

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ReportViewModel(ReportDescription reportDescription, DataContext dataContext, IDictionary<string, object> parameters = null)
    {
      // Settings are bound to the source from the repository before Load, and RegenerateReport
      // runs last because it reads parameters.
      this.reportDescription = reportDescription;
      this.dataContext = dataContext;
      DisplayName = reportDescription.DisplayName;
      settings = new ReportSettings();
#if OTHER_DOMAIN_VERSION
      settingsGovernor = dataContext.SettingsRepository.Acquire<ReportSettings>(settings);
      settings.SetSource(settingsGovernor.Source);
      settings.Load();
#endif
      this.parameters = parameters;
      RegenerateReport();
    }

    #endregion Constructors

    #region Properties

    public bool IsSelected
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return isSelected;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Selection needs a parent; setting the value without one throws before any state changes.
        if (Parent == null)
        {
          ThrowParentMissing();
        }

        if (IsSelected == value)
        {
          return;
        }

        isSelected = value;

        // Only a change to selected raises the notification and tells the parent manager; clearing
        // the flag stores it and returns.
        if (!IsSelected)
        {
          return;
        }

        NotifyOfPropertyChange(() => IsSelected);

#if OTHER_DOMAIN_VERSION
        if (Parent is ISelectableManager)
        {
          ((ISelectableManager)Parent).SelectItem(this);
        }
#endif
      }
    }

    public Uri ReportUri
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return reportUri;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private set
      {
        reportUri = value;
      }
    }

    public string Title
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return reportDescription.DisplayName;
      }
    }

    #endregion Properties

    #region Methods

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeHeader()
    {
      // This starts as the current header file, so cancelling the dialog re-applies the current
      // header instead of doing nothing.
#if OTHER_DOMAIN_VERSION
      var selectedFile = ReportTemplatePath.GetReportTemplateFullSelectedPath();
      var ofd = new Microsoft.Win32.OpenFileDialog
                  {
                    FileName = ReportTemplatePath.ReportTemplateSelectedFilename,
                    InitialDirectory = ReportTemplatePath.GetReportTemplateDirectory(),
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    DefaultExt = ".png",
                    Filter = Resources.ReportHeader_Filter,
                    Title = Resources.ReportHeader_Title
                  };

      if (ofd.ShowDialog().GetValueOrDefault(false))
      {
        // The chosen path is lower-cased before the HTML check and the copy.
        selectedFile = ofd.FileName.ToLower();
      }

      // HTML headers are rendered to an image; any other file is copied as the header image as it
      // is.
      if (IsHtml(selectedFile))
      {
        ReplaceReportHeaderHtml(selectedFile);
      }
      else
      {
        ReplaceReportHeaderImage(selectedFile);
      }
#endif
    }

    /// <summary>
    /// Keeps the loaded browser so Save can hand its live document to the report writer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnBrowserLoadCompleted(object sender)
    {
      webBrowser = sender as WebBrowser;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Print()
    {
      // The writer gets a Uri rebuilt from the local file path of the generated report.
      Printer.PrintUrl(new Uri(ReportUri.LocalPath), "");
#if OTHER_DOMAIN_VERSION
      this.TraceEvent("Print");
#endif
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetHeader()
    {
#if OTHER_DOMAIN_VERSION
      ReportTemplatePath.ResetHeader();

      if (ReportTemplatePath.IsHtml)
      {
        var result = LoadHtmlHeader(ReportTemplatePath.GetReportTemplateFullSelectedPath());
        ReportTemplateManager.ReportHeaderImage = result;
      }
      else
      {
        ReportTemplateManager.ReportHeaderImage = null;
      }
#endif
      RegenerateReport();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save()
    {
      var save = new SaveViewModel(this,
                                   dataContext);
      save.ShowView();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ReportResult Save(string filename)
    {
      // With no loaded browser the writer gets a null document.
      var reportResult = ReportWriter.Save(filename,
                                                             reportDescription.Name,
                                                             parameters,
                                                             webBrowser != null
#if OTHER_DOMAIN_VERSION
                                                               ? webBrowser.Document as HTMLDocument
#else
                                                               ? webBrowser.Document
#endif
                                                               : null);
#if OTHER_DOMAIN_VERSION
      this.TraceReportResult("Save",
                             reportResult);
#endif
      return reportResult;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetHeader(string header)
    {
#if OTHER_DOMAIN_VERSION
      settings.Header = header;
#endif
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ViewInBrowser()
    {
#if OTHER_DOMAIN_VERSION
      var htmlView = new HtmlView(ReportUri);
      htmlView.ShowView();
      this.TraceEvent("View In Browser");
#endif
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnActivate()
    {
      base.OnActivate();
      // Settings are written back to the project on both activation and deactivation.
      StoreSettings();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);
      StoreSettings();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool IsHtml(string filePath)
    {
      // first test the extensions
      var extension = Path.GetExtension(filePath).TrimStart('.');

      if (new[] { "html", "htm" }.Contains(extension, StringComparer.OrdinalIgnoreCase))
      {
        return true;
      }

      // now test the content for 'html'
      using (StreamReader sr = new StreamReader(filePath))
      {
        string startHtmlTag = "<html";

        // read the top 1k and convert to lower for easier comparision.
        var buffer = new char[1000];
        var count = sr.Read(buffer, 0, buffer.Length);
        string line = new string(buffer, 0, count).ToLower();

        // check to see if we can find the start html tag
        if (line.Contains(startHtmlTag))
        {
          return true;
        }
      }

      return false;
    }

#if OTHER_DOMAIN_VERSION
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string LoadHtmlHeader(string inputFile)
    {
      return new HtmlToImage().GetImage(inputFile);
    }
#endif

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RegenerateReport()
    {
      // With empty data nothing is generated: only the title changes, and ReportUri keeps its
      // previous value.
#if OTHER_DOMAIN_VERSION
      if (dataContext.Data.IsEmpty)
      {
        DisplayName = string.Format(Resources.ReportDataIsEmpty_DisplayTitle,
                                    reportDescription.DisplayName);
        return;
      }
#endif

      DisplayName = reportDescription.DisplayName;
      var selectedReportUrl = ReportWriter.Generate(reportDescription.Name,
                                                                      parameters);

      // The URI is assigned before the notifications so bound views read the new report.
      ReportUri = selectedReportUrl;
      NotifyOfPropertyChange(() => Title);
      NotifyOfPropertyChange(() => ReportUri);
    }

#if OTHER_DOMAIN_VERSION
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReplaceReportHeaderHtml(string selectedFile)
    {
      // The selected name stays empty while the header renders, and is set only after the file has
      // been copied.
      ReportTemplatePath.ReportTemplateSelectedFilename = string.Empty;
      var result = LoadHtmlHeader(selectedFile);

      // The copy overwrites any file of the same name and is skipped when the header directory is
      // missing.
      if (ReportTemplatePath.HeaderDirectoryExist())
      {
        File.Copy(selectedFile,
                  Path.Combine(ReportTemplatePath.GetReportTemplateDirectory(), Path.GetFileName(selectedFile)),
                  true);
      }

      ReportTemplatePath.ReportTemplateSelectedFilename = Path.GetFileName(selectedFile);
      ReportTemplateManager.ReportHeaderImage = result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReplaceReportHeaderImage(string imagePath)
    {
      ReportTemplatePath.ReportTemplateSelectedFilename = string.Empty;

      // The name is set first because the destination path below is built from it.
      ReportTemplatePath.ReportTemplateSelectedFilename = Path.GetFileName(imagePath);

      // The copy overwrites an existing header file with the same name.
      File.Copy(imagePath, ReportTemplatePath.GetReportTemplateFullSelectedPath(), true);
    }

#endif
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void StoreSettings()
    {
#if OTHER_DOMAIN_VERSION
      settings.StoreIn(dataContext.SettingsRepository);
      settingsGovernor.Save();
#endif
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ThrowParentMissing()
    {
      throw new Exception("ExceptionalException");
    }

    #endregion Methods

    #region Nested Types

    /// <summary>
    /// Exposes this report as an export target for one file type, and saves through the owning view
    /// model.
    /// </summary>
    private sealed class ReportExporter : IDataExport, IDataConnector
    {
      #region Fields

      private readonly ReportViewModel reportViewModel;
      private readonly string name;
      private readonly SupportedFileType[] supportedFileTypes;

      #endregion Fields

      #region Constructors

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ReportExporter(ReportViewModel reportViewModel, SupportedFileType supportedFileType)
      {
        this.reportViewModel = reportViewModel;
        this.supportedFileTypes = new[] { supportedFileType };
        // The export name is the report file without its extension; "summary.html" gives
        // "summary".
        name = Path.ChangeExtension(reportViewModel.reportDescription.Name,
                                    null);
      }

      #endregion Constructors

      #region Properties

      public string[] DependentFileExtensions
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          // The only dependent extension is the report file's own extension, dot included, such as
          // ".html".
          return new[]
                   {
                     Path.GetExtension(reportViewModel.reportDescription.Name)
                   };
        }
      }

      public string DisplayName
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
#if OTHER_DOMAIN_VERSION
          return string.Format(Resources.ReportExport_Caption,
                               name,
                               reportViewModel.reportDescription.Name);
#else
          return name;
#endif
        }
      }

      public bool IsFixFilename
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return true;
        }
      }

      public string Name
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return name;
        }
      }

      public int OrderIndex
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return 0;
        }
      }

      public DataExportFileOverwritingDescriptor OverwritingDescriptor
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return null;
        }
      }

      public string PredefinedFilename
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return null;
        }
      }

      public SupportedFileType[] SupportedFileTypes
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return supportedFileTypes;
        }
      }

      public bool SupportsMultithreading
      {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
          return true;
        }
      }

      #endregion Properties

      #region Methods

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ExportResult ExportCatalog(string fileName,
                                        string folder,
                                        DataContext context)
      {
#if OTHER_DOMAIN_VERSION
        var exportResult = new ExportResult
                             {
                               Errors = new List<Error>()
                             };

        var reportResult = reportViewModel.Save(Path.Combine(folder,
                                                             fileName));

        // Success requires the Success result type. Any errors are wrapped in a single Error
        // tagged with the report file name.
        exportResult.Success = reportResult.Result == ReportResultType.Success;

        if (reportResult.Errors.Count > 0)
        {
          exportResult.Errors.Add(new Error(reportViewModel.reportDescription.Name,
                                            reportResult));
        }

        return exportResult;
#else
        // 094's ExportResult names the file produced; a failed save throws out of Save.
        var reportResult = reportViewModel.Save(Path.Combine(folder, fileName));
        return new ExportResult(reportResult.Path, reportResult.FileName);
#endif
      }

      #endregion Methods
    }

    #endregion Nested Types
  }
}
