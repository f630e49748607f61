using System;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Task = System.Threading.Tasks.Task;


namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Viewmodel for the AibotImportOptionsView.
    /// </summary>
    public sealed class AibotImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        private string imageDataDirectoryName;

        private bool importImageData;

        /// <summary>
        /// Initializes a new instance of the AibotImportOptionsViewModel class.
        /// </summary>
        public AibotImportOptionsViewModel()
        {
            // Runs before any directory is known, so the view opens with the "image data required"
            // error until a valid folder is chosen.
            this.CheckErrors();

            // Loading saved settings runs off the UI thread, so property values may change after
            // construction; Refresh then re-notifies every binding.
            Task.Factory.StartNew(this.InitializeAsynchronously);
        }

        /// <summary>
        /// Gets a value indicating whether general import options may be displayed.
        /// </summary>
        /// <returns>True if general import options may be displayed, otherwise false.</returns>
        public bool CanShowGeneralImportOptions => true;

        /// <summary>
        /// Gets or sets the directory where the Aibot measurement instrument stores image data.
        /// </summary>
        /// <returns> The directory that stores image data. </returns>
        public string ImageDataDirectoryName
        {
            get
            {
                return this.imageDataDirectoryName;
            }

            set
            {
                // Equal values return early, so no change notification or error check is raised
                // for a repeated assignment.
                if (string.Equals(this.imageDataDirectoryName, value))
                {
                    return; 
                }

                this.imageDataDirectoryName = value;
                this.NotifyOfPropertyChange(nameof(this.ImageDataDirectoryName));
                // The error state follows the directory, so any change re-validates that the
                // folder exists on disk.
                this.CheckErrors();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether image data is imported.
        /// </summary>
        /// <value>True if image data needs to be imported, otherwise false.</value>
        public bool ImportImageData
        {
            get
            {
                return this.importImageData;
            }

            set
            {
                if (this.importImageData == value)
                {
                    return;
                }

                this.importImageData = value;
                this.NotifyOfPropertyChange(nameof(this.ImportImageData));
            }
        }

        /// <summary>
        /// Create and persist the custom import options based on this options viewmodel.
        /// </summary>
        /// <returns>The <see cref="IDataOptions"/> for the import.</returns>
        public override IDataOptions CreateOptions()
        {
            // Only the import flag maps to a store kind: true gives Original, false gives None.
            var options = new AibotImportOptions
            {
                ImageDataDirectoryName = this.imageDataDirectoryName,
                StoreKind = this.importImageData ? ImageDataStoreKind.Original : ImageDataStoreKind.Undefined
            };

            // The options are saved under the viewmodel's type name, which is the same key
            // LoadOptions reads back.
            this.SaveSetting(options, nameof(AibotImportOptionsViewModel));

            return options;
        }

        /// <summary>
        /// Gets the directory where the aibot measurement instrument stores image data.
        /// </summary>
        public void GetImageDataDirectoryName()
        {
            FolderPicker folderPicker = new FolderPicker
            {
                DialogHeader = Resources.Aibot_DialogHeader_SelectImageData,
                ShowLibraryGroup = true
            };

            UserFileSystemCache cache = UserFileSystemCache.Default;

            // A valid current directory takes precedence over the cached location as the picker's
            // starting folder.
            if (!string.IsNullOrEmpty(this.ImageDataDirectoryName) && Directory.Exists(this.ImageDataDirectoryName))
            {
                folderPicker.SelectedPath = this.ImageDataDirectoryName;
            }
            else
            {
                // Try to get the location of the selected path from cache.
                string location = cache.Get(nameof(AibotImportOptionsViewModel)) as string;

                if (location != null && Directory.Exists(location))
                {
                    folderPicker.SelectedPath = location;
                }
            }

            bool? dialogResult = folderPicker.ShowDialog(Application.Current.MainWindow);

            // Cancelling or closing the dialog leaves the current directory and the cache
            // unchanged.
            if (dialogResult != true)
            {
                return;
            }

            // Only a folder that still exists is cached and applied; the cache entry never
            // expires, so it outlives this viewmodel.
            if (Directory.Exists(folderPicker.SelectedPath))
            {
                // Cache the location of the selected path.
                cache.Set(nameof(AibotImportOptionsViewModel), folderPicker.SelectedPath, ObjectCache.InfiniteAbsoluteExpiration);

                this.ImageDataDirectoryName = folderPicker.SelectedPath;
            }
        }

        /// <summary>
        /// Sets the selected items. This method is usually called after item selection is changed.
        /// </summary>
        /// <param name="selectedFileSystemItems">The selected items.</param>
        public override void SetSelection(System.Collections.Generic.IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            base.SetSelection(selectedFileSystemItems);

            // Only the first selected file counts; its containing folder becomes the image data
            // directory, and a selection without files changes nothing.
            FileViewModel selectedFile = selectedFileSystemItems.OfType<FileViewModel>().FirstOrDefault();

            if (selectedFile != null)
            {
                this.ImageDataDirectoryName = Path.GetDirectoryName(selectedFile.FullName);
            }
        }

        private void CheckErrors()
        {
            // An empty or missing directory both yield the same required-data message; only an
            // existing folder clears the error.
            if (string.IsNullOrEmpty(this.imageDataDirectoryName))
            {
                this.ErrorMessage = Resources.ImportOptions_ErrorMessage_ImageDataRequired;
            }
            else
            {
                this.ErrorMessage = Directory.Exists(this.imageDataDirectoryName) ? string.Empty : Resources.ImportOptions_ErrorMessage_ImageDataRequired;
            }
        }

        /// <summary>
        /// Initializes the instance asynchronously.
        /// </summary>
        private void InitializeAsynchronously()
        {
            this.LoadOptions();
            this.Refresh();
        }

        private void LoadOptions()
        {
            AibotImportOptions options = this.LoadSettings<AibotImportOptions>(nameof(AibotImportOptionsViewModel)) ?? new AibotImportOptions();
            // Only the import flag is restored; the directory is not loaded from saved settings,
            // so it comes from selection, the picker or stays empty.
            this.ImportImageData = options.StoreKind == ImageDataStoreKind.Original;
        }
    }
}
