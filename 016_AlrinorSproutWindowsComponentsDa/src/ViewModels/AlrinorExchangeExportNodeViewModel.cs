/*
 * Sends exported data to selected Alrinor Exchange users and then files the sent data in an
 * archive folder. Each instance owns a GUID-named temp folder: GetExportPath gives it to the
 * export pipeline, Export writes into it through either a message exporter or the catalog
 * exporter, and OnExportCompleted sends its contents, moves it away and stamps the result.
 * OnActivate loads the user list on a background task when connected, and SetFilter narrows the
 * cached list on the UI thread. Cleanup removes the temp folder if it is still there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Web;
using Microsoft.VisualBasic.FileIO;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public class AlrinorExchangeExportNodeViewModel : Screen, ISpecialExportDestination, INotifyPropertyChanged
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Per-instance working folder under the configured temp folder. It is moved away by
        /// OnExportCompleted and deleted by Cleanup.
        /// </summary>
        private readonly string instancePath;

        private bool canExport;

        private string filterText;

        private bool isConnected;

        /// <summary>
        /// Unfiltered result of the last LoadUser, kept so SetFilter can re-filter without another
        /// server call; null until the first load finishes.
        /// </summary>
        private IList<AlrinorExchangeUserViewModel> lastLoadList;

        private AlrinorExchangeUserViewModel selectedUser;

        /// <summary>
        /// OnExportCompleted reads this list without a null check, so it must be assigned before an
        /// export completes.
        /// </summary>
        private List<AlrinorExchangeUserViewModel> selectedUsers;

        /// <summary>
        /// Resolved once when the instance is constructed, then returned by ProgressText.
        /// </summary>
        private readonly string sToAlrinorExchange = Resources.Sending_to_Alrinor_Exchange;

        private readonly BindableCollection<AlrinorExchangeUserViewModel> users = new BindableCollection<AlrinorExchangeUserViewModel>();

        public AlrinorExchangeExportNodeViewModel()
        {
            // A fresh GUID per instance keeps two open export nodes from sharing one temp folder.
            instancePath = Path.Combine(AlrinorExchangeSettings.Instance.Tempfolder, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel CanCreateArchive
        /// </summary>
        public bool CanCreateArchive
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AlrinorExchangeExportNodeViewModel CanExport
        /// </summary>
        public bool CanExport
        {
            get
            {
                return canExport;
            }

            private set
            {
                // Skipping equal values avoids a redundant change notification to the bound view.
                if (value == canExport) return;
                canExport = value;
                this.NotifyOfPropertyChange(() => CanExport);
            }
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel ExclusiveExporterDisplayName
        /// </summary>
        public string ExclusiveExporterDisplayName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel HasExclusiveExporter
        /// </summary>
        public bool HasExclusiveExporter
        {
            get { return false; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether AlrinorExchangeExportNodeViewModel IsConnected
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }

            set
            {
                if (value.Equals(isConnected)) return;
                isConnected = value;
                this.NotifyOfPropertyChange("IsConnected");
                // IsNotConnected is derived from isConnected, so the view must be told it changed
                // too.
                this.NotifyOfPropertyChange(() => IsNotConnected);
            }
        }

        /// <summary>
        /// Gets a value indicating whether AlrinorExchangeExportNodeViewModel IsNotConnected
        /// </summary>
        public bool IsNotConnected
        {
            get
            {
                return !isConnected;
            }
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel PreferredExporter
        /// </summary>
        public string PreferredExporter
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel ProgressText
        /// </summary>
        public string ProgressText
        {
            get { return sToAlrinorExchange; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AlrinorExchangeExportNodeViewModel SelectedUser
        /// </summary>
        public AlrinorExchangeUserViewModel SelectedUser
        {
            get
            {
                return selectedUser;
            }

            set
            {
                if (Equals(value, selectedUser)) return;
                selectedUser = value;
                this.NotifyOfPropertyChange(() => SelectedUser);
                // Export is enabled only while a primary user is selected; SelectedUsers has no
                // effect on this.
                CanExport = selectedUser != null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AlrinorExchangeExportNodeViewModel SelectedUsers
        /// </summary>
        public List<AlrinorExchangeUserViewModel> SelectedUsers
        {
            get { return selectedUsers; }

            set
            {
                // Reference equality means that assigning a new list with the same contents still
                // notifies, while changing the current list in place does not.
                if (ReferenceEquals(selectedUsers, value))
                {
                    return;
                }

                selectedUsers = value;
                this.NotifyOfPropertyChange(() => SelectedUsers);
            }
        }

        /// <summary>
        /// Gets a value indicating whether AlrinorExchangeExportNodeViewModel Users
        /// </summary>
        public BindableCollection<AlrinorExchangeUserViewModel> Users { get { return users; } }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel CanCreateSubDirectory
        /// </summary>
        public bool CanCreateSubDirectory(string directoryName)
        {
            // Any subdirectory name is accepted.
            return true;
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel Cleanup
        /// </summary>
        public void Cleanup()
        {
            try
            {
                // After a completed send the folder has already been moved, so it may no longer
                // exist here.
                if (Directory.Exists(instancePath))
                {
                    Directory.Delete(instancePath, true);
                }
            }
            catch (Exception e)
            {
                // Delete failures are logged as warnings and not passed to the caller.
                Logger.Warn(e);
            }
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel Export
        /// </summary>
        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            if (exporter == null)
            {
                throw new ArgumentNullException("exporter");
            }

            // No export audit log entry is written for exports sent through this destination.
            context.CreateExportAuditLogEntry = false;
            var lxExport = exporter as ILxDataExport;

            // create a targeted exporter
            if (lxExport != null)
            {
                // A message exporter returns message objects, which OnExportCompleted sends one by
                // one.
                exportObject = lxExport.ExportMessage(fileName, folder, context, out result);
                return;
            }

            // use the Catalog exporter
            result = exporter.ExportCatalog(fileName, folder, context);
            // A null export object tells OnExportCompleted to send the whole data folder as one
            // item.
            exportObject = null;
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel GetExportPath
        /// </summary>
        public string GetExportPath()
        {
            return instancePath;
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel OnExportCompleted
        /// </summary>
        public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
        {
            // Null when the export object is not a message collection, as on the catalog path.
            var lexMessages = exportObject as ICollection<LexMessage>;
            // Single throws unless the temp folder holds exactly one subdirectory.
            var dataDirectory = new DirectoryInfo(instancePath).EnumerateDirectories().Single();

            // The recipients are SelectedUsers plus SelectedUser when it is not already among
            // them. For example, with selected {A, B} and primary C the list is [A, B, C]; with
            // primary A it stays [A, B].
            var users = selectedUsers.Select(u => u.LexUser).ToList();
            if (!users.Contains(selectedUser.LexUser))
            {
                users.Add(selectedUser.LexUser);
            }

            // 20971520 bytes is 20 × 1024 × 1024, i.e. 20 MiB. Above that size the client asks
            // OnSizeExceeded whether to continue.
            var options = new AlrinorExchangeClient.NotificationSettings
            {
                SizeThreshold = 20971520L,
                SizeExceededHandler = OnSizeExceeded,
                Progress = progress
            };

            // send to Alrinor Exchange
            if (lexMessages != null)
            {
                foreach (var lexMessage in lexMessages)
                {
                    // Each message goes to the same recipients and uses the same data directory.
                    AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.SendMessage(users, lexMessage, dataDirectory.FullName, options);
                }
            }
            else
            {
                AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.SendMessage(users, dataDirectory.FullName, DataType.Folder, options);
            }

            // transfer temp folder to confgured exchange folder
            var path = Path.Combine(Path.GetDirectoryName(ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Catalog.Storage.LocalDatabasePath()), "Alrinor Exchange");
            // The folder name is year, month and day, a hyphen, then hours, minutes and seconds.
            // The invariant culture keeps the digits fixed across locales.
            var name = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);

            string moveTo;
            // If the archive root exists, a "Sent Messages" subfolder is used; otherwise the
            // configured out folder is used. CreateDirectory does nothing when the folder already
            // exists.
            if (Directory.Exists(path))
            {
                var subDirectory = Path.Combine(path, "Sent Messages");
                Directory.CreateDirectory(subDirectory);
                moveTo = Path.Combine(subDirectory, name);
            }
            else
            {
                Directory.CreateDirectory(AlrinorExchangeSettings.Instance.Outfolder);
                moveTo = Path.Combine(AlrinorExchangeSettings.Instance.Outfolder, name);
            }

            // The whole temp folder is moved, so afterwards instancePath is gone and Cleanup finds
            // nothing to delete.
            FileSystem.MoveDirectory(instancePath, moveTo);
            // The result paths are set to the directory that GetFirstSubDirectoryWithFiles returns
            // inside the moved tree, so they point at the archived copy and not at the temp
            // folder.
            var directoryInfo = new DirectoryInfo(moveTo).GetFirstSubDirectoryWithFiles();
            exportResult.SetPath(directoryInfo.FullName);
            // Aggregated results receive the same archived path as the main result.
            if (exportResult.AggregatedExportResults != null)
            {
                foreach (var er in exportResult.AggregatedExportResults)
                {
                    er.SetPath(directoryInfo.FullName);
                }
            }

            exportResult.ServiceAccount = AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.User.Id.ToString(CultureInfo.InvariantCulture);
            // The recipient ids are joined with '+', so users 12 and 7 give
            // "alrinor-exchange:12+7".
            exportResult.ServiceUri = new Uri("alrinor-exchange:" + string.Join("+", users.Select(s => s.Id.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// AlrinorExchangeExportNodeViewModel SetFilter
        /// </summary>
        public void SetFilter(string text)
        {
            // The filter is stored even before any load, and FillPublicList reads it when LoadUser
            // finishes.
            filterText = text;

            if (lastLoadList != null)
            {
                // Re-filters the cached list; nothing is fetched from the server.
                FillPublicList(lastLoadList);
            }
        }

        /// <summary>
        /// Turns a service result code into a localized message, with the code passed as a format
        /// argument. S_OK and S_FALSE share the no-error text, and any unlisted code gets the
        /// unknown-error text.
        /// </summary>
        internal static string GetMessage(ServiceResultCode resultCode)
        {
            switch (resultCode)
            {
                case ServiceResultCode.S_OK:
                case ServiceResultCode.S_FALSE:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_NoError, resultCode);
                case ServiceResultCode.E_MESSAGE_SIZE:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_MessageSize, resultCode);
                case ServiceResultCode.E_COMMUNICATION:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_CommunicationError, resultCode);
                case ServiceResultCode.E_UNZIP:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_UncrompressingFileError, resultCode);
                case ServiceResultCode.E_ZIP:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_CompressingFileError, resultCode);
                case ServiceResultCode.E_SBC_NO_USER:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_UserUnknown, resultCode);
                default:
                    return string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchangeMessage_UnknownError, resultCode);
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Users are fetched on a background task so the server call does not block activation;
            // failures are logged by ContinueWithErrorLogging.
            if (AlrinorExchangeConnectionManager.Instance.IsConnected)
            {
                IsConnected = true;
                Task.Factory.StartNew(LoadUser).ContinueWithErrorLogging();
            }
            else
            {
                IsConnected = false;
                // When disconnected, the list from an earlier connection is cleared.
                Users.Clear();
            }

            // Reads the manager a second time and assigns that value, so IsConnected ends up with
            // the state at this moment.
            IsConnected = AlrinorExchangeConnectionManager.Instance.IsConnected;
        }

        private void FillPublicList(IEnumerable<AlrinorExchangeUserViewModel> currentUsers)
        {
            // The filter is captured before dispatching, so the UI-thread work uses the value at
            // call time.
            var filter = filterText;
            // Users is bound to the view, so it is only changed on the UI thread.
            Execute.OnUIThread(() =>
            {
                Users.Clear();
                if (string.IsNullOrEmpty(filter))
                {
                    Users.AddRange(currentUsers);
                }
                else
                {
                    // string.Contains is ordinal and case-sensitive, and any of the three names
                    // may match. Filter "an" matches "Hans" but not "Anna".
                    Users.AddRange(currentUsers.Where(u => u.FirstName.Contains(filter) || u.LastName.Contains(filter) || u.UserName.Contains(filter)));
                }
            });
        }

        private void LoadUser()
        {
            // Runs on the background task started in OnActivate, and wraps each service user in a
            // view model.
            var result = AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.GetUsers().Select(u => new AlrinorExchangeUserViewModel(u)).ToList();
            FillPublicList(result);
            // The unfiltered list is stored after the fill is dispatched, for later use by
            // SetFilter.
            lastLoadList = result;
        }

        /// <summary>
        /// Called by the client with the size in bytes; returns true only if the user answers Yes
        /// to the warning.
        /// </summary>
        private bool OnSizeExceeded(long arg)
        {
            #pragma warning disable SA1008 // Opening parenthesis must be spaced correctly
            bool result = false;
            #pragma warning restore SA1008 // Opening parenthesis must be spaced correctly
            // OnUIThread runs the dialog synchronously, so result holds the user's answer when it
            // is returned below.
            Execute.OnUIThread(() =>
            {
                var size = FileSizeConverter.ToDisplayString(arg);
                var text = string.Format(CultureInfo.CurrentCulture, Resources.AlrinorExchange_Message_Very_Large, size);
                result = TaskDialog.ShowWarning(text) == TaskDialogResult.Yes;
            });

            return result;
        }
    }
}
