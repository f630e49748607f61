/*
 * Holds the editable settings for an NGS Blue Book export, which the user edits through bindable
 * properties that raise change notifications. On construction, it loads the last saved options on
 * a background task, or defaults if none are saved. LoadOptions also builds the station-name
 * selector, and CheckErrors puts a validation message in ErrorMessage. CreateOptions packs the
 * current values into a new options object and saves it for the next session. CreateOptions relies
 * on the selector that LoadOptions creates, so it is only usable after loading has run.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  public sealed class NgsBlueBookExportOptionsViewModel : DataOptionViewModelBase
  {
    private const string SettingsFileName = "NgsBlueBookExportOptions";

    private bool exportBFile;
    private string jobCode;
    private bool launchBFileEditor;
    private NgsStationNameKind ngsStationNameKind;
    private string processingAgencyCode;
    private DateTime processingDateTime;
    private EnumViewModel m_NgsStationNameKindViewModel;

    public NgsBlueBookExportOptionsViewModel()
    {
      // Loading runs off the calling thread, so until it finishes the properties keep their field
      // defaults and NgsStationNameKindViewModel is null.
      Task.Run(() =>
      {
        LoadOptions();
        Refresh();
      });
    }

    public bool ExportBFile
    {
      get => exportBFile;

      set
      {
        if (exportBFile == value) return;

        exportBFile = value;

        // Turning off the editor
        if (!value)
        {
          LaunchBFileEditor = false;
        }

        NotifyOfPropertyChange(nameof(ExportBFile));
      }
    }

    public string JobCode
    {
      get => jobCode;

      set
      {
        if (string.Equals(jobCode, value)) return;

        jobCode = value;
        NotifyOfPropertyChange(nameof(JobCode));

        // Validation reruns only when the value actually changes, because the equality check above
        // returns early.
        CheckErrors();
      }
    }

    public bool LaunchBFileEditor
    {
      get => launchBFileEditor;

      set
      {
        if (launchBFileEditor == value) return;

        launchBFileEditor = value;
        NotifyOfPropertyChange(nameof(LaunchBFileEditor));
      }
    }

    public NgsStationNameKind NgsStationNameKind
    {
      get => ngsStationNameKind;

      set
      {
        if (ngsStationNameKind == value) return;

        ngsStationNameKind = value;
        NotifyOfPropertyChange(nameof(NgsStationNameKind));
      }
    }

    public EnumViewModel NgsStationNameKindViewModel
    {
      get => m_NgsStationNameKindViewModel;

      private set => m_NgsStationNameKindViewModel = value;
    }

    public string ProcessingAgencyCode
    {
      get => processingAgencyCode;

      set
      {
        if (string.Equals(processingAgencyCode, value)) return;

        processingAgencyCode = value;
        NotifyOfPropertyChange(nameof(ProcessingAgencyCode));

        CheckErrors();
      }
    }

    public DateTime ProcessingDateTime
    {
      get => processingDateTime;

      set
      {
        if (processingDateTime == value) return;

        processingDateTime = value;
        NotifyOfPropertyChange(nameof(ProcessingDateTime));
      }
    }

    /// <summary>
    /// Limits the selector to PointId and Numbered, so every other enum member is hidden from the
    /// user.
    /// </summary>
    private static bool FilterNgsStationNameKind(object o)
    {
      var value = (NgsStationNameKind) o;

      switch (value)
      {
        case NgsStationNameKind.PointId:
        case NgsStationNameKind.Numbered:
          return true;
      }

      return false;
    }

    private static string NgsStationNameKindNameSelector(object arg)
    {
      var value = (NgsStationNameKind) arg;

      // The generic translation is only the fallback for kinds other than the two that have their
      // own resource text.
      var result = EnumTranslationProvider.GetTranslation(value);

      if (value == NgsStationNameKind.PointId)
      {
        return Resources.NgsStationNameKind_PointId;
      }

      if (value == NgsStationNameKind.Numbered)
      {
        return Resources.NgsStationNameKind_Numbered;
      }

      return result;
    }

    private static string NgsStationNameKindToolTipSelector(object arg)
    {
      var value = (NgsStationNameKind) arg;

      var result = EnumTranslationProvider.GetTranslation(value);

      if (value == NgsStationNameKind.PointId)
      {
        return Resources.NgsStationNameKind_PointId_ToolTip;
      }

      if (value == NgsStationNameKind.Numbered)
      {
        return Resources.NgsStationNameKind_Numbered_ToolTip;
      }

      return result;
    }

    public override IDataOptions CreateOptions()
    {
      var result = new NgsBlueBookExportOptions
      {
        ProcessingDateTime = ProcessingDateTime,
        ProcessingAgencyCode = ProcessingAgencyCode,
        JobCode = JobCode,
        StationNameKind = (NgsStationNameKind) ((EnumValue) NgsStationNameKindViewModel.SelectedItem).Value,
        ExportBFile = ExportBFile,
        LaunchBFileEditor = LaunchBFileEditor
      };

      // Every call persists the result, so the values last used become the defaults next time.
      SaveSetting(result, SettingsFileName);

      return result;
    }

    private void CheckErrors()
    {
      var errorText = new System.Text.StringBuilder();

      // A job code must be exactly two characters with a letter first: "A1" passes, while "1A",
      // "A" and "ABC" each add the error line.
      if (string.IsNullOrEmpty(JobCode) ||
          JobCode.Length != 2 ||
          !char.IsLetter(JobCode[0]))
      {
        errorText.AppendLine(Resources.NgsBlueBook_Export_Options_JobCode_Error);
      }

      if (string.IsNullOrEmpty(ProcessingAgencyCode))
      {
        errorText.AppendLine(Resources.NgsBlueBook_Export_Options_ProcessingAgencyCode_Error);
      }

      // This is the empty string when both checks pass, and otherwise holds one line per failed
      // rule.
      ErrorMessage = errorText.ToString();
    }

    private void LoadOptions()
    {
      // If nothing can be loaded, a default options object is used instead.
      var options = LoadSettings<NgsBlueBookExportOptions>(SettingsFileName) ??
                    new NgsBlueBookExportOptions();

      JobCode = options.JobCode;
      ProcessingAgencyCode = options.ProcessingAgencyCode;
      ProcessingDateTime = options.ProcessingDateTime;
      NgsStationNameKind = options.StationNameKind;
      ExportBFile = options.ExportBFile;
      // This is assigned after ExportBFile, so the stored editor flag is the value that remains.
      LaunchBFileEditor = options.LaunchBFileEditor;

      NgsStationNameKindViewModel =
        new EnumViewModel(typeof(NgsStationNameKind),
          NgsStationNameKind,
          FilterNgsStationNameKind,
          NgsStationNameKindNameSelector,
          NgsStationNameKindToolTipSelector);

      // This is needed because setters skip CheckErrors when a loaded value equals the field's
      // current value, for example a null job code.
      CheckErrors();
    }
  }
}
