/*
 * Lists exchange messages, merging inbox messages from the server (when connected) with message
 * folders found on disk, and lets the user download a message and then open its extracted folder.
 * Activation starts a background load that keys every message by its id, so a folder on disk
 * replaces a server entry with the same id. The download-or-open command and its label follow the
 * selected message. Once a message's content is on disk, the screen raises NavigateToPathRequested
 * with the folder to show. The same command and label are also exposed through
 * ISpecialImportAction.
 */
using Caliburn.Micro;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Telerik;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    internal class AlrinorExchangeNodeViewModel : Screen, INavigateToPathEmitter, ISpecialImportAction
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly DelegateCommand downloadOrOpenCommand;
        private readonly IAlrinorExchangeManager alrinorExchangeManager;
        private string downloadOrOpenText;
        private bool isDownloading;
        private ICollection<AlrinorExchangeMessageViewModel> messages;
        private AlrinorExchangeMessageViewModel selectedMessage;

        public AlrinorExchangeNodeViewModel()
        {
            // Starts with the Download label before anything is selected; after that, the
            // SelectedMessage setter chooses the label.
            this.downloadOrOpenText = Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;
            // Taken once from the connection singleton and passed to every message view model this
            // screen creates.
            this.alrinorExchangeManager = AlrinorExchangeConnectionManager.Instance.AlrinorExchangeManager;
            // The command is enabled only while a message is selected; CanExecute is re-queried
            // from the SelectedMessage setter.
            this.downloadOrOpenCommand = new DelegateCommand(this.DownloadOrOpen, this.CanDownloadOrOpen);
        }

        public event EventHandler<NavigateToPathEventArgs> NavigateToPathRequested;

        public DelegateCommand DownloadOrOpenCommand
        {
            get { return this.downloadOrOpenCommand; }
        }

        public string DownloadOrOpenText
        {
            get { return this.downloadOrOpenText; }
            private set
            {
                if (value == this.downloadOrOpenText)
                {
                    return;
                }
                this.downloadOrOpenText = value;
                this.NotifyOfPropertyChange("DownloadOrOpenText");
                // Text is raised as well because ISpecialImportAction.Text returns this same
                // value, so bindings through the interface refresh too.
                this.NotifyOfPropertyChange("Text");
            }
        }

        public bool IsDownloading
        {
            get { return this.isDownloading; }
            private set
            {
                if (value.Equals(this.isDownloading))
                {
                    return;
                }
                this.isDownloading = value;
                this.NotifyOfPropertyChange("IsIndeterminate");
            }
        }

        /// <summary>
        /// Gets the messages currently available
        /// </summary>
        public ICollection<AlrinorExchangeMessageViewModel> Messages
        {
            get { return this.messages; }
        }

        /// <summary>
        /// Gets or sets the currently selected message
        /// </summary>
        public AlrinorExchangeMessageViewModel SelectedMessage
        {
            get { return this.selectedMessage; }
            set
            {
                if (Equals(value, this.selectedMessage))
                {
                    return;
                }
                this.selectedMessage = value;
                this.NotifyOfPropertyChange("SelectedMessage");
                // CanDownloadOrOpen reads selectedMessage, so the command state must be
                // re-evaluated whenever the selection changes.
                this.downloadOrOpenCommand.RaiseCanExecuteChanged();

                // A cleared selection also gets the Open label, but the command is disabled in
                // that case.
                if (this.selectedMessage == null || this.selectedMessage.IsDownloaded)
                {
                    this.DownloadOrOpenText = Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Open;
                }
                else
                {
                    this.DownloadOrOpenText = Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;
                }
            }
        }

        ICommand ISpecialImportAction.Command
        {
            get { return this.DownloadOrOpenCommand; }
        }

        string ISpecialImportAction.Text
        {
            get { return this.DownloadOrOpenText; }
        }


        /// <summary>
        /// The folder is taken relative to the project's local database file: a database at
        /// ...\proj\data.db gives ...\proj\Exchange\in.
        /// </summary>
        private string CurrentProjectExchangeInDirectory
        {
            get
            {
                // this implementation is a 'best effort' to find the .exchange directory for the current project
                return
                    Path.Combine(
                        Path.GetDirectoryName(
                            ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext()
                                .Catalog.Storage.LocalDatabasePath()), @"Exchange", @"in");
            }
        }


        /// <summary>
        /// Ignores anything that is not a message, and clicks that arrive before the first load has
        /// filled the list.
        /// </summary>
        public void OnDoubleClick(object dataContext)
        {
            var message = dataContext as AlrinorExchangeMessageViewModel;
            if (message == null || this.messages == null) return;
            DownloadOrOpen(message);
        }

        protected override void OnActivate()
        {
            // The load runs on a pool thread, so activation does not wait for the server or the
            // disk scan.
            this.BeginLoadMessages();
            base.OnActivate();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
        }

        private void BeginLoadMessages()
        {
            // An exception from LoadMessages is handled by the error-logging continuation rather
            // than reaching the caller.
            Task.Factory.StartNew(this.LoadMessages).ContinueWithErrorLogging();
        }

        private bool CanDownloadOrOpen(object arg)
        {
            return this.selectedMessage != null;
        }

        private void DownloadOrOpen(object obj)
        {
            DownloadOrOpen(this.selectedMessage);
        }

        private void DownloadOrOpen(AlrinorExchangeMessageViewModel message)
        {
            // A message that is already on disk is opened at once, with no download and no change
            // to IsDownloading.
            if (message.IsDownloaded)
            {
                this.StartNavigateTo(message);
                return;
            }
            this.IsDownloading = true;
            // Navigation and resetting IsDownloading wait until the message reports completion, on
            // whatever thread raises that event.
            message.DownloadCompleted += (sender, args) =>
            {
                this.StartNavigateTo(message);
                this.IsDownloading = false;
            };
            message.StartDownload();
        }

        private void LoadMessages()
        {
            // Stays empty when not connected, so the list is then built from local folders only.
            var messagesById = new Dictionary<int, AlrinorExchangeMessageViewModel>();
            if (AlrinorExchangeConnectionManager.Instance.IsConnected)
            {
                // Blocks this background thread until the manager has fetched its contents, so
                // InboxMessages is filled before it is read.
                this.alrinorExchangeManager.PopulateContentsAsync().GetAwaiter().GetResult();
                // Server messages are ordered newest upload first; two messages with the same
                // MessageId make ToDictionary throw, which aborts this load.
                messagesById = this.alrinorExchangeManager.InboxMessages
                    .OrderByDescending(m => m.UploadFinished)
                    .Select(m => new AlrinorExchangeMessageViewModel(this.alrinorExchangeManager, m))
                    .ToDictionary(m => m.MessageId);
            }

            // Holds at most two folders: the configured incoming folder and, if it exists, the
            // current project's folder.
            var incomingFolders = new List<string>(2);
            incomingFolders.Add(AlrinorExchangeSettings.Instance.IncomingFolder);
            var projectFolder = this.CurrentProjectExchangeInDirectory;
            if (Directory.Exists(projectFolder))
            {
                incomingFolders.Add(projectFolder);
            }

            foreach (var incomingFolder in incomingFolders)
            {
                foreach (var messageFolder in Directory.GetDirectories(incomingFolder))
                {
                    // Only subfolders that contain a message.xml are treated as messages; all
                    // other subfolders are skipped.
                    if (!File.Exists(Path.Combine(messageFolder, "message.xml")))
                    {
                        continue;
                    }
                    try
                    {
                        var message = new AlrinorExchangeMessageViewModel(this.alrinorExchangeManager, messageFolder);
                        // The indexer overwrites, so a folder on disk replaces a server message
                        // with the same id, and the project folder, scanned second, wins over the
                        // configured folder.
                        messagesById[message.MessageId] = message;
                    }
                    catch (Exception ex)
                    {
                        // A folder that cannot be read is logged and skipped, so one bad folder
                        // does not stop the rest of the scan.
                        Logger.Warn(ex);
                    }
                }
            }

            // The whole list is replaced rather than edited, and then Messages is announced as
            // changed.
            this.messages = messagesById.Values.ToList();
            Logger.Info("Old item counted: {0}", this.messages.Count);
            // Messages are marked seen only after the list has been built.
            this.alrinorExchangeManager.MarkAllMessagesSeen();
            this.NotifyOfPropertyChange("Messages");
        }

        private void StartNavigateTo(AlrinorExchangeMessageViewModel message)
        {
            // With no extracted folder, or one that is missing on disk, no navigation is raised.
            if (string.IsNullOrEmpty(message.ExtractedFolder))
            {
                return;
            }
            // In the extracted folder, there's a directory which contians the actual file
            var directory = new DirectoryInfo(message.ExtractedFolder);
            if (!directory.Exists)
            {
                return;
            }
            var childDirs = directory.GetDirectories();
            // One wrapper level is unwrapped: if the extracted folder holds exactly one subfolder
            // and no files, the navigation target becomes that subfolder. Only a single level is
            // checked.
            if (childDirs.Length == 1 && !directory.EnumerateFiles().Any())
            {
                directory = childDirs[0];
            }
            // Download completion can arrive off the UI thread, so the event is raised on the UI
            // thread; with no subscriber it is skipped.
            Execute.OnUIThread(() =>
            {
                this.NavigateToPathRequested?.Invoke(this, new NavigateToPathEventArgs(directory.FullName));
            });
        }
    }
}
