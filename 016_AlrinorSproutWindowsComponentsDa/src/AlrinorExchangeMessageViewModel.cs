/*
 * Wraps one exchange message for display and downloads it into a timestamped local folder. The
 * constructor copies the message fields and looks up the sender in the manager's user dictionary.
 * StartDownload picks the target folder and starts the client download under a lock that guards
 * downloadTask. A continuation then writes a hidden metadata file, updates ImageKey and
 * IsDownloaded, and raises DownloadCompleted. ExtractedFolder stays null until StartDownload runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Workspace;
//using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Web;
using static Alrinor.Sprout.Web.AlrinorExchangeClient;
using Alrinor.Sprout.Windows.Components.Contracts;
// using Alrinor.Sprout.Windows.Components.Documents;
using Alrinor.Exchange.Services.ServiceInterface;
using NLog;
using Caliburn.Micro;
using Alrinor.Sprout.Media;

#nullable enable

namespace Alrinor.Sprout.Windows.Components.Data
{
    internal partial class AlrinorExchangeMessageViewModel : PropertyChangedBase
    {
        #region Private Fields
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Its token goes into the NotificationSettings of each download this instance starts.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new();
        private readonly IAlrinorExchangeManager alrinorExchangeManager;
        private readonly LexMessage message;
        private readonly int messageId;
        private readonly string? messageTypeName;
        private readonly DateTime modificationDate;
        private readonly string? name;
        private readonly DateTime recievedTime;
        private readonly string? senderEmail;
        private readonly int senderId;
        private readonly string? senderName;
        private readonly string? senderPhoneNumber;
        private readonly string? senderUserName;
        private readonly long size;
        /// <summary>
        /// StartDownload locks on this so that checking downloadTask, choosing the folder and
        /// starting the download happen as one step.
        /// </summary>
        private readonly object syncRoot = new();
        private Task? downloadTask;
        private DateTime expirationDate;
        /// <summary>
        /// Each started download assigns a new timestamped folder here, so a retry after a failure
        /// replaces the earlier path.
        /// </summary>
        private string? extractedFolder;
        private string? imageKey;
        private bool isDownloaded;
        private Guid messageType;
        #endregion

        #region Constructors

        public AlrinorExchangeMessageViewModel(IAlrinorExchangeManager manager, LexMessage message)
        {
            if (manager == null)
                throw new ArgumentNullException(nameof(manager));
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            alrinorExchangeManager = manager;
            this.message = message;

            // If the sender is not in UsersById, the numeric id becomes the display name. For
            // example, unknown SenderId 42 gives SenderName and SenderUserName "42", and email and
            // phone stay null.
            if (alrinorExchangeManager.UsersById.TryGetValue(message.SenderId, out LexUser user))
            {
                senderName = $"{user.LastName}, {user.FirstName}";
                senderUserName = user.Name;
                senderEmail = user.Email;
                senderPhoneNumber = user.PhoneNr;
            }
            else
            {
                senderName = message.SenderId.ToString(CultureInfo.InvariantCulture);
                senderUserName = senderName;
            }

            senderId = message.SenderId;

            name = message.Name;
            // All three dates are converted to local time once here, so the properties and the
            // metadata file both show local times.
            recievedTime = message.UploadFinished.ToLocalTime();
            modificationDate = message.ModificationDate.ToLocalTime();
            expirationDate = message.ExpirationDate.ToLocalTime();
            size = message.PackedLength;
            // isDownloaded already defaults to false, so this setter returns early and raises no
            // change notification.
            IsDownloaded = false;
            messageId = message.Id;
            imageKey = "IMAGE_MESSAGE_DEFAULT";
            messageType = message.Type;
            messageTypeName = DataType.GetDataTypeName(message.Type);
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The empty delegate lets the event be invoked without a null check. It is raised after
        /// both failed and successful downloads, so handlers read IsDownloaded to tell them apart.
        /// </summary>
        public event EventHandler DownloadCompleted = delegate { };

        #endregion

        #region Public Properties

        public DateTime ExpirationDate => expirationDate;

        public string? ExtractedFolder => extractedFolder;
        public string? ImageKey
        {
            get => imageKey;
            // Raises a change notification only when the key actually changes, so repeated
            // assignment does not refresh the view.
            private set
            {
                if (value == imageKey)
                    return;

                imageKey = value;
                this.NotifyOfPropertyChange(nameof(ImageKey));
            }
        }

        public bool IsDownloaded
        {
            get => isDownloaded;
            private set
            {
                if (value.Equals(isDownloaded))
                    return;

                isDownloaded = value;
                this.NotifyOfPropertyChange(nameof(IsDownloaded));
            }
        }

        public int MessageId => messageId;

        public string? MessageTypeName => messageTypeName;

        public DateTime ModificationDate => modificationDate;

        public string? Name => name;

        public DateTime ReceivedTime => recievedTime;

        public string? SenderEmail => senderEmail;

        public string? SenderName => senderName;

        public string? SenderPhoneNumber => senderPhoneNumber;

        public string? SenderUserName => senderUserName;

        public long Size => size;

        #endregion

        #region Public Methods

        public void StartDownload()
        {
            lock (syncRoot)
            {
                // The lock and this check stop a second download while one is running or once one
                // has completed. IsDownloaded is only set from the continuation.
                if (IsDownloaded || (downloadTask != null && !downloadTask.IsCompleted))
                    return;

                var now = DateTime.Now;
                // The invariant culture keeps the folder name independent of the user's locale.
                // The milliseconds keep apart folders from downloads started in the same second,
                // unless they share the millisecond too.
                var time = now.ToString("yyyyMMdd_HHmmss.fff", CultureInfo.InvariantCulture);

                // Takes the folder that holds the current project's local database and appends
                // "Exchange".
                var storagePath = Path.Combine(Path.GetDirectoryName(((IPersistenceCatalog)ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Catalog).Storage.LocalDatabasePath()), "Exchange");

                // If that Exchange folder exists, files go to Exchange/Imports/<time>. Otherwise
                // they go to <IncomingFolder>/<time> from the exchange settings.
                if (Directory.Exists(storagePath))
                {
                    extractedFolder = Path.Combine(storagePath!, "Imports", time);
                }
                else
                {
                    extractedFolder = Path.Combine(AlrinorExchangeSettings.Instance.IncomingFolder, time);
                }

                // CreateDirectory also creates any missing parents, such as Imports, and does
                // nothing if the folder already exists.
                Directory.CreateDirectory(extractedFolder);

                Logger.Info("Starting download of '{0}'. ID is '{1}', SenderName '{2}'.", name, messageId, senderName);

                var notificatoinSettings = new NotificationSettings();
                notificatoinSettings.CancellationToken = cancellationTokenSource.Token;

                // Assigned inside the lock, so a concurrent StartDownload sees the running task
                // and returns.
                downloadTask = alrinorExchangeManager.Client.DownloadMessageAsync(message, extractedFolder, notificatoinSettings);

                // Runs once the download task ends, on whatever thread the task completes on, so
                // the property changes and the event below are raised from that thread. A faulted
                // or canceled task only logs. A successfully completed task writes the metadata
                // file and marks the message downloaded.
                downloadTask.ContinueWith(t =>
                {
                    if (t.IsFaulted || t.IsCanceled)
                    {
                        // For a canceled task t.Exception is null, so only the message is logged.
                        Logger.Error(t.Exception, $"Error downloading of '{name}'.");
                    }
                    else
                    {
                        WriteInfoFile();
                        ImageKey = "IMAGE_MESSAGE_DOWNLOADED";
                        IsDownloaded = true;
                        Logger.Info("Downloading of '{0}' complete.", message.Name);
                    }

                    // Raised on the continuation's thread, so UI handlers must marshal back
                    // themselves.
                    DownloadCompleted(this, EventArgs.Empty);
                });
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs only after a successful download, when extractedFolder has been set.
        /// </summary>
        private void WriteInfoFile()
        {
            var path = Path.Combine(extractedFolder!, "exchange_meta.txt");

            // File.CreateText overwrites any existing file. Values go one per line in a fixed
            // order, and a null string writes an empty line.
            using (var sw = File.CreateText(path))
            {
                sw.WriteLine(name);
                sw.WriteLine(messageId.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(senderId.ToString(CultureInfo.InvariantCulture));
                // Dates and numbers use the invariant culture, so the text does not depend on the
                // user's regional settings.
                sw.WriteLine(modificationDate.ToString(CultureInfo.InvariantCulture));
                // The Guid is written in its default hyphenated form.
                sw.WriteLine(messageType.ToString());
                sw.WriteLine(recievedTime.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(senderName);
                sw.WriteLine(senderEmail);
                sw.WriteLine(senderPhoneNumber);
                sw.WriteLine(expirationDate.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(size.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(senderUserName);
            }

            // Called after the writer is disposed so that the file is closed. This replaces all
            // other attributes on the file with Hidden alone.
            File.SetAttributes(path, FileAttributes.Hidden);
        }

        #endregion
    }
}
