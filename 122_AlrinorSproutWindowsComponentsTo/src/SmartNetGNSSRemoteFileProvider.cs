/*
 * Downloads a set of SmartNet GNSS files as a single batch and hands them to the document for
 * import. GetAndImport first resolves DownloadPath via SetDownloadPath, which picks a project data
 * folder or the user's download folder. It then wraps one download item in a GNSSBatchDownload and
 * awaits it. The batch stays in activeDownloads while it runs.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Tools
{
    internal sealed class SmartNetGNSSRemoteFileProvider : IGNSSRemoteFilesProvider
    {
        /// <summary>
        /// Holds each batch between its start and its awaited completion.
        /// </summary>
        private readonly List<GNSSBatchDownload> activeDownloads = new List<GNSSBatchDownload>();

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string DownloadPath { get; private set; }

        public async Task GetAndImport(IDocumentContext documentContext, string gnssDataProvider, List<ISmartNetFileInfo> files, string stationId, DateTime startDateTime, CancellationToken cancellationToken)
        {
            try
            {
                SmartNetGNSSRemoteFileProvider smartNetGnssRemoteFileProvider = this;
                // DownloadPath must be set before the view model is built, because the view model
                // receives it as its target folder.
                smartNetGnssRemoteFileProvider.SetDownloadPath(documentContext);
                DownloadItemSmartNetViewModel viewModel = new DownloadItemSmartNetViewModel(smartNetGnssRemoteFileProvider.DownloadPath, GetSmartNetItemName(stationId, startDateTime), gnssDataProvider);
                viewModel.Kind = "BatchDownload";
                viewModel.FileDetails = files;
                viewModel.DownloadProgressMaximum = 80.0;
                GNSSBatchDownload currentDownload = new GNSSBatchDownload(new List<DownloadItemSmartNetViewModel>()
                {
                    viewModel
                }, documentContext);
                smartNetGnssRemoteFileProvider.activeDownloads.Add(currentDownload);
                await currentDownload.StartAsync(cancellationToken);
                // If StartAsync throws, execution jumps to the catch, so this removal is skipped.
                smartNetGnssRemoteFileProvider.activeDownloads.Remove(currentDownload);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers always get a completed task.
                Logger.Error(ex);
            }
        }

        private static string GetSmartNetItemName(object smartNetStationId, DateTime start)
        {
            // Station "ABCD" with DayOfYear 5 and Year 2024 gives "abcd5_24.dat". The day is not
            // zero-padded, and the cast throws if the id is not a string.
            return ((string)smartNetStationId).ToLower() + start.DayOfYear + "_" + (start.Year - 2000) + ".dat";
        }

        private static string GetWindowsDefaultDownloadPath()
        {
            // A cached path is used only when it is non-empty and still exists on disk.
            string str = UserFileSystemCache.Default.Get("DefaultDownloadPath") as string;
            if (!string.IsNullOrEmpty(str) && Directory.Exists(str))
                return str;
            string path1;
            try
            {
                path1 = SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Downloads);
            }
            catch (Exception ex)
            {
                Logger.Error("Can't get default download path See the exception :" + ex.Message);
                // A failure to resolve the Downloads folder is logged and then propagates to the
                // caller.
                throw;
            }
            return path1;
        }

        private string GetDownloadPathInProject(IDocumentContext context)
        {
            string path = Path.GetDirectoryName(context.Catalog.Storage.LocalDatabasePath());
            if (string.IsNullOrEmpty(path))
                return GetWindowsDefaultDownloadPath();
            // Looks only at direct children of the database folder. The name match is
            // case-sensitive, and hidden or system folders are skipped.
            DirectoryInfo directoryInfo = new DirectoryInfo(path).EnumerateDirectories().FirstOrDefault<DirectoryInfo>(d =>
            {
                if (!d.Attributes.HasFlag(FileAttributes.Hidden) && !d.Attributes.HasFlag(FileAttributes.System))
                    return string.Equals(d.Name, "HexagonData");
                return false;
            });
            // With no matching folder, the default download path is used instead.
            if (directoryInfo == null)
                return GetWindowsDefaultDownloadPath();
            if (!directoryInfo.Exists)
                directoryInfo.Create();
            return directoryInfo.FullName;
        }

        private void SetDownloadPath(IDocumentContext context)
        {
            // Any perspective that is not a ProjectPerspective uses the user-level download path.
            if (!(context.Perspective is ProjectPerspective))
                this.DownloadPath = GetWindowsDefaultDownloadPath();
            else
                this.DownloadPath = this.GetDownloadPathInProject(context);
        }
    }
}
