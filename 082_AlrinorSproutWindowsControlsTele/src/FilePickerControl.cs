/*
 * Implements a templated file open and save picker. A folder tree sets the path of a directory
 * controller, and the controller's item list fills a grid. Grid selection fills the file name box.
 * The accept button, Enter or a double-click then turn the choice into SelectedFile (and
 * SelectedFiles for multi-selection) and raise OkButtonClicked. Errors, access problems and
 * overwrite questions go through the feedback callback given to the constructor. The favorites and
 * recent groups are wired only when a tree customizer is supplied. The startup path and favorite
 * toggling run on background tasks and return to the UI thread for control updates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeView;
using Caliburn.Micro;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
using Alrinor.Sprout.Windows.Controls.Primitives;


namespace Alrinor.Sprout.Windows.Controls.Telerik {
    internal class FilePickerControl : Control, IFileSortingSource {
        /// <summary>
        /// Plain text for the accept button; when a group with its own view is selected, the
        /// button's text is re-bound to that view model and switched back to this property
        /// afterwards.
        /// </summary>
        public static readonly DependencyProperty ActionButtonTextProperty =
            DependencyProperty.Register("ActionButtonText", typeof(string), typeof(FilePickerControl), new PropertyMetadata(null));

        public static readonly DependencyProperty IsSelectedFileNameEnabledProperty =
            DependencyProperty.Register("IsSelectedFileNameEnabled", typeof(bool), typeof(FilePickerControl), new PropertyMetadata(true));

        /// <summary>
        /// Changing this property notifies the directory controller and may lock the file name
        /// through FixedFileNames; the callback runs only when the effective value actually
        /// changes.
        /// </summary>
        public static readonly DependencyProperty SelectedExtensionFilterProperty =
            DependencyProperty.Register("SelectedExtensionFilter", typeof(ExtensionFilter), typeof(FilePickerControl), new PropertyMetadata(null, OnFilterExtensionChanged));

        public static readonly DependencyProperty SelectedFileNameProperty =
            DependencyProperty.Register("SelectedFileName", typeof(string), typeof(FilePickerControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowPreviewProperty =
            System.Windows.DependencyProperty.Register("ShowPreview", typeof(bool), typeof(FilePickerControl), new PropertyMetadata(false));

        /// <summary>
        /// Optional extra control shown beside the grid; its presence toggles the special area part
        /// and counts towards ShowDetail.
        /// </summary>
        public static readonly DependencyProperty SpecialAreaControlProperty =
            System.Windows.DependencyProperty.Register("SpecialAreaControl", typeof(Control), typeof(FilePickerControl), new PropertyMetadata(null, OnSpecialAreaControlPropertyChanged));

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owns the current path, the listed file system items and the selection state that the
        /// grid, preview and accept logic all read.
        /// </summary>
        private readonly DirectoryController directoryController;

        private readonly Action<UserFeedbackResult> raiseUserFeedback;

        /// <summary>
        /// Null disables the favorites and recent groups; every use of it is reached only through
        /// handlers wired when it is non-null.
        /// </summary>
        private readonly IFileSystemTreeCustomizer recentStorage;

        /// <summary>
        /// Filled only by a multi-file accept or a double-click on a file; other accept paths clear
        /// it.
        /// </summary>
        private readonly List<string> selectedFiles = new List<string>();

        private UIElement breadcrumb;

        private List<ExtensionFilter> extensionFilters;

        private Primitives.Button favoriteButton;

        private TextBox fileNameTextBox;

        private RadGridView grid;

        private ContentControl groupViewContentControl;

        private ButtonBase acceptButton;

        private FilePreviewControl previewContentControl;

        private ContentControl specialAreaContentControl;

        /// <summary>
        /// Sort direction exposed through IFileSortingSource; starts ascending and is updated from
        /// the grid's sorting event.
        /// </summary>
        private bool asc = true;

        private FileSystemTree.FileSystemTree tree;

        /// <summary>
        /// Points the default style key at this type so the theme template supplying the PART_
        /// elements is picked up.
        /// </summary>
        static FilePickerControl() {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FilePickerControl), new FrameworkPropertyMetadata(typeof(FilePickerControl)));
        }

        /// <summary>
        /// The directory controller is created before SelectedExtensionFilter is assigned, because
        /// the property callback forwards the filter to the controller. With an empty
        /// FixedFileNames at this point, the first filter simply enables the name box.
        /// </summary>
        public FilePickerControl(Action<UserFeedbackResult> raiseUserFeedback, IFileSystemTreeCustomizer recentStorage, Dictionary<string, string> icons, bool showHiddenFolders = true) {
            this.raiseUserFeedback = raiseUserFeedback;
            this.recentStorage = recentStorage;
            this.directoryController = new DirectoryController(this, icons, showHiddenFolders);
            this.extensionFilters = new List<ExtensionFilter> { ExtensionFilter.AllFilesFilter };
            this.SelectedExtensionFilter = this.extensionFilters.First();
            this.ShowHiddenFolders = showHiddenFolders;
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event EventHandler OkButtonClicked = (sender, args) => { };

        public string ActionButtonText {
            get { return (string)GetValue(ActionButtonTextProperty); }
            set { this.SetValue(ActionButtonTextProperty, value); }
        }

        public string DefaultExtension { get; set; }

        /// <summary>
        /// The list is never null or empty: null or an empty list is replaced by the all-files
        /// filter. Each assignment selects the first entry, so assigning [Images, All] selects
        /// Images and applies it to the controller.
        /// </summary>
        public List<ExtensionFilter> ExtensionFilters {
            get { return this.extensionFilters; }
            set {
                if (value == null || !value.Any()) {
                    this.extensionFilters = new List<ExtensionFilter>() { ExtensionFilter.AllFilesFilter };
                }
                else {
                    this.extensionFilters = value;
                }

                this.SelectedExtensionFilter = this.extensionFilters.First();

            }
        }

        /// <summary>
        /// Maps a filter to a file name that is forced into the name box and made read-only while
        /// that filter is selected.
        /// </summary>
        public Dictionary<ExtensionFilter, string> FixedFileNames { get; set; }

        /// <summary>
        /// Chooses save semantics (extension appending, write check, overwrite question) over open
        /// semantics in the accept logic.
        /// </summary>
        public bool IsSaveFileLocationPickerControl { get; set; }

        public bool IsSelectedFileNameEnabled {
            get { return (bool)GetValue(IsSelectedFileNameEnabledProperty); }
            set { this.SetValue(IsSelectedFileNameEnabledProperty, value); }
        }

        /// <summary>
        /// Read once in OnApplyTemplate to set the grid's selection mode, so it must be set before
        /// the template is applied.
        /// </summary>
        public bool MultiSelection { get; set; }

        public ExtensionFilter SelectedExtensionFilter {
            get { return (ExtensionFilter)GetValue(SelectedExtensionFilterProperty); }
            set { this.SetValue(SelectedExtensionFilterProperty, value); }
        }

        /// <summary>
        /// Set before the template is applied, it chooses the starting folder and name; after an
        /// accept it holds the chosen full path.
        /// </summary>
        public string SelectedFile { get; set; }

        public string SelectedFileName {
            get { return (string)GetValue(SelectedFileNameProperty); }
            set { this.SetValue(SelectedFileNameProperty, value); }
        }

        public bool ShowHiddenFolders { get; private set; }

        /// <summary>
        /// True when either a preview or a special area control is to be shown.
        /// </summary>
        public bool ShowDetail { get { return this.ShowPreview || this.SpecialAreaControl != null; } }

        public bool ShowPreview {
            get { return (bool)GetValue(ShowPreviewProperty); }
            set { this.SetValue(ShowPreviewProperty, value); }
        }

        public Control SpecialAreaControl {
            get { return (Control)GetValue(SpecialAreaControlProperty); }
            set { this.SetValue(SpecialAreaControlProperty, value); }
        }

        bool IFileSortingSource.Asc {
            get { return this.asc; }
        }

        /// <summary>
        /// Exposes the list of accepted files; see the selectedFiles field for when it holds
        /// entries.
        /// </summary>
        internal IEnumerable<string> SelectedFiles { get { return this.selectedFiles; } }

        /// <summary>
        /// Looks up the template parts and connects grid, tree, buttons and controller. Every part
        /// except the special area is required: if any is missing an InvalidOperationException is
        /// thrown before any handler is attached.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            this.grid = this.GetTemplateChild("PART_FileGrid") as RadGridView;
            this.tree = this.GetTemplateChild("PART_FilesystemTree") as FileSystemTree.FileSystemTree;
            this.acceptButton = this.GetTemplateChild("Part_Button_Open") as ButtonBase;
            this.fileNameTextBox = this.GetTemplateChild("PART_FileNameBox") as TextBox;
            this.favoriteButton = this.GetTemplateChild("PART_FavoriteButton") as Primitives.Button;
            this.groupViewContentControl = this.GetTemplateChild("PART_GroupView_ContentControl") as ContentControl;
            this.previewContentControl = this.GetTemplateChild("PART_PreviewControl") as FilePreviewControl;
            this.breadcrumb = this.GetTemplateChild("PART_breadcrumb") as UIElement;



            if (this.tree == null || this.grid == null || this.acceptButton == null || this.fileNameTextBox == null || this.favoriteButton == null || this.groupViewContentControl == null || this.breadcrumb == null || this.previewContentControl == null) {
                throw new InvalidOperationException();
            }

            this.previewContentControl.Controller = this.directoryController;
            this.grid.ItemsSource = this.directoryController.FileSystemItems;
            // Extended allows ctrl/shift ranges, which is what lets AcceptAndCloseOnOpenFile see
            // more than one file.
            this.grid.SelectionMode = this.MultiSelection ? SelectionMode.Extended : SelectionMode.Single;
            this.grid.Sorting += this.OnSorting;
            // Follows the tree's SelectedPath dependency property so every navigation, whether
            // from the tree, a double-click or Backspace, updates the controller's path.
            DependencyPropertyDescriptor.FromProperty(FileSystemTree.FileSystemTree.SelectedPathProperty, typeof(FileSystemTree.FileSystemTree)).AddValueChanged(this.tree, this.OnTreePathChanged);
            // Resolving the starting path touches the file system, so it runs on a background
            // task; SetStartup marshals its control updates back to the UI thread.
            if (!string.IsNullOrEmpty(this.SelectedFile)) {
                Task.Factory.StartNew(() => {
                    this.SetStartup(this.SelectedFile);
                });
            }
            this.grid.SelectionChanged += this.OnGridSelectionChanged;
            this.grid.MouseDoubleClick += this.OnGridMouseDoubleClick;
            // The accept button is always enabled here; the double-click path still checks
            // IsEnabled in case the template or a command changes it.
            this.acceptButton.IsEnabled = true;
            this.acceptButton.Click += this.OnAcceptButtonClick;
            this.fileNameTextBox.TextChanged += this.OnFileTextBoxChanged;
            this.grid.PreviewKeyDown += this.OnGridPreviewKeyDown;
            if (this.recentStorage != null) {
                this.tree.HideFavoritesGroup = false;
                this.tree.HideRecentGroup = false;
                this.tree.FileSystemTreeCustomizer = this.recentStorage;
                this.tree.ShowHiddenFolders = this.ShowHiddenFolders;
                this.favoriteButton.Visibility = Visibility.Visible;
                this.favoriteButton.Click += this.FavoriteButtonClick;
                this.SetFavoriteIcon();
                this.directoryController.PathChanged += this.OnPathChanged;
            }
            this.tree.SelectedGroupChanged += this.TreeSelectedGroupChanged;

            // F5 is bound on the owning window when there is one so it works wherever focus is in
            // that window; otherwise it is bound on this control only.
            Window window = this.ParentOfType<Window>();
            if (window != null) {
                window.InputBindings.Add(new KeyBinding(new DelegateCommand(this.OnRefresh), new KeyGesture(Key.F5)));
            }
            else {
                this.InputBindings.Add(new KeyBinding(new DelegateCommand(this.OnRefresh), new KeyGesture(Key.F5)));
            }

            // Looked up after the required-part check because the special area is optional;
            // SetSpecialAreaContentControlVisibility tolerates its absence.
            this.specialAreaContentControl = this.GetTemplateChild("PART_SpecialAreaContentControl") as ContentControl;

            this.SetSpecialAreaContentControlVisibility();
        }

        /// <summary>
        /// Backspace inside the grid moves the tree one level up. The key is marked handled only
        /// when TryGoUp succeeds, so otherwise normal key processing continues.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e) {
            if (e.Key == Key.Back && this.grid != null && this.grid.IsKeyboardFocusWithin) {
                e.Handled = this.tree.TryGoUp();
            }

            base.OnPreviewKeyDown(e);
        }

        private static void OnFilterExtensionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((FilePickerControl)d).OnFilterExtensionChanged((ExtensionFilter)e.NewValue);
        }

        private static void OnSpecialAreaControlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((FilePickerControl)d).OnSpecialAreaControlPropertyChanged(e);
        }

        /// <summary>
        /// Shared entry for the accept button and the Enter key; dispatches to save or open
        /// handling.
        /// </summary>
        private void AcceptAndClose() {
            if (this.IsSaveFileLocationPickerControl) {
                this.AcceptAndCloseOnSaveFile();
            }
            else {
                this.AcceptAndCloseOnOpenFile();
            }
        }

        /// <summary>
        /// Resolves what to open. If every selected grid item is a directory, it navigates into the
        /// first one instead of accepting.
        /// </summary>
        private void AcceptAndCloseOnOpenFile() {
            if (this.grid.SelectedItems.Count > 0) {
                if (this.grid.SelectedItems.All(i => i is FileSystemItem && ((FileSystemItem)i).FileSystemInfo is DirectoryInfo)) {
                    FileSystemItem firstDirectoryInfo = this.grid.SelectedItems.First() as FileSystemItem;
                    this.tree.SelectedPath = firstDirectoryInfo.FileSystemInfo.FullName;
                    return;
                }
            }

            List<FileSystemItem> selectedFileInfos = this.grid.SelectedItems.OfType<FileSystemItem>().Where(f => f.FileSystemInfo is FileInfo).ToList();
            // With multi-selection and two or more files selected, all their full paths are kept
            // and the first becomes SelectedFile; the typed name is ignored.
            if (this.MultiSelection && selectedFileInfos.Count > 1) {
                this.selectedFiles.Clear();
                this.selectedFiles.AddRange(selectedFileInfos.Select(f => f.FileSystemInfo.FullName));
                this.SelectedFile = this.selectedFiles[0];
            }
            else {
                // Otherwise the typed name is matched case-insensitively against the listed items'
                // Name. No match reports an invalid file.
                List<FileSystemItem> selectedFileInfo = this.directoryController.FileSystemItems.Where(f => string.Equals(f.Name, this.SelectedFileName, StringComparison.OrdinalIgnoreCase)).ToList();
                if (selectedFileInfo.Count == 0) {
                    this.ShowError(string.Format(Properties.Resources.FilePickerControl_Is_not_a_valid_file, this.SelectedFileName));
                    return;
                }
                FileSystemItem selectedItem;
                if (selectedFileInfo.Count == 1) {
                    selectedItem = selectedFileInfo.Single();
                }
                else {
                    var selectedFsi = this.directoryController.SelectedFile?.FileSystemInfo;
                    if (selectedFsi == null) {
                        this.ShowError(string.Format(Properties.Resources.FilePickerControl_Is_not_a_valid_file, this.SelectedFileName));
                        return;
                    }
                    selectedItem = selectedFileInfo.FirstOrDefault(i => i.FileSystemInfo == selectedFsi);
                    if (selectedItem == null) {
                        this.ShowError(string.Format(Properties.Resources.FilePickerControl_Is_not_a_valid_file, this.SelectedFileName));
                        return;
                    }
                }
                // A typed name that matches a folder navigates into it rather than accepting.
                if (selectedItem.FileSystemInfo is DirectoryInfo) {
                    this.tree.SelectedPath = selectedItem.FileSystemInfo.FullName;
                    return;
                }
                // On the single-file path selectedFiles is left empty and only SelectedFile
                // carries the result.
                this.selectedFiles.Clear();
                this.SelectedFile = selectedItem.FileSystemInfo.FullName;
            }
            this.OkButtonClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resolves the save target. An empty name does nothing, and an unwritable current
        /// directory reports an access-denied error without choosing a file.
        /// </summary>
        private void AcceptAndCloseOnSaveFile() {
            string fileName = this.SelectedFileName;

            if (string.IsNullOrEmpty(fileName)) {
                return;
            }

            // check for write permissions to avoid irritated users
            if (!FileUtils.IsDirectoryWritable(this.directoryController.Path)) {
                UserFeedbackResult userFeedback = UserFeedbackResult.CreateError(string.Format(CultureInfo.InvariantCulture, Properties.Resources.FilePickerControl_Access_Is_Denied_Error_Message, this.directoryController.Path));
                this.raiseUserFeedback(userFeedback);
                return;
            }

            // A typed name equal to a listed folder's Name navigates into that folder.
            FileSystemItem selectedItem = this.directoryController.FileSystemItems.FirstOrDefault(f => string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase));
            if (selectedItem != null) {
                var item = selectedItem.FileSystemInfo as DirectoryInfo;
                if (item != null) {
                    this.tree.SelectedPath = item.FullName;
                    return;
                }
            }

            // A name without a dot gets an extension. The first mask without wildcards in the
            // selected filter is used, taking the text after its last dot. Example: "report" with
            // masks "*.*" and "*.csv" skips "*" and yields "report.csv". If the filter is null, or
            // has no such mask, DefaultExtension is used; if that is empty too, the name stays as
            // typed.
            if (!fileName.Contains('.')) {
                // Append extension from filter
                string extension = this.SelectedExtensionFilter?.ExtensionsMasks.Select(c => c.Split('.').Last())
                                       .FirstOrDefault(m => !m.Contains("?") && !m.Contains("*")) ?? this.DefaultExtension;
                if (!string.IsNullOrEmpty(extension)) {
                    fileName = fileName + @"." + extension;
                }
            }

            // After the extension is added, the name is compared with the real file system name. A
            // folder navigates, and an existing file asks through the feedback callback whether to
            // overwrite; anything but a true Result cancels.
            selectedItem = this.directoryController.FileSystemItems.FirstOrDefault(f => string.Equals(f.FileSystemInfo.Name, fileName, StringComparison.OrdinalIgnoreCase));
            if (selectedItem != null) {
                var item = selectedItem.FileSystemInfo as DirectoryInfo;
                if (item != null) {
                    this.tree.SelectedPath = item.FullName;
                    return;
                }

                UserFeedbackResult userFeedback = UserFeedbackResult.CreateAskForOverride(((FileInfo)selectedItem.FileSystemInfo).FullName);
                this.raiseUserFeedback(userFeedback);
                if (userFeedback.Result != true) {
                    return;
                }
            }

            // The result is always placed in the directory currently shown by the controller.
            this.SelectedFile = Path.Combine(this.directoryController.Path, fileName);
            this.OkButtonClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rejects empty names and names with invalid file name characters by raising an error. If
        /// no feedback callback was supplied, the method returns true even for such names.
        /// </summary>
        private bool CheckFileName() {
            if (string.IsNullOrEmpty(this.SelectedFileName) || FileUtils.ContainsInvalidFileNameChars(this.SelectedFileName)) {
                if (this.raiseUserFeedback != null) {
                    this.raiseUserFeedback(UserFeedbackResult.CreateError(Properties.Resources.InvalidFileName));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Toggling may touch storage and the file system, so it runs off the UI thread on the
        /// current controller path.
        /// </summary>
        private void FavoriteButtonClick(object sender, RoutedEventArgs e) {
            Task.Factory.StartNew(() => {
                this.ToogleFavorite(this.directoryController.Path);
            });
        }

        /// <summary>
        /// Only typing by the user (the box is focused) clears a multi-selection, so the typed name
        /// becomes the single target; text set from selection changes leaves the selection alone.
        /// </summary>
        private void OnFileTextBoxChanged(object sender, TextChangedEventArgs e) {
            if (this.fileNameTextBox.IsFocused) {
                if (this.grid.SelectedItems.Count > 1) {
                    this.grid.SelectedItems.Clear();
                }
            }
        }

        /// <summary>
        /// A null filter is treated as all files for listing, and it leaves the name box's enabled
        /// state unchanged. A filter found in FixedFileNames forces its name and disables editing;
        /// any other filter re-enables it.
        /// </summary>
        private void OnFilterExtensionChanged(ExtensionFilter newFilter) {
            if (newFilter == null) {
                this.directoryController.OnFilterExtensionChanged(ExtensionFilter.AllFilesFilter);
                return;
            }
            this.directoryController.OnFilterExtensionChanged(newFilter);
            string fixFileName;
            if (this.FixedFileNames != null && this.FixedFileNames.TryGetValue(newFilter, out fixFileName)) {
                this.SelectedFileName = fixFileName;
                this.IsSelectedFileNameEnabled = false;
                return;
            }

            this.IsSelectedFileNameEnabled = true;
        }

        /// <summary>
        /// Works from the row under the click: clicks outside a row or on a non-item are ignored,
        /// and a folder row navigates. A file row, when the accept button is enabled, becomes the
        /// sole selection and OkButtonClicked is raised directly, without the name checks of the
        /// accept path.
        /// </summary>
        private void OnGridMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            FrameworkElement originalSource = e.OriginalSource as FrameworkElement;
            if (originalSource == null) {
                return;
            }
            FileSystemItem item = (originalSource.ParentOfType<GridViewRow>())?.DataContext as FileSystemItem;
            if (item == null) {
                return;
            }
            DirectoryInfo directoryInfo = item.FileSystemInfo as DirectoryInfo;
            if (directoryInfo != null) {
                this.tree.SelectedPath = directoryInfo.FullName;
                return;
            }

            FileInfo fileInfo = item.FileSystemInfo as FileInfo;
            if (fileInfo != null && this.acceptButton.IsEnabled) {
                this.SelectedFile = fileInfo.FullName;
                this.selectedFiles.Clear();
                this.selectedFiles.Add(this.SelectedFile);
                this.OkButtonClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Enter first tries the command bound on the accept button (set while a group with its own
        /// view is shown). Otherwise it marks the key handled and goes straight to AcceptAndClose,
        /// without CheckFileName in save mode.
        /// </summary>
        private void OnGridPreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                if (this.acceptButton?.Command?.CanExecute(this.acceptButton.CommandParameter) == true) {
                    this.acceptButton.Command.Execute(this.acceptButton.CommandParameter);
                    return;
                }
                else {
                    e.Handled = true;
                    this.AcceptAndClose();
                }
            }
        }

        /// <summary>
        /// Keeps the controller's selection in step with the grid, then writes the selected file
        /// names into the name box. A selection of folders only leaves the name unchanged.
        /// </summary>
        private void OnGridSelectionChanged(object sender, SelectionChangeEventArgs e) {
            this.directoryController.OnSelectionChanged(e.AddedItems, e.RemovedItems);
            this.directoryController.SelectedFile = this.grid.SelectedItem as FileSystemItem;
            List<FileSystemItem> fileInfoItems = this.grid.SelectedItems.OfType<FileSystemItem>().ToList().Where(f => f.FileSystemInfo is FileInfo).ToList();
            if (fileInfoItems.Count == 0) {
                return;
            }
            if (fileInfoItems.Count == 1) {
                // One file: save mode shows the name with its extension, open mode shows it
                // without.
                this.SelectedFileName = this.IsSaveFileLocationPickerControl ? Path.GetFileName(fileInfoItems[0].FileSystemInfo.FullName) : Path.GetFileNameWithoutExtension(fileInfoItems[0].FileSystemInfo.FullName);
            }
            else {
                // Several files are shown as quoted names without extensions, separated by spaces.
                // Example: a.txt and b.txt give "a" "b".
                var stringBuilder = new StringBuilder();
                for (int i = 0; i < fileInfoItems.Count; i++) {
                    stringBuilder.Append('"');
                    stringBuilder.Append(Path.GetFileNameWithoutExtension(fileInfoItems[i].FileSystemInfo.FullName));
                    stringBuilder.Append('"');
                    if (i + 1 < fileInfoItems.Count) {
                        stringBuilder.Append(' ');
                    }
                }
                this.SelectedFileName = stringBuilder.ToString();
            }

            // The special area control and its DataContext are each notified if they implement
            // ISelectionChangedEventReceiver, so both may receive the same list of full paths from
            // the controller's selected items.
            if (this.SpecialAreaControl != null) {
                var receiver = this.SpecialAreaControl as ISelectionChangedEventReceiver;
                if (receiver != null) {
                    receiver.OnSelectionChanged(this.directoryController.SelectedFileSystemItems.Select(f => f.FileSystemInfo.FullName).ToList());
                }

                var receiver2 = this.SpecialAreaControl.DataContext as ISelectionChangedEventReceiver;
                if (receiver2 != null) {
                    receiver2.OnSelectionChanged(this.directoryController.SelectedFileSystemItems.Select(f => f.FileSystemInfo.FullName).ToList());
                }
            }
        }

        /// <summary>
        /// A bound command means a group view owns the button, so the click is left to the command.
        /// Save mode validates the name first.
        /// </summary>
        private void OnAcceptButtonClick(object sender, RoutedEventArgs e) {
            if (this.acceptButton.Command != null) {
                return;
            }

            if (this.IsSaveFileLocationPickerControl) {
                if (this.CheckFileName()) {
                    this.AcceptAndClose();
                }

                return;
            }

            this.AcceptAndClose();
        }

        /// <summary>
        /// Raised by the controller when its path changes; subscribed only when a tree customizer
        /// exists, so the favorite icon follows navigation.
        /// </summary>
        private void OnPathChanged(object sender, EventArgs e) {
            this.SetFavoriteIcon();
        }

        /// <summary>
        /// Reloads the controller and the tree. Failures are logged as warnings and not shown to
        /// the user.
        /// </summary>
        private void OnRefresh(object obj) {
            try {
                this.directoryController.Refresh();
                this.tree.RefreshCommand.Execute(null);
            }
            catch (Exception ex) {
                Logger.Warn(ex);
            }
        }

        /// <summary>
        /// Any state other than Descending, including no sorting, counts as ascending.
        /// </summary>
        private void OnSorting(object sender, GridViewSortingEventArgs e) {
            this.asc = !(e.NewSortingState == SortingState.Descending);
        }

        private void OnSpecialAreaControlPropertyChanged(DependencyPropertyChangedEventArgs e) {
            this.SetSpecialAreaContentControlVisibility();
        }

        private void OnTreePathChanged(object sender, EventArgs e) {
            this.directoryController.Path = this.tree.SelectedPath;
        }

        /// <summary>
        /// Removing before adding keeps exactly one value-changed handler when the control is
        /// loaded again after being unloaded, and after the one added in OnApplyTemplate.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e) {
            if (this.tree != null) {
                DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(FileSystemTree.FileSystemTree.SelectedPathProperty, typeof(FileSystemTree.FileSystemTree));
                descriptor.RemoveValueChanged(this.tree, this.OnTreePathChanged);
                descriptor.AddValueChanged(this.tree, this.OnTreePathChanged);
            }
        }

        /// <summary>
        /// Detaches from the tree while unloaded so path changes no longer reach the controller.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e) {
            if (this.tree != null) {
                DependencyPropertyDescriptor.FromProperty(FileSystemTree.FileSystemTree.SelectedPathProperty, typeof(FileSystemTree.FileSystemTree)).RemoveValueChanged(this.tree, this.OnTreePathChanged);
            }
        }

        /// <summary>
        /// Chooses the filled or empty star from application resources; an empty path always shows
        /// the not-favorite image.
        /// </summary>
        private void SetFavoriteIcon() {
            if (string.IsNullOrEmpty(this.directoryController.Path) || !this.recentStorage.IsFavorite(this.directoryController.Path)) {
                this.favoriteButton.Image = (ImageSource)Application.Current.Resources["IsNotFavorite16"];
            }
            else {
                this.favoriteButton.Image = (ImageSource)Application.Current.Resources["IsFavorite16"];
            }
        }

        private void SetSpecialAreaContentControlVisibility() {
            if (this.specialAreaContentControl != null) {
                this.specialAreaContentControl.Visibility = (this.SpecialAreaControl != null) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs on a background task. An existing directory opens as is; any other path is split
        /// into folder, name without extension and extension. Example: C:\data\report.csv gives
        /// folder C:\data, name "report" and extension ".csv". An empty input falls back to the
        /// process's current directory.
        /// </summary>
        private void SetStartup(string selectedFile) {
            string pathToSet;
            string filePart;
            string extension;
            try {
                if (string.IsNullOrEmpty(selectedFile)) {
                    pathToSet = Environment.CurrentDirectory;
                    filePart = string.Empty;
                    extension = string.Empty;
                }
                else {
                    if (Directory.Exists(selectedFile) && File.GetAttributes(selectedFile).HasFlag(FileAttributes.Directory)) {
                        pathToSet = selectedFile;
                        filePart = string.Empty;
                        extension = string.Empty;
                    }
                    else {
                        pathToSet = Path.GetDirectoryName(selectedFile);
                        filePart = Path.GetFileNameWithoutExtension(selectedFile);
                        extension = Path.GetExtension(selectedFile);
                    }
                }
                // Control properties are set on the UI thread. The first filter whose extension
                // check accepts the split-off extension is selected; if none does, the current
                // filter stays.
                Execute.BeginOnUIThread(() => {
                    this.tree.SelectedPath = pathToSet;
                    this.SelectedFileName = filePart;
                    this.SelectedExtensionFilter = this.ExtensionFilters.FirstOrDefault(ef => ef.HasFilterByExtension(extension)) ?? this.SelectedExtensionFilter;
                });
            }
            catch (UnauthorizedAccessException) {
            }
            catch (IOException) {
            }
            catch (Exception e) {
                Logger.Info(e, e.Message);
            }
        }

        /// <summary>
        /// Offers the error to the feedback callback first. Only when the callback does not set
        /// Result to true is a message box shown, owned by the application's main window and titled
        /// with its title.
        /// </summary>
        private void ShowError(string errorText) {
            UserFeedbackResult userFeedback = UserFeedbackResult.CreateError(errorText);
            this.raiseUserFeedback(userFeedback);
            if (userFeedback.Result == true) {
                // user has already handled this message
                return;
            }

            MessageBox.Show(Application.Current.MainWindow, errorText, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Runs off the UI thread. Paths that are not existing directories are ignored, and the
        /// icon refresh is marshalled back to the UI thread after storage is updated.
        /// </summary>
        private void ToogleFavorite(string path) {
            try {
                if (!Directory.Exists(path)) {
                    return;
                }
                this.recentStorage.ToogleFavoriteEntry(path);
                Execute.BeginOnUIThread(this.SetFavoriteIcon);
            }
            catch (UnauthorizedAccessException) {
            }
            catch (IOException) {
            }
            catch (Exception e) {
                Logger.Info(e, e.Message);
            }
        }

        /// <summary>
        /// A group with its own view replaces the grid and breadcrumb with that view, binds it to
        /// its view model, activates the view model if it supports activation, and points the
        /// accept button's command and text at the view model's download members.
        /// </summary>
        private void TreeSelectedGroupChanged(object sender, EventArgs e) {
            GroupWithOwnViewViewModel groupWithOwnView = this.tree.SelectedGroup as GroupWithOwnViewViewModel;
            if (groupWithOwnView != null) {
                this.groupViewContentControl.Visibility = Visibility.Visible;
                this.grid.Visibility = Visibility.Collapsed;
                this.breadcrumb.Visibility = Visibility.Collapsed;
                this.groupViewContentControl.Content = groupWithOwnView.View;
                View.SetModel(groupWithOwnView.View, groupWithOwnView.ViewModel);
                (groupWithOwnView.ViewModel as IActivate)?.Activate();
                this.acceptButton.DataContext = groupWithOwnView.ViewModel;
                this.acceptButton.SetBinding(ButtonBase.CommandProperty, "DownloadCommand");
                this.acceptButton.SetBinding(Primitives.Button.TextProperty, "DownloadText");
            }
            else {
                this.groupViewContentControl.Visibility = Visibility.Collapsed;
                this.grid.Visibility = Visibility.Visible;
                this.breadcrumb.Visibility = Visibility.Visible;
                var deactivate = this.groupViewContentControl.Content as IDeactivate;
                this.groupViewContentControl.Content = null;
                (deactivate)?.Deactivate(true);
                this.acceptButton.DataContext = null;
                this.acceptButton.SetBinding(Primitives.Button.TextProperty, new Binding("ActionButtonText") { RelativeSource = RelativeSource.TemplatedParent });
            }
        }
    }
}
