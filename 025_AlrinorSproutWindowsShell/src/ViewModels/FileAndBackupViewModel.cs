namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  using System;
  using System.IO;
  using System.Windows;

  /// <summary>
  /// View model for control containing program preferences.
  /// </summary>
  internal class FileAndBackupViewModel : PreferencesGroupBase
  {
    /// <summary>
    /// Holder for user preferences;
    /// </summary>
    private readonly UserPreferences preferences;

    /// <summary>
    /// Initializes a new instance of the <see cref="FileAndBackupViewModel"/> class.
    /// </summary>
    public FileAndBackupViewModel()
    {
    }

    /// <summary>
    /// Gets or sets location for backups when checkbox check
    /// </summary>
    public string ArchiveLocation { get; set; }

    /// <summary> Gets a value indicating whether backup is provider to check that
    /// we can brown for backup location</summary>
    public bool CanBrowseForArchiveLocation
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the project folder location can be browsed for.
    /// </summary>
    public bool CanBrowseForProjectFolderLocation
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets or sets <see langword="bool"/>
    /// </summary>
    public bool CreateBackupOnImport { get; set; }

    /// <inheritdoc/>
    public override string GroupHeaderText
    {
      get { return "File and Backup"; }
    }

    /// <summary>
    /// Gets or sets located of project files to switch between projects selected in project Nav
    /// </summary>
    public string ProjectFolderLocation { get; set; }

    /// <summary>
    /// Processes user directive to browse for a backup file location.
    /// </summary>
    public void BrowseForArchiveLocation()
    {
      // explore the saved path for the database
      var projectSection = this.preferences.PreferencesDocument.Project;
      // The archive path is appended directly to the Documents folder, so it is expected to begin
      // with a directory separator.
      string defaultBackupFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
                                 + projectSection.SqliteArchivePath;

      // If an Archive location is file path incorrect then the default will be selected
      var folder = Path.GetDirectoryName(this.ArchiveLocation);

      // An empty or missing ArchiveLocation gives an empty or null folder, and the browser then
      // opens at the default backup folder.
      if (string.IsNullOrEmpty(folder))
      {
        folder = defaultBackupFolder;
      }
      else if (!Directory.Exists(folder))
      {
        // A folder that no longer exists is replaced as well, so the browser never starts at a
        // stale path.
        folder = defaultBackupFolder;
      }

      System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
      dialog.SelectedPath = folder;

      // The modal owner is cast with "as", so a different owner type yields null here.
      ModalDialogOptionsSelectionPresenter owner = Alrinor.Sprout.Extensions.ApplicationSettingsManager.ModalDialogOwner as ModalDialogOptionsSelectionPresenter;
      // Wrapping the WPF window as an IWin32Window lets the Windows Forms browser be owned by the
      // current dialog, keeping it modal and in front.
      FileAndBackupViewModel.Wpf32Window owner2 = new FileAndBackupViewModel.Wpf32Window(owner);
      System.Windows.Forms.DialogResult result = dialog.ShowDialog(owner2);
      // Cancel or close leaves the stored location unchanged.
      if (result != System.Windows.Forms.DialogResult.OK)
      {
        return;
      }

      this.ArchiveLocation = dialog.SelectedPath;
    }

    /// <summary>
    /// Processes user directive to browse for a project file location location.
    /// </summary>
    public void BrowseForProjectFolderLocation()
    {
      string defaultBackupFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

      string openBrowserAtLocation;

      try
      {
        // A set ProjectFolderLocation wins; otherwise the folder of the database data source is
        // used, and any failure while reading it falls back to Documents.
        openBrowserAtLocation = this.ProjectFolderLocation ?? Path.GetDirectoryName(App.ConnectionString.DataSource);
      }
      catch (Exception)
      {
        openBrowserAtLocation = defaultBackupFolder;
      }

      System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
      dialog.SelectedPath = openBrowserAtLocation;

      ModalDialogOptionsSelectionPresenter owner = Alrinor.Sprout.Extensions.ApplicationSettingsManager.ModalDialogOwner as ModalDialogOptionsSelectionPresenter;
      FileAndBackupViewModel.Wpf32Window owner2 = new FileAndBackupViewModel.Wpf32Window(owner);
      System.Windows.Forms.DialogResult result = dialog.ShowDialog(owner2);
      if (result != System.Windows.Forms.DialogResult.OK)
      {
        return;
      }

      // Only a confirmed selection replaces the project folder.
      this.ProjectFolderLocation = dialog.SelectedPath;
    }

    /// <summary>
    /// Class to support back down as a parent window.
    /// </summary>
    internal class Wpf32Window : System.Windows.Forms.IWin32Window
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="Wpf32Window"/> class.
      /// </summary>
      /// <param name="wpfWindow">Window which will be the parent</param>
      public Wpf32Window(Window wpfWindow)
      {
        // The handle is read once at construction, so the owner window should already exist by
        // then.
        this.Handle = new System.Windows.Interop.WindowInteropHelper(wpfWindow).Handle;
      }

      /// <summary>
      /// Gets the windows handle of the window.
      /// </summary>
      public IntPtr Handle { get; private set; }
    }
  }
}
