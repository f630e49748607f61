/*
 * Lets the user pick an XSLT stylesheet file as the option for an export. The list of known
 * stylesheets is kept as filenames in settings under the key "Stylesheets", and the chosen one
 * under "SelectedStylesheet". The constructor starts a background load that fills the list and
 * restores the selection. Each change of selection saves it on a background task and refreshes the
 * error message. Browsing adds a file or reselects a listed one, deleting removes one, and
 * CreateOptions turns the selection into saved export options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    internal sealed class XsltStylesheetExportOptionsViewModel : LandXmlExportOptionsViewModel
    {
        #region Fields
        /// <summary>
        /// Backing field for the chosen stylesheet; null means none is chosen, and CheckError then
        /// shows an error message.
        /// </summary>
        private XsltStylesheetViewModel selectedStylesheet;

        private readonly Caliburn.Micro.BindableCollection<XsltStylesheetViewModel> stylesheets;
        #endregion

        #region Properties
        public DelegateCommand BrowseForStylesheetCommand { get; private set; }

        public ICommand DeleteStylesheetCommand { get; private set; }

        public XsltStylesheetViewModel SelectedStylesheet
        {
            get => selectedStylesheet;
            set
            {
                // Skipping equal values avoids a redundant change notification and a redundant
                // background save.
                if (Equals(selectedStylesheet, value))
                {
                    return;
                }

                selectedStylesheet = value;
                NotifyOfPropertyChange(() => SelectedStylesheet);
                // SaveLastStylesheet reads the field when the task runs, so it stores whatever
                // selection is current at that moment.
                Task.Factory.StartNew(SaveLastStylesheet);

                CheckError();
            }
        }

        public Caliburn.Micro.BindableCollection<XsltStylesheetViewModel> Stylesheets => stylesheets;
        #endregion

        #region Construction
        public XsltStylesheetExportOptionsViewModel()
        {
            BrowseForStylesheetCommand = new DelegateCommand(BrowseForStylesheet);
            DeleteStylesheetCommand = new DelegateCommand(DeleteStylesheet);

            stylesheets = new Caliburn.Micro.BindableCollection<XsltStylesheetViewModel>();

            // Runs before loading so the "select a stylesheet" error shows until the background
            // load picks a selection.
            CheckError();
            // Runs on a task, so the list and selection may fill in after the constructor has
            // returned.
            Task.Factory.StartNew(LoadStylesheets);
        }
        #endregion

        #region Methods

        #region Private
        /// <summary>
        /// An empty string here means there is no error.
        /// </summary>
        private void CheckError() => ErrorMessage = selectedStylesheet == null ? Properties.Resources.StylesheetExport_ErrorMessage_Please_select_a_stylesheet : string.Empty;

        private void DeleteStylesheet(object obj)
        {
            // Command parameters that are not stylesheet view models are ignored.
            if (!(obj is XsltStylesheetViewModel styleSheetViewModel))
            {
                return;
            }

            // The selection is captured before removal so the code can tell whether the deleted
            // item was the selected one.
            var styleSheet = SelectedStylesheet;
            if (stylesheets.Remove(styleSheetViewModel))
            {
                // The list is saved only when something was actually removed.
                Task.Factory.StartNew(SaveStylesheets);
            }

            if (styleSheet != styleSheetViewModel)
            {
                return;
            }

            // For example, with [A, B, C], B selected and B deleted, A becomes selected. If the
            // list is now empty, this sets null, which brings back the error message.
            SelectedStylesheet = stylesheets.FirstOrDefault();
        }

        private void LoadStylesheets()
        {
            // Stylesheets
            var filenames = LoadSettings<List<string>>(nameof(Stylesheets));
            if (filenames != null)
            {
                // OrderBy is lazy, so the view models are created and sorted when AddRange
                // enumerates them.
                var styleSheetViewModels = filenames
                                .Select(f => new XsltStylesheetViewModel(this, f))
                                .OrderBy(s => s.DisplayName);

                stylesheets.AddRange(styleSheetViewModels);
            }

            // Last style sheet
            if (TryLoadSettings<string>(nameof(SelectedStylesheet), out string lastStyleSheet) && lastStyleSheet != null)
            {
                // Filenames are compared exactly. If none match, this sets null and the fallback
                // below picks the first entry.
                SelectedStylesheet = stylesheets.FirstOrDefault(s => string.Equals(s.FileName, lastStyleSheet));
            }

            if (SelectedStylesheet == null)
            {
                SelectedStylesheet = stylesheets.FirstOrDefault();
            }
        }

        private void SaveLastStylesheet()
        {
            // A null selection is not written, so the stored filename from earlier stays in place.
            if (selectedStylesheet != null)
            {
                SaveSetting(selectedStylesheet.FileName, nameof(SelectedStylesheet));
            }
        }

        private void SaveStylesheets()
        {
            // Filenames are saved in the list's current order, which is sorted by DisplayName.
            var filenames = stylesheets.Select(s => s.FileName).ToList();
            SaveSetting(filenames, nameof(Stylesheets));
        }
        #endregion
        #region Export information and options

        public override IDataOptions CreateOptions()
        {
            // Without a stylesheet there are no options to export, so callers get null.
            if (selectedStylesheet == null)
            {
                return null;
            }

            var options = GetOptions<XsltStylesheetExportOptions>();
            options.StylesheetFilename = SelectedStylesheet.FileName;
            // The whole options object is saved, so LoadOptions can restore it next time.
            SaveSetting(options, nameof(XsltStylesheetExportOptions));

            return options;
        }

        protected override void LoadOptions()
        {
            if (TryLoadSettings<XsltStylesheetExportOptions>(nameof(XsltStylesheetExportOptions), out var options) && options != null)
            {
                SetOptions(options);
                return;
            }

            // When no stored options can be read, default options are used instead.
            if (!TryLoadSettings<XsltStylesheetExportOptions>(nameof(XsltStylesheetExportOptions), out options) || options == null)
            {
                options = new XsltStylesheetExportOptions();
            }

            SetOptions(options);
        }
        #endregion

        #region Stylesheet selection
        private void BrowseForStylesheet(object obj)
        {
            var openFileLocationPicker = new OpenFileLocationPicker
            {
                DialogHeader = Properties.Resources.XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Select_stylesheet,
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer(nameof(BrowseForStylesheet)),
            };

            openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Xslt_stylesheets, new[]
            {
                Properties.Resources.XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_Extension_XSLFile,
                Properties.Resources.XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_Extension_XSLTFile,
            }));
            openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_DisplayName_AllFiles, Array.Empty<string>()));

            // The cache stores the last file picked in this dialog, and it is offered again only
            // if that file still exists.
            var cache = UserFileSystemCache.Default;
            var lastSelectedFile = cache.Get(nameof(BrowseForStylesheet)) as string;
            if (lastSelectedFile != null && File.Exists(lastSelectedFile))
            {
                openFileLocationPicker.SelectedFile = lastSelectedFile;
            }

            FeedbackProvider.AttachFeedback(openFileLocationPicker);

            var dialogResult = openFileLocationPicker.ShowDialog(Application.Current.MainWindow);
            if (dialogResult != true)
            {
                return;
            }

            // A confirmed dialog can still return a path that no longer exists, so such a result
            // is dropped.
            if (!File.Exists(openFileLocationPicker.SelectedFile))
            {
                return;
            }

            // Stored with no expiry, so the cached path stays until it is overwritten.
            cache.Set(nameof(BrowseForStylesheet), openFileLocationPicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);

            var styleSheetViewModel = new XsltStylesheetViewModel(this, openFileLocationPicker.SelectedFile);
            // Contains relies on the view model's Equals to detect a file that is already in the
            // list.
            if (!stylesheets.Contains(styleSheetViewModel))
            {
                // The list is rebuilt from a sorted copy so that the new entry keeps DisplayName
                // order.
                var oldList = stylesheets.ToList();
                oldList.Add(styleSheetViewModel);
                stylesheets.Clear();
                stylesheets.AddRange(oldList.OrderBy(s => s.DisplayName));
                SelectedStylesheet = styleSheetViewModel;
                Task.Factory.StartNew(SaveStylesheets);
                return;
            }

            // The equal instance already in the list is selected instead of the new one, so the
            // selection is an item the list holds.
            SelectedStylesheet = stylesheets.First(styleSheetViewModel.Equals);
        }
        #endregion
        #endregion
    }
}
