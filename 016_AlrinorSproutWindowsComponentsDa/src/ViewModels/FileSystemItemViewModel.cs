/*
 * Base view model for a file or folder entry, exposing values that derived classes supply through
 * sorting wrappers and a lazily resolved thumbnail. The constructor builds one sorting wrapper per
 * sortable value. Each wrapper gets the item, whether it is a folder, the shared sorting source, a
 * getter for its own value and the name getter. Those getters cast their argument back to this
 * type and read the abstract members. Reading Thumbnail starts any pending creation action once,
 * and shows an icon looked up from ImageKey until an explicit thumbnail is set.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Media;
    using Caliburn.Micro;
    using Alrinor.Sprout.Windows.Components.Tools;
    using Alrinor.Sprout.Windows.Controls.Converters;
    using Alrinor.Sprout.Windows.Controls.Telerik;

    public abstract class FileSystemItemViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Shared by all items; turns an image key into an ImageSource in the Thumbnail getter.
        /// </summary>
        private static readonly Alrinor.Sprout.Windows.Controls.DynamicResourceProvider ResourceProvider = new Alrinor.Sprout.Windows.Controls.DynamicResourceProvider();
        private readonly FileSystemSortingProperty<string> extensionSorted;
        private readonly FileSystemName fileSystemName;
        private readonly FileSystemSortingProperty<string> formatSorted;
        private readonly FileSystemSortingProperty<DateTime> lastModifiedSorted;
        private readonly FileSystemSortingProperty<long> sizeSorted;
        private string imageKey;
        private ImageSource thumbnail;
        /// <summary>
        /// Holds the icon found for the current imageKey, returned while no explicit thumbnail is
        /// set.
        /// </summary>
        private ImageSource thumbnailFromImageKey;
        private Stretch thumbnailStretch;
        /// <summary>
        /// Pending work to build the thumbnail, started at most once, by the next Thumbnail read
        /// after it is set.
        /// </summary>
        private Action createThumbnailAction;

        public FileSystemItemViewModel(IFileSortingSource fileSortingSource, bool isFolder, string imageKey)
        {
            this.formatSorted = new FileSystemSortingProperty<string>(this, isFolder, fileSortingSource, GetFormat, GetName);
            this.lastModifiedSorted = new FileSystemSortingProperty<DateTime>(this, isFolder, fileSortingSource, GetDateModified, GetName);
            this.sizeSorted = new FileSystemSortingProperty<long>(this, isFolder, fileSortingSource, GetFileSize, GetName);
            this.extensionSorted = new FileSystemSortingProperty<string>(this, isFolder, fileSortingSource, GetExtension, GetName);
            this.fileSystemName = new FileSystemName(this, isFolder, fileSortingSource, GetName, GetName);

            this.imageKey = imageKey;
        }

        public FileSystemSortingProperty<string> ExtensionSorted => this.extensionSorted;

        public FileSystemName FileSystemName => this.fileSystemName;

        public FileSystemSortingProperty<string> FormatSorted => this.formatSorted;

        public string ImageKey
        {
            get => this.imageKey;
            protected set
            {
                if (imageKey == value)
                {
                    return;
                }

                // Cleared before the new key is stored, so Thumbnail does not keep returning the
                // icon for the old key.
                this.thumbnailFromImageKey = null;

                this.imageKey = value;
                this.NotifyOfPropertyChange("ImageKey");
            }
        }

        public FileSystemSortingProperty<DateTime> LastModifiedSorted => this.lastModifiedSorted;

        public FileSystemSortingProperty<long> SizeSorted => this.sizeSorted;

        public ImageSource Thumbnail
        {
            get
            {
                // Runs the action on the thread pool and clears it, so later reads do not start it
                // again; the getter does not wait for it to finish.
                if (this.CreateThumbnailAction is not null)
                {
                    Task.Run(this.CreateThumbnailAction);
                    this.CreateThumbnailAction = null;
                }

                // An explicitly set thumbnail takes precedence over the icon from ImageKey.
                if (this.thumbnail is not null)
                {
                    return this.thumbnail;
                }

                if (this.thumbnailFromImageKey is not null)
                {
                    return this.thumbnailFromImageKey;
                }

                // A null result leaves the cache empty, so the lookup is repeated on the next
                // read.
                var icon = (ImageSource)FileSystemItemViewModel.ResourceProvider.Convert(this.ImageKey, typeof(ImageSource), null, CultureInfo.CurrentCulture);

                this.thumbnailFromImageKey = icon;

                return icon;
            }

            protected set
            {
                if (this.thumbnail == value)
                {
                    return;
                }

                this.thumbnail = value;
                // Notifies bindings so they read the getter again once a derived class assigns the
                // real image.
                this.NotifyOfPropertyChange();
            }
        }

        public Stretch ThumbnailStretch
        {
            get => this.thumbnailStretch;
            protected set
            {
                if (this.thumbnailStretch == value)
                {
                    return;
                }

                this.thumbnailStretch = value;
                this.NotifyOfPropertyChange();
            }
        }

        protected Action CreateThumbnailAction { get => this.createThumbnailAction; set => this.createThumbnailAction = value; }

        /// <summary>
        /// Items without a modification date get DateTime.MinValue as their sort value.
        /// </summary>
        private static DateTime GetDateModified(object arg) => ((FileSystemItemViewModel)arg).DateModified ?? DateTime.MinValue;

        private static long GetFileSize(object arg) => ((FileSystemItemViewModel)arg).FileSize;

        private static string GetFormat(object arg) => ((FileSystemItemViewModel)arg).Format;

        /// <summary>
        /// Each getter casts its object argument to this type, so passing anything else throws
        /// InvalidCastException.
        /// </summary>
        private static string GetName(object arg) => ((FileSystemItemViewModel)arg).Name;

        private string GetExtension(object arg) => ((FileSystemItemViewModel)arg).Extension;

        public abstract DateTime? DateModified { get; }

        public abstract string Extension { get; }

        public abstract long FileSize { get; }

        public abstract string Format { get; }

        public abstract string Key { get; }

        public abstract string Name { get; }

        public abstract string RelativeSource { get; }

        public abstract bool Selectable { get; }
    }
}
