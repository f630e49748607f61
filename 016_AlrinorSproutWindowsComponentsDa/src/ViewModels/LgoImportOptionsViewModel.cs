using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Windows;

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;

using Microsoft.Win32;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// View model for LGO import options.
    /// </summary>
    public sealed class LgoImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        #region Fields

        /// <summary>
        /// Directory name of the folder containing the ODB database.
        /// </summary>
        private string odbDirectoryName;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="LgoImportOptionsViewModel"/> class.
        /// </summary>
        public LgoImportOptionsViewModel()
        {
            // Loading runs on a thread-pool task, so the constructor returns before the options
            // are filled in. OdbDirectoryName may be set from that thread, and a value chosen by
            // the user first can be overwritten.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                this.LoadOptions();
                this.Refresh();
            });
        }

        #endregion

        #region IDataImportOptionViewModel implementation

        /// <summary>
        /// Gets a value indicating whether general import options are available.
        /// </summary>
        public bool CanShowGeneralImportOptions => true;

        /// <summary>
        /// Gets or sets the Odb directory name.
        /// </summary>
        public string OdbDirectoryName
        {
            get { return this.odbDirectoryName; }
            set
            {
                // Ordinal comparison, so a change in case alone still counts as a change and
                // raises a notification.
                if (!string.Equals(this.odbDirectoryName, value))
                {
                    this.odbDirectoryName = value;
                    this.NotifyOfPropertyChange(nameof(this.OdbDirectoryName));
                }
            }
        }

        /// <summary>
        /// Gets the current options of this view model.
        /// </summary>
        /// <returns>The options of this view model.</returns>
        public override IDataOptions CreateOptions()
        {
            var options = new LgoImportOptions()
            {
                OdbDirectoryName = this.odbDirectoryName,
            };

            // Each time options are created, they are also saved as settings. LoadOptions reads
            // them back under the same key on the next start.
            this.SaveSetting(options, nameof(LgoImportOptions));

            return options;
        }
        #endregion

        #region UI command methods

        /// <summary>
        /// Gets the Odb directory name.
        /// </summary>
        public void GetOdbDirectoryName()
        {
            var folderDialog = new FolderPicker
            {
                DialogHeader = Resources.Lgo_DialogHeader_SelectOdb,
                ShowHiddenFolders = true,
            };

            var cache = (UserFileSystemCache)UserFileSystemCache.Default;

            string currentFolder;

            // Start the dialog at the current directory if it exists. Otherwise fall back to the
            // last folder picked in this dialog, taken from the user cache.
            if (!string.IsNullOrEmpty(this.OdbDirectoryName) && Directory.Exists(this.OdbDirectoryName))
            {
                folderDialog.SelectedPath = this.OdbDirectoryName;
            }
            else if ((currentFolder = cache.Get(nameof(LgoImportOptionsViewModel)) as string) != null &&
                Directory.Exists(currentFolder))
            {
                folderDialog.SelectedPath = currentFolder;
            }

            var result = folderDialog.ShowDialog(Application.Current.MainWindow);
            
            if (result == true && Directory.Exists(folderDialog.SelectedPath))
            {
                // The folder is remembered with no expiry so that the next dialog opens there.
                // Only confirmed, existing folders are stored.
                cache.Set(nameof(LgoImportOptionsViewModel), folderDialog.SelectedPath, ObjectCache.InfiniteAbsoluteExpiration);
                this.OdbDirectoryName = folderDialog.SelectedPath;
            }
        }
        #endregion

        #region Base class overrides

        /// <summary>
        /// Sets the selected file system items.
        /// </summary>
        /// <param name="selectedFileSystemItems">The new selected file system items.</param>
        public override void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            base.SetSelection(selectedFileSystemItems);
            var file = selectedFileSystemItems.OfType<FileViewModel>().FirstOrDefault();
            if (file != null)
            {
                // Only the first selected file counts. Selections without files leave the
                // directory unchanged.
                this.OdbDirectoryName = Path.GetDirectoryName(file.FullName);
            }
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Reads odb default directory name from the registry.
        /// </summary>
        /// <param name="odbDefaultDirectoryName">Default ODB directory name.</param>
        /// <returns>True if <paramref name="odbDefaultDirectoryName"/> has been found and is a valid path; otherwise false.</returns>
        private static bool TryGetOdbDefaultDirectoryName(out string odbDefaultDirectoryName)
        {
            odbDefaultDirectoryName = string.Empty;
            RegistryKey gsiDbKey;

            // The GeoDB key is tried first. Its value is used only if it names a folder that
            // exists; otherwise the TPS Logon key is tried next.
            gsiDbKey = Registry.CurrentUser.OpenSubKey("Software\\Alrinor GeoSystems\\Alrinor GS GeoDB 5.1");
            if (null != gsiDbKey)
            {
                // GetValue returns null when the value is absent, so odbDefaultDirectoryName can
                // be null here, not just empty.
                odbDefaultDirectoryName = gsiDbKey.GetValue("Default ODB")?.ToString();
            }

            if (!string.IsNullOrEmpty(odbDefaultDirectoryName) && Directory.Exists(odbDefaultDirectoryName))
            {
                return true;
            }

            gsiDbKey = Registry.CurrentUser.OpenSubKey("Software\\Alrinor GeoSystems\\Alrinor TPS Logon");
            if (null != gsiDbKey)
            {
                // If the TPS Logon key is missing, the GeoDB value from above is kept. The
                // existence check below then rejects it again.
                odbDefaultDirectoryName = gsiDbKey.GetValue("Default ODB")?.ToString();
            }

            if (string.IsNullOrEmpty(odbDefaultDirectoryName))
            {
                return false;
            }

            return Directory.Exists(odbDefaultDirectoryName);
        }

        /// <summary>
        /// Loads the options.
        /// </summary>
        private void LoadOptions()
        {
            var options = this.LoadSettings<LgoImportOptions>(nameof(LgoImportOptions)) ?? new LgoImportOptions();
            this.OdbDirectoryName = options.OdbDirectoryName;

            // A saved non-empty directory wins even if that folder no longer exists. The registry
            // default is read only when nothing was saved.
            if (!string.IsNullOrEmpty(this.OdbDirectoryName))
            {
                return;
            }

            if (TryGetOdbDefaultDirectoryName(out var defaultOdbDefaultDirectoryName))
            {
                this.OdbDirectoryName = defaultOdbDefaultDirectoryName;
            }
        }
        #endregion
    }
}
