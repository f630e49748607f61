using LogManager = NLog.LogManager;
using System;
using System.ComponentModel;
using System.Windows;

using Caliburn.Micro;

using NLog;

using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
// (namespace in no part) using Alrinor.Sprout.Windows.Commanding;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.UserControls;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
  /// <summary>
  /// GeoidFieldFileManagerViewModel provides the visual model for the geoid field file manager.
  /// </summary>
  internal sealed partial class GeoidFieldFileManagerViewModel : Screen, IDataErrorInfo
  {
    #region --------------------------------------> GeoidFieldFileManagerViewModel                                 <--
    #region --------------------------------------> Properties

    /// <summary>
    /// The logger for this class.
    /// </summary>
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The current transformation set being edited, possibly null.
    /// </summary>
    private readonly ITransformationSet transformationSet;

    /// <summary>
    /// <c>true</c> if the transformation set is being created, otherwise <c>false</c> if
    /// the transformation set is already in existence.
    /// </summary>
    private readonly bool isCreating;

    /// <summary>
    /// <c>true</c> if the user has pressed finished; otherwise, <c>false</c>. (Note: returning to
    /// a page doesn't mark the edit as finished.
    /// </summary>
    bool pageFinished;

    /// <summary>
    /// View model for the field file manager.
    /// </summary>
    private GeoidFieldFileViewModel geoidFieldFileViewModel;
    #endregion

    #region --------------------------------------> Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="GeoidFieldFileManagerViewModel"/> class.
    /// </summary>
    /// <exception cref="ArgumentNullException">
    ///    <para><paramref name="transformationSet"/> is <c>null</c>.</para>
    ///  </exception> 
    public GeoidFieldFileManagerViewModel(ITransformationSet transformationSet)
    {
      // The transformation set is required, because the constructor reads its kind, geoid usage
      // and name right away.
      if (transformationSet == null)
        throw new ArgumentNullException("transformationSet");

      this.transformationSet = transformationSet;

      // The field file view model is created before any of its properties are read, because
      // DisplayName and the Name property both go through it.
      this.geoidFieldFileViewModel = new GeoidFieldFileViewModel();
      // Starts clean so the header shows no "*" until something changes the field file.
#if OTHER_DOMAIN_VERSION
      this.GeoidFieldFileViewModel.IsDirty = false;
#endif

      // A transformation set view model is built here only to read the kind and geoid usage of the
      // set for the flag below.
#if OTHER_DOMAIN_VERSION
      var transformationSetViewModel = new TransformationSetViewModel(transformationSet);
#endif

      // The geoid flag is set only when the set maps local to global coordinates and also uses a
      // geoid model; any other kind leaves it false.
#if OTHER_DOMAIN_VERSION
      this.GeoidFieldFileViewModel.IsGeoid = 
        (transformationSetViewModel.Kind == TransformationSetKind.LocalToGlobal && 
        transformationSetViewModel.UsesGeoidModel);
#endif

      // The field file name starts as the name of the transformation set and is replaced once the
      // user picks a file.
      this.GeoidFieldFileViewModel.Name = transformationSet.Name;

#if OTHER_DOMAIN_VERSION
      if (this.GeoidFieldFileViewModel.IsGeoid)
        this.GeoidFieldFileViewModel.IsGeoid = true;
#endif
    }
    #endregion

    #region --------------------------------------> [Screen] Properties

    /// <inheritdoc/>
    public override string DisplayName
    {
      get 
      {
        // The tab header is always computed from the current geoid and dirty state and is never
        // stored.
        return this.FinalizeDisplayName;
      }
    }

    /// <summary>
    /// A friendly name for this screen.
    /// </summary>
    public string FinalizeDisplayName
    {
      get
      {
        // Builds the header with geoid flag G and unsaved marker *, e.g. "Title(G, *)" when both
        // are set, "Title(G)" for geoid only, "Title(*)" for unsaved only, and the bare title when
        // neither is set.
#if OTHER_DOMAIN_VERSION
        return
          String.Concat(
            Properties.Resources.CoordinateSystemManagerWindow_GeoidFieldFileManagerTabHeader_Title,
            ((this.GeoidFieldFileViewModel.IsGeoid) || (this.GeoidFieldFileViewModel.IsDirty)) ? "(" : String.Empty,
            ((this.GeoidFieldFileViewModel.IsGeoid) && (this.GeoidFieldFileViewModel.IsDirty)) ? "G, " : String.Empty,
            (this.GeoidFieldFileViewModel.IsGeoid) && (!this.GeoidFieldFileViewModel.IsDirty) ? "G" : String.Empty,
            (this.GeoidFieldFileViewModel.IsDirty) ? "*" : String.Empty,
            ((this.GeoidFieldFileViewModel.IsGeoid) || (this.GeoidFieldFileViewModel.IsDirty)) ? ")" : String.Empty);
#endif
#if !OTHER_DOMAIN_VERSION
          return default;
#endif
      }
    }
    #endregion

    #region --------------------------------------> Properties

    /// <summary>
    /// <c>true</c> if the user has pressed finished; otherwise, <c>false</c>. (Note: returning to
    /// a page doesn't mark the edit as finished.
    /// </summary>
    public bool PageFinished
    {
      // The getter always returns true whatever was assigned, so the stored flag never affects
      // what callers read.
      get
      {
        // Pressing OK will always result in the page being dismissed unless the
        // there are issues with the input information.

        return true;
      }
      set
      {
        this.pageFinished = value;
      }
    }

    /// <summary>
    /// View model for the field file manager.
    /// </summary>
    public GeoidFieldFileViewModel GeoidFieldFileViewModel
    {
      get { return this.geoidFieldFileViewModel; }
      private set { this.geoidFieldFileViewModel = value; }
    }
    #endregion

    #region --------------------------------------> View state management
    #region [Properties]

    /// <summary>
    /// Indicates whether this is an exporter transformation set or not.
    /// </summary>
    public bool IsExporter
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Indicates whether this is an importer transformation set or not.
    /// </summary>
    public bool IsImporter
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// A ToolTip with a description of the isViewValid state.
    /// </summary>
    public string ValidationToolTip
    {
      get
      {
        return null;
      }
    }
    #endregion
    #endregion

    #region --------------------------------------> [IDataErrorInfo] Properties

    /// <summary>
    /// IDataErrorInfo Error property.
    /// </summary>
    /// <remarks>
    /// We never return a non null/empty string in the Error property because the framework manually
    /// bypasses the ToolTip and throws an exception when a non null/empty string is returned.
    /// We do want the ToolTip because it displays more content.
    /// </remarks>
    public string Error
    {
      get
      {
        // Always null, so the object as a whole never reports an error.
        return null;
      }
    }

    /// <summary>
    /// Gets or sets the field file name.
    /// </summary>
    public string Name
    {
      get
      {
        // Name reads and writes the field file view model directly, so it stays in step with the
        // dialog and the tab header.
        return this.GeoidFieldFileViewModel.Name;
      }
      set
      {
        this.GeoidFieldFileViewModel.Name = value;
      }
    }
    #endregion

    #region --------------------------------------> [IDataErrorInfo] Methods

    /// <summary>
    /// IDataErrorInfo indexer.
    /// </summary>
    /// <param name="columnName">
    /// The column name for which to determine whether it is valid or not, and if not
    /// provide details.
    /// </param>
    /// <returns>
    /// String - Error string. In order for the framework to bypass the ToolTip mechanism
    /// and skip using IDataErrorInfo, the frameworks throws an exception when it sees a non null/empty string.
    /// Since we always want to display the ToolTip, we interpret non null/empty strings in the ValidationToolTip property).
    /// </returns>
    public string this[string columnName]
    {
      get 
      {
        string result = null;
        // The check runs for its effect only; the indexer always returns null, so no column ever
        // reports an error through this path.
#if OTHER_DOMAIN_VERSION
        this.IsViewValid(columnName);
#endif
        return result;
      }
    }
    #endregion

    #region --------------------------------------> Methods

    /// <summary>
    /// Used to close the window when the cancel button is pressed.
    /// </summary>
    public void OnCancel()
    {
      // The page is marked finished before the close request, so close handling sees the finished
      // state.
      this.PageFinished = true;
#if OTHER_DOMAIN_VERSION
      this.RequestClose();
#endif
    }

    /// <summary>
    /// The command executed when the user indicates that they want to accept the
    /// changes.
    /// </summary>
    public void OnOk()
    {
      // Accepting follows the same order as cancelling: mark finished, then ask to close.
      this.PageFinished = true;

#if OTHER_DOMAIN_VERSION
      this.RequestClose();
#endif
    }

    /// <summary>
    /// Used to get the geoid model field file.
    /// </summary>
    public void GetGeoidModelFieldFile()
    {
      // Only one file can be picked, and the filter and default extension both use the geoid model
      // file extension; the dialog context repeats the current field file name.
#if OTHER_DOMAIN_VERSION
      var openFileDialogViewModel = new OpenInputFileDialogViewModel()
      {
        AllowMultiSelect = false,
        DefaultExt = Properties.Resources.CS_GeoidModel_SGO_Extention,
        Filter = String.Format(Properties.Resources.CS_Filter_SGO_FilesFilter, Properties.Resources.CS_GeoidModel_SGO_Extention),
        DialogContext = String.Concat(Properties.Resources.CoordinateSystemManagerWindow_Geoid_Title, " - ", this.geoidFieldFileViewModel.Name),
        Prompt = Properties.Resources.CoordinateSystemManagerWindow_GeoidFieldFileManagerWindow_PromptForFieldFile,
        Title = Properties.Resources.CoordinateSystemManagerWindow_GeoidFieldFileManagerWindow_GetFieldFile_Title
      };
#endif

      // The handler runs only when the user opens a file, so cancelling the dialog leaves the path
      // and name as they were.
#if OTHER_DOMAIN_VERSION
      openFileDialogViewModel.Open += new EventHandler((sender, args) =>
      {
        // Record the file the user chose:
        this.geoidFieldFileViewModel.Path = openFileDialogViewModel.SelectedFileAbsolutePath;
        // The name is set after the path, so both describe the same chosen file when the name
        // changes.
        this.GeoidFieldFileViewModel.Name = openFileDialogViewModel.SelectedFileName;
      });
#endif

#if OTHER_DOMAIN_VERSION
      this.OpenFileDialog(openFileDialogViewModel);
#endif
    }
    #endregion
    #endregion
  }
}
