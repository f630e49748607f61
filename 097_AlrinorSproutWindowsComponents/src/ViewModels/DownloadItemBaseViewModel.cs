using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Base for one row in a download list. Subclasses fetch the data in DownloadAsync and report
    /// the files they wrote through DownloadedFilePaths; status and error text are set only through
    /// SetStatus.
    /// </summary>
    public abstract class DownloadItemBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// The logger.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// The data provider display name.
        /// </summary>
        private string dataProviderDisplayName;

        /// <summary>
        /// The download progress.
        /// </summary>
        private double downloadProgress;

        /// <summary>
        /// The download path.
        /// </summary>
        private readonly string downloadPath;

        /// <summary>
        /// The download progress maximum.
        /// </summary>
        private double downloadProgressMaximum;

        /// <summary>
        /// The download uri.
        /// </summary>
        private Uri downloadUri;

        /// <summary>
        /// The error info.
        /// </summary>
        private string errorInfo;

        /// <summary>
        /// The is downloaded.
        /// </summary>
        private bool isDownloaded;

        /// <summary>
        /// The item name.
        /// </summary>
        private string itemName;

        /// <summary>
        /// The item size.
        /// </summary>
        private long itemSize;

        /// <summary>
        /// The kind.
        /// </summary>
        private string kind;

        /// <summary>
        /// The status.
        /// </summary>
        private string status;

        /// <summary>
        /// Gets the file paths that were downloaded by this item.
        /// </summary>
        /// <value>The downloaded file paths.</value>
        public abstract IList<string> DownloadedFilePaths { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadItemBaseViewModel"/> class.
        /// </summary>
        /// <param name="path">The download path.</param>
        /// <param name="itemName">The name of the item.</param>
        protected DownloadItemBaseViewModel(string path, string itemName)
        {
            this.itemName = itemName;
            // The path is readonly and fixed for the item's lifetime.
            this.downloadPath = path;
            // Each new item starts in the pending state with the normal download icon until
            // SetStatus reports otherwise.
            this.Status = Properties.Resources.Download_Pending;
            this.ImageKey = "Downloads";
        }

        /// <summary>
        /// Gets or sets the name of the data provider.
        /// </summary>
        /// <value>The name of the data provider.</value>
        public string DataProviderDisplayName
        {
            get
            {
                return this.dataProviderDisplayName;
            }

            set
            {
                // string.Equals treats two nulls as equal, so clearing an already empty name
                // raises no event.
                if (string.Equals(this.dataProviderDisplayName, value))
                {
                    return;
                }

                this.dataProviderDisplayName = value;
                this.NotifyOfPropertyChange("DataProviderDisplayName");
            }
        }

        /// <summary>
        /// Gets the display name of the kind.
        /// </summary>
        /// <value>The display name of the kind.</value>
        public string DisplayKind
        {
            get
            {
                return GetKindLabel(this.Kind);
            }
        }

        /// <summary>
        /// Gets the download path.
        /// </summary>
        /// <value>The download path.</value>
        public string DownloadPath
        {
            get
            {
                return this.downloadPath;
            }
        }

        /// <summary>
        /// Gets or sets the download progress.
        /// </summary>
        /// <value>The download progress.</value>
        public double DownloadProgress
        {
            get
            {
                return this.downloadProgress;
            }

            set
            {
                // AlmostEqual skips tiny changes in the reported value, which avoids a flood of
                // change events while progress is updated often.
                if (MathPrecision.AlmostEqual(this.downloadProgress, value))
                {
                    return;
                }

                this.downloadProgress = value;
                this.NotifyOfPropertyChange("DownloadProgress");
            }
        }

        /// <summary>
        /// Gets or sets the download progress maximum.
        /// </summary>
        /// <value>The download progress maximum.</value>
        public double DownloadProgressMaximum
        {
            get
            {
                return this.downloadProgressMaximum;
            }

            set
            {
                // No change event is raised here, so the maximum should be set before progress
                // starts being reported.
                this.downloadProgressMaximum = value;
            }
        }

        /// <summary>
        /// Gets or sets the download uri.
        /// </summary>
        /// <value>The download uri.</value>
        public Uri DownloadUri
        {
            get
            {
                return this.downloadUri;
            }

            set
            {
                // object.Equals compares by value and handles null on either side, so setting an
                // equal Uri raises no event.
                if (object.Equals(this.downloadUri, value))
                {
                    return;
                }

                this.downloadUri = value;
                this.NotifyOfPropertyChange("DownloadUri");
            }
        }

        /// <summary>
        /// Gets the error info.
        /// </summary>
        /// <value>The error info.</value>
        public string ErrorInfo
        {
            get
            {
                return this.errorInfo;
            }

            private set
            {
                // Returning on an equal value keeps the icon and the change event from firing
                // again when the same error is reported twice.
                if (string.Equals(value, this.errorInfo))
                {
                    return;
                }

                // ImageKey is switched before errorInfo is stored and before ErrorInfo is raised,
                // so the icon already matches when bindings read the new text. Null, empty or
                // whitespace-only text counts as no error and restores the "Downloads" icon.
                this.ImageKey = string.IsNullOrWhiteSpace(value)
                    ? "Downloads"
                    : "Warning";

                this.errorInfo = value;

                this.NotifyOfPropertyChange("ErrorInfo");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is downloaded.
        /// </summary>
        /// <value><c>true</c> if this instance is downloaded; otherwise, <c>false</c>.</value>
        public bool IsDownloaded
        {
            get
            {
                return this.isDownloaded;
            }

            set
            {
                if (this.isDownloaded == value)
                {
                    return;
                }

                this.isDownloaded = value;
                this.NotifyOfPropertyChange("IsDownloaded");
            }
        }

        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        /// <value>The name of the item.</value>
        public string ItemName
        {
            get
            {
                return this.itemName;
            }

            set
            {
                if (string.Equals(this.itemName, value))
                {
                    return;
                }

                this.itemName = value;
                this.NotifyOfPropertyChange("ItemName");
            }
        }

        /// <summary>
        /// Gets or sets the size of the item.
        /// </summary>
        /// <value>The size of the item.</value>
        public long ItemSize
        {
            get
            {
                return this.itemSize;
            }

            set
            {
                if (this.itemSize == value)
                {
                    return;
                }

                this.itemSize = value;
                this.NotifyOfPropertyChange("ItemSize");
            }
        }

        /// <summary>
        /// Gets or sets the kind.
        /// </summary>
        /// <value>The kind.</value>
        public string Kind
        {
            get
            {
                return this.kind;
            }

            set
            {
                if (string.Equals(this.kind, value))
                {
                    return;
                }

                this.kind = value;
                // DisplayKind has no backing field and is computed from Kind, so it must be raised
                // here or bound labels keep the old text.
                this.NotifyOfPropertyChange("Kind");

                // Also notify change for the DisplayKind which depends on the Kind
                this.NotifyOfPropertyChange("DisplayKind");
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public string Status
        {
            get
            {
                return this.status;
            }

            private set
            {
                if (string.Equals(value, this.status))
                {
                    return;
                }

                this.status = value;
                this.NotifyOfPropertyChange("Status");
            }
        }

        /// <summary>
        /// Downloads this item asynchronously.
        /// </summary>
        /// <param name="cancellationToken">A cancellationToken.</param>
        /// <returns>Task.</returns>
        public abstract Task DownloadAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Sets the status and optional the error info.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="errorInfo">The error info.</param>
        public void SetStatus(string status, string errorInfo)
        {
            // Status is set before ErrorInfo, so listeners that see the error change already read
            // the new status. Passing null or blank error text clears a previous warning icon.
            this.Status = status;
            this.ErrorInfo = errorInfo;
        }

        /// <summary>
        /// Gets the kind label.
        /// </summary>
        /// <param name="kind">The kind.</param>
        /// <returns>System.String.</returns>
        private static string GetKindLabel(object kind)
        {
            // Kind is only ever a string here, so the cast never fails; a null or empty kind
            // yields an empty label instead of a lookup of the bare "DisplayKind_" key.
            if (string.IsNullOrEmpty((string)kind))
            {
                return string.Empty;
            }

            // The label is looked up by the key "DisplayKind_" plus the kind, so a kind of "Map"
            // reads the resource "DisplayKind_Map".
            return ResourceProvider.GetResourceString("DisplayKind_" + (string)kind, Properties.Resources.ResourceManager);
        }
    }
}
