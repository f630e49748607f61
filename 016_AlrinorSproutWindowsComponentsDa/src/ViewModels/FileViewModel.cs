/*
 * Resolves, lazily and once per instance, what a single file on disk is and how it should be
 * shown. The resolution path is: LoadDetail, then CheckImporter. That either fills file-only data
 * from an overriding connector, or hashes the file and hands off to CheckImporterInternal.
 * CheckImporterInternal reuses a cached CheckFileResult or asks importers in turn. Each supported
 * result is copied into fields through ApplyCheckFileResult, and a file that no importer accepts
 * falls back to ApplyUnsupportedFileState. The syncRoot lock and the volatile flags coordinate
 * loading between threads, and image files get a deferred thumbnail action throttled by a
 * semaphore shared by all instances.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Caliburn.Micro;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Components.Data.Properties;
    using Alrinor.Sprout.Windows.Controls.Contracts;
    using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;
    using NLog;

    /// <summary>
    /// Represents the view model for a denominated file, with name, date and extension.
    /// </summary>
    public sealed partial class FileViewModel : FileSystemItemViewModel, ILazyDetail, IGroupSelectionItem
    {
        /// <summary>
        /// Used as both width and height of the thumbnail target, cast to int, so images are fitted
        /// into a 90 by 90 box.
        /// </summary>
        public const double ThumbnailSize = 90;
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so the limit spans every instance: at most Environment.ProcessorCount thumbnails
        /// are built at once, because initial and maximum counts are equal.
        /// </summary>
        private static readonly Semaphore ThumbnailSemaphore = new Semaphore(Environment.ProcessorCount, Environment.ProcessorCount);
        private readonly FileInfo fileInfo;
        private readonly IImporterSource importerSource;

        /// <summary>
        /// When non-null, CheckImporter (with its default arguments) skips hashing, the cache and
        /// all importers, and fills the view model from file system data through
        /// SetEnabledWithFileOnlyData.
        /// </summary>
        private readonly IDataConnector overriddingConnector;
        /// <summary>
        /// Feeds both Key and RelativeSource; null or empty means the Key gets no subfolder prefix.
        /// </summary>
        private readonly string subDirectoryName;
        /// <summary>
        /// Guards the IsDetailLoading setter and the whole body of LoadDetail, so concurrent
        /// LoadDetail calls on one instance run one after another.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Volatile so that LoadDetailRequested, which reads these flags without the lock, sees the
        /// latest values written inside LoadDetail.
        /// </summary>
        private volatile bool areDetailsLoading;
        private volatile bool detailsLoaded;
        private string error;
        private List<FileDetail> fileDetails;
        private long fileSize;
        private string format;
        private Dictionary<string, string> hiddenFileDetails;
        private bool import;
        private string importerName;
        private bool isDetailLoading;
        private string key;
        private bool masterSelected;
        private string name;
        private bool selectable;
        private bool selected;
        private string selectionGroup;
        /// <summary>
        /// Stays null until a supported result or the overriding path sets it; ApplyCheckFileResult
        /// assigns it only after returning early on unsupported results, so it is only ever null or
        /// true.
        /// </summary>
        private bool? supported;

        /// <summary>
        /// Gets the date time for last modification of the file.
        /// </summary>
        public override DateTime? DateModified
        {
            get
            {
                // FileInfo reports the state as of its creation or last refresh; a missing file
                // yields null rather than the placeholder time FileInfo gives for absent files.
                if (!this.fileInfo.Exists)
                {
                    return null;
                }

                return this.fileInfo.LastWriteTime;
            }
        }

        /// <summary>
        /// Gets the error message if the file resolution produced an exception.
        /// </summary>
        public string Error => this.error;

        /// <summary>
        /// Gets the file extension.
        /// </summary>
        public override string Extension => this.fileInfo.Extension;

        /// <summary>
        /// Gets the file details.
        /// </summary>
        public List<FileDetail> FileDetails => this.fileDetails;

        /// <summary>
        /// Gets the size of the file (bytes) on disk.
        /// </summary>
        public override long FileSize => this.fileSize;

        /// <summary>
        /// Gets the descriptive format of the denominated file.
        /// </summary>
        public override string Format => this.format;

        /// <summary>
        /// Gets the fully qualified name of the denominated file, including its extension.
        /// </summary>
        public string FullName => this.fileInfo.FullName;

        /// <summary>
        /// Holds the entries whose keys start with the image-parameter prefix, kept apart from the
        /// visible FileDetails list.
        /// </summary>
        public Dictionary<string, string> HiddenFileDetails => this.hiddenFileDetails;

        public bool Import
        {
            get
            {
                return this.import;
            }

            // Raises a change notification on every assignment, even when the value is unchanged;
            // ImporterName, MasterSelected and Selected behave the same.
            set
            {
                this.import = value;
                this.NotifyOfPropertyChange(() => this.Import);
            }
        }

        /// <summary>
        /// Gets or sets the name of the importer that handles the denominated file.
        /// </summary>
        public string ImporterName
        {
            get
            {
                return this.importerName;
            }

            set
            {
                this.importerName = value;
                this.NotifyOfPropertyChange(() => this.ImporterName);
            }
        }

        public bool IsDetailLoading
        {
            get
            {
                return this.isDetailLoading;
            }

            // Compares under the lock so the notification fires only on a real change, unlike the
            // plain setters in this class.
            private set
            {
                lock (this.syncRoot)
                {
                    if (this.isDetailLoading != value)
                    {
                        this.isDetailLoading = value;
                        this.NotifyOfPropertyChange(() => this.IsDetailLoading);
                    }
                }
            }
        }

        public bool IsImage
        {
            get
            {
                // Case-insensitive, so "photo.JPG" counts; ".jpeg" and ".png" do not. Only these
                // files get a thumbnail action in ApplyCheckFileResult.
                return
                (this.fileInfo.Extension.Equals(".bmp", StringComparison.InvariantCultureIgnoreCase) ||
                 this.fileInfo.Extension.Equals(".jpg", StringComparison.InvariantCultureIgnoreCase) ||
                 this.fileInfo.Extension.Equals(".gif", StringComparison.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Gets descriptive key used as ImageKey for the ViewModel in TreeView.
        /// </summary>
        public override string Key
        {
            get
            {
                // Built once and cached. For subfolder "scan" and file "a.txt" it gives
                // "[SCAN]A.TXT"; with no subfolder it gives "[A.TXT".
                if (this.key == null)
                {
                    this.key = string.IsNullOrEmpty(this.subDirectoryName) ?
                        "[" + this.fileInfo.Name.ToUpperInvariant() :
                        "[" + this.subDirectoryName.ToUpperInvariant() + "]" + this.fileInfo.Name.ToUpperInvariant();
                }

                return this.key;
            }
        }

        public bool MasterSelected
        {
            get
            {
                return this.masterSelected;
            }

            set
            {
                this.masterSelected = value;
                this.NotifyOfPropertyChange(() => this.MasterSelected);
            }
        }

        /// <summary>
        /// Gets the name of the denominated file, without its extension.
        /// </summary>
        public override string Name => this.name;

        /// <summary>
        /// Gets a reference to a subfolder which holds the denominated file.
        /// </summary>
        public override string RelativeSource => this.subDirectoryName;

        /// <summary>
        /// Becomes true at the end of CheckImporterInternal for an existing file, or on the
        /// overriding path; a missing file leaves it false.
        /// </summary>
        public override bool Selectable => this.selectable;

        public bool Selected
        {
            get
            {
                return this.selected;
            }

            set
            {
                this.selected = value;
                this.NotifyOfPropertyChange(() => this.Selected);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current denominated file format is supported by the known file importers.
        /// </summary>
        public bool? Supported => this.supported;

        /// <summary>
        /// Set by SetSelectionGroup from the format text, or to the whole format on the overriding
        /// path.
        /// </summary>
        string IGroupSelectionItem.SelectionGroup => this.selectionGroup;

        bool ILazyDetail.DetailsLoaded => this.detailsLoaded;

        /// <summary>
        /// True only while neither flag is set; because LoadDetail always ends with detailsLoaded
        /// true, a file is asked for its details at most once through this flag.
        /// </summary>
        bool ILazyDetail.LoadDetailRequested => !this.areDetailsLoading && !this.detailsLoaded;

        internal FileInfo FileInfo => this.fileInfo;

        /// <summary>
        /// With notifications requested, the busy flag goes through the property so the UI is told;
        /// otherwise the field is set silently inside the lock. Either way the finally block marks
        /// the details as loaded even if resolution failed.
        /// </summary>
        void ILazyDetail.LoadDetail(bool raiseChangeNotifications)
        {
            if (raiseChangeNotifications)
            {
                // Set before taking the outer lock; the setter takes syncRoot itself.
                this.IsDetailLoading = true;
            }

            lock (this.syncRoot)
            {
                try
                {
                    if (!raiseChangeNotifications)
                    {
                        this.isDetailLoading = true;
                    }

                    // The early return still runs the finally block, so the flags are reset the
                    // same way as after a full check.
                    if (this.areDetailsLoading && this.detailsLoaded)
                    {
                        return;
                    }

                    this.CheckImporter();
                }
                catch (Exception e)
                {
                    // CheckImporter catches and records its own failures in error, so this only
                    // catches what escapes it.
                    Logger.Trace(e, e.Message);
                }
                finally
                {
                    // Runs on success, failure and early return alike, which keeps
                    // LoadDetailRequested false from now on.
                    this.isDetailLoading = false;
                    this.areDetailsLoading = false;
                    this.detailsLoaded = true;
                }
            }

            if (raiseChangeNotifications)
            {
                // Caliburn's Refresh raises change notification for all properties; it runs
                // outside the lock.
                this.Refresh();
            }
        }

        /// <summary>
        /// Lets a caller that loaded with raiseChangeNotifications false publish all changes later
        /// in one step.
        /// </summary>
        void ILazyDetail.RaiseChangeNotifications()
        {
            this.Refresh();
        }

        /// <summary>
        /// Uppercases the description and returns the key for the first substring that matches, in
        /// this order, so order decides overlaps. "Comma separated TXT" gives "TXT" from the COMMA
        /// check, never "Txt". Null gives "File", and anything unmatched also gives "File". The
        /// overriding path passes an importer name here instead of a description.
        /// </summary>
        private static string GetImageKeyForFormat(object dataFormat)
        {
            if (dataFormat == null)
            {
                return "File";
            }

            var format = dataFormat.ToString().ToUpperInvariant();
            if (format.Contains("AUTOCAD"))
            {
                return "DXF";
            }

            if (format.Contains("BITMAP"))
            {
                return "Image";
            }

            if (format.Contains("COMMA"))
            {
                return "TXT";
            }

            if (format.Contains("GDL"))
            {
                return "GDL";
            }

            if (format.Contains("GENIO"))
            {
                return "IMPORTGENIO";
            }

            if (format.Contains("KML"))
            {
                return "KML";
            }

            if (format.Contains("LANDROVER"))
            {
                return "LANDROVER";
            }

            if (format.Contains("LANDXML"))
            {
                return "LANDXML";
            }

            if (format.Contains("NMEA"))
            {
                return "NMEA";
            }

            if (format.Contains("PHOTOMOD"))
            {
                return "PHOTOMOD";
            }

            if (format.Contains("PLAN") || format.Contains("DP3"))
            {
                return "PLS";
            }

            if (format.Contains("RAW"))
            {
                return "RAW";
            }

            if (format.Contains("RINEX"))
            {
                return "RAW";
            }

            if (format.Contains("SHAPE"))
            {
                return "SHAPE";
            }

            if (format.Contains("SURVCE"))
            {
                return "SURVCE";
            }

            if (format.Contains("SURVEYOR"))
            {
                return "SURVEYOR";
            }

            if (format.Contains("TXT"))
            {
                return "Txt";
            }

            if (format.Contains("UEL"))
            {
                return "UEL";
            }

            if (format.Contains("FILEPARTS"))
            {
                return "FileParts";
            }

            return "File";
        }

        private void CheckImporter(bool isCacheEnabled = true, bool skipCheckOnOverridingFiles = true)
        {
            try
            {
                // Overriding files bypass the hash and importer checks completely; passing false
                // for the second argument forces the full check.
                if (skipCheckOnOverridingFiles && this.overriddingConnector != null)
                {
                    this.SetEnabledWithFileOnlyData(this.overriddingConnector);
                    return;
                }

                Logger.Debug(() => "Load info: " + this.fileInfo.Name);
                // The hash is the cache key that CheckImporterInternal reads and writes.
                var hash = ImportFileHashBuilder.Instance.CalculateHash(this.fileInfo);

                CheckImporterInternal(hash, isCacheEnabled);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // The message is exposed through Error; the view model keeps whatever state was
                // applied before the failure.
                this.error = ex.Message;
            }
        }

        /// <summary>
        /// Applies format and name specific for unsupported files.
        /// </summary>
        private void ApplyUnsupportedFileState()
        {
            // Unlike the overriding path, the name here keeps the extension. The supported field
            // is left as it was, so Supported stays null.
            this.name = this.fileInfo.Name;
            this.fileSize = this.fileInfo.Length;
            this.format = Alrinor.Sprout.Data.Properties.Resources.CheckFileResult_CheckFileResult_Invalid;
            this.ImageKey = GetImageKeyForFormat(this.format);
            this.importerName = string.Empty;
            this.fileDetails = new List<FileDetail>();
            this.hiddenFileDetails = new Dictionary<string, string>();
            this.SetSelectionGroup();
        }

        private void ApplyCheckFileResult(CheckFileResult checkFileResult)
        {
            // Unsupported results change nothing, so a failed importer does not overwrite fields
            // and the fallback state is applied once the loop is over.
            if (!checkFileResult.IsSupported)
            {
                return;
            }

            this.supported = checkFileResult.IsSupported;
            // AllFileSize wins only when positive; otherwise the earlier size is kept, which is 0
            // if nothing set it yet.
            this.fileSize = checkFileResult.AllFileSize > 0 ? checkFileResult.AllFileSize : this.fileSize;
            this.format = checkFileResult.FormatDescription;
            this.ImageKey = GetImageKeyForFormat(checkFileResult.FormatDescription);
            this.importerName = checkFileResult.Importer;
            if (checkFileResult.DisplayName != null)
            {
                this.name = checkFileResult.DisplayName;
            }

            this.fileDetails = new List<FileDetail>();
            this.hiddenFileDetails = new Dictionary<string, string>();
            // Splits details by key prefix: matching keys go to the hidden dictionary and the rest
            // to the visible list in their original order.
            foreach (var fileDetail in checkFileResult.FileDetails)
            {
                if (!fileDetail.Key.StartsWith(Resources.CheckFileResult_Key_ImageParameter))
                {
                    this.fileDetails.Add(new FileDetail(fileDetail.Key, fileDetail.Value));
                    continue;
                }

                // Indexer assignment means a duplicate hidden key keeps the last value instead of
                // throwing; the visible list keeps duplicates.
                this.hiddenFileDetails[fileDetail.Key] = fileDetail.Value;
            }

            this.SetSelectionGroup();

            if (this.IsImage)
            {
                // Thumbnail work is only deferred here; running the action does the file reading
                // and decoding.
                this.CreateThumbnailAction = () => this.CreateImageThumbnail();
            }
        }

        /// <summary>
        /// Optimized procedure for cache hash.
        /// </summary>
        private void CheckImporterInternal(string hash, bool isCacheEnabled)
        {
            // A missing file returns before the unsupported fallback and before selectable is set,
            // leaving the item unselectable.
            if (this.fileInfo == null || !this.fileInfo.Exists)
            {
                return;
            }

            CheckFileResult checkFileResult = null;
            // This method only stores supported results, so a hit found here is applied directly
            // without calling any importer.
            if (isCacheEnabled)
                checkFileResult = Cache.Instance.Get(hash);

            if (checkFileResult != null)
            {
                this.ApplyCheckFileResult(checkFileResult);
            }
            else
            {
                // Importers are tried in the order returned for the file name; the loop stops at
                // the first supported result or at a permanent exception.
                foreach (var importer in this.importerSource.GetImporter(this.fileInfo.Name))
                {
                    try
                    {
                        CheckFileResult newCheckFileResult;
                        try
                        {
                            if (importer.SupportsMultithreading)
                            {
                                newCheckFileResult = importer.CheckFile(this.fileInfo.FullName);
                            }
                            else
                            {
                                // Importers that cannot run concurrently are serialized through
                                // one shared lock per importer name, across all files.
                                var syncRoot = DataConnectorSyncRoots.GetSyncRootForConnector(importer.Name);
                                lock (syncRoot)
                                {
                                    newCheckFileResult = importer.CheckFile(this.fileInfo.FullName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Warn(ex, "Error importing file");
                            // A throwing importer becomes an unsupported result carrying the
                            // exception, so the next importer is still tried unless the result is
                            // marked permanent.
                            newCheckFileResult = new CheckFileResult(importer, ex.Message, false) { Exception = ex };
                        }

                        // Only supported results are cached, and only when they carry no exception
                        // or a permanent one; a supported result with a transient exception is
                        // checked again next time.
                        if (isCacheEnabled &&
                            (newCheckFileResult.Exception == null || newCheckFileResult.IsPermanentException) &&
                            newCheckFileResult.IsSupported)
                            Cache.Instance.Set(hash, newCheckFileResult);

                        this.ApplyCheckFileResult(newCheckFileResult);

                        if (newCheckFileResult.IsSupported)
                        {
                            break;
                        }

                        // A permanent failure ends the search without trying later importers; the
                        // unsupported fallback below then applies.
                        if (newCheckFileResult.Exception != null && newCheckFileResult.IsPermanentException)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        this.error = ex.Message;
                    }
                }
            }

            // Covers both an importer list with no success and an empty list; the file is still
            // made selectable below.
            if (this.supported != true)
            {
                this.ApplyUnsupportedFileState();
            }

            this.selectable = true;
        }

        private void CreateImageThumbnail()
        {
            try
            {
                ThumbnailSemaphore.WaitOne();

                // Thumbnail may be null if creation failed; the stretch mode is set regardless.
                this.Thumbnail = this.CreateThumbnailImageSource();
                this.ThumbnailStretch = Stretch.Uniform;
            }
            finally
            {
                ThumbnailSemaphore.Release();
            }
        }

        private ImageSource CreateThumbnailImageSource()
        {
            ImageSource result = null;
            try
            {
                using (var originalStream = File.OpenRead(this.fileInfo.FullName))
                {
                    var size = ImageUtils.GetImageSize(originalStream);

                    // Both the size and the thumbnail come from the same open stream, re-encoded
                    // as BMP into a 90 by 90 target.
                    var thumbnailBytes = ImageUtils.GetImageThumbnailBytes(
                        originalStream,
                        size,
                        ((int)ThumbnailSize, (int)ThumbnailSize),
                        new BmpBitmapEncoder());

                    var thumbnailStream = new MemoryStream(thumbnailBytes);
                    // The ImageSource is created inside a UI-thread callback that writes the
                    // captured result variable.
                    Execute.OnUIThread(() => result = ImageUtils.GetImage(thumbnailStream));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at info level only, and the method returns null.
                Logger.Info(ex);
            }

            return result;
        }

        private void SetEnabledWithFileOnlyData(IDataConnector importer)
        {
            // The details come from the file system alone: name, creation time, last write time
            // and a type description for the extension.
            var data = new List<FileDetail>();
            data.Add(new FileDetail(Resources.FileViewModel_File_Name, this.fileInfo.Name));
            data.Add(new FileDetail(Resources.FileViewModel_File_Created, this.fileInfo.CreationTime.ToString(CultureInfo.CurrentCulture)));
            data.Add(new FileDetail(Resources.FileViewModel_File_LastWrite, DateTimeFormatter.Default.ToString(this.fileInfo.LastWriteTime)));
            data.Add(new FileDetail(Resources.FileViewModel_File_Extension, FileTypeHelper.Instance.GetTypeDescription(this.fileInfo.Extension)));
            this.fileDetails = data;
            this.fileSize = this.fileInfo.Length;
            // Strips the extension, unlike ApplyUnsupportedFileState, so "site.dxf" shows as
            // "site".
            this.name = Path.GetFileNameWithoutExtension(this.fileInfo.Name);
            // The extension without its dot is inserted into the resource pattern, e.g. ".dxf"
            // becomes "dxf".
            this.format = string.Format(CultureInfo.InvariantCulture, Resources.FileViewModel_File, this.fileInfo.Extension.TrimStart('.'));
            this.supported = true;
            this.importerName = importer.Name;
            this.ImageKey = GetImageKeyForFormat(importer.Name);
            // Uses the whole format text, not the bracket-trimmed form SetSelectionGroup produces.
            this.selectionGroup = this.format;
            this.selectable = true;
        }

        private void SetSelectionGroup()
        {
            // Takes the text before the first "(" and also drops the character just before it.
            // "LandXML (*.xml)" has "(" at index 8, so Substring(0, 7) gives "LandXML". With no
            // "(" or one at index 0, the whole format is used.
            var idx = this.format.IndexOf('(');
            this.selectionGroup = idx > 0 ? this.format.Substring(0, idx - 1) : this.format;
        }
    }
}
