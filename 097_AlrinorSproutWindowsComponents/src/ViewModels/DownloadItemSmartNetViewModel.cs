/*
 * Downloads a list of SmartNet files through a client context looked up by the provider name given
 * at construction, and writes each successful result under the download directory. DownloadAsync
 * reads FileDetails, which must be set beforehand; with no files or no matching context it returns
 * without changing status. Each file's destination comes from TryGetFilePath, which resolves the
 * name against DownloadPath and rejects names that land outside it. Progress and the final status
 * are reported through the base class members as the loop runs.
 */
using Alrinor.Sprout.Service.Clients.SmartNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public class DownloadItemSmartNetViewModel : DownloadItemBaseViewModel
    {
        private readonly string gnssDataProvider;

        private IList<ISmartNetFileInfo> fileDetails;

        /// <summary>
        /// A null or empty provider name throws, because DownloadAsync uses it as the key for the
        /// client context lookup.
        /// </summary>
        public DownloadItemSmartNetViewModel(string path, string itemName, string gnssDataProvider)
            : base(path, itemName)
        {
            if (string.IsNullOrEmpty(gnssDataProvider))
            {
                throw new ArgumentException(Properties.Resources.SmartNetConnection_Undefined);
            }

            this.gnssDataProvider = gnssDataProvider;
        }

        /// <summary>
        /// Paths are built from the FileDetails names directly, and a null list yields an empty
        /// list rather than null.
        /// </summary>
        public override IList<string> DownloadedFilePaths => FileDetails?.Select(x => Path.Combine(DownloadPath, x.FileName)).ToList() ?? new List<string>();

        public IList<ISmartNetFileInfo> FileDetails
        {
            get { return fileDetails; }
            set
            {
                // Assigning the same list instance raises no change notification.
                if (fileDetails == value)
                {
                    return;
                }

                fileDetails = value;
                NotifyOfPropertyChange(() => FileDetails);
            }
        }

        public override async Task DownloadAsync(CancellationToken cancellationToken)
        {
            SmartNetConnectionManager.SmartNetClientContext clientContext = null;

            if (fileDetails == null || fileDetails.Count == 0)
            {
                return;
            }

            if (!SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(gnssDataProvider, out clientContext))
            {
                return;
            }

            // From here on, IsDownloaded stays false on every exit unless at least one file is
            // saved.
            IsDownloaded = false;
            SetStatus(Properties.Resources.Download_Downloading, string.Empty);

            ItemSize = fileDetails.Sum(x => x.FileSizeBytes);

            var downloadedBytes = 0;
            var savedFiles = 0;

            try
            {
                foreach (var fileDetail in fileDetails)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var serviceResult = await clientContext.SmartNetClient.DownloadByFileAsync(fileDetail, cancellationToken);

                    if (serviceResult != null && !serviceResult.HasErrors && TryGetFilePath(fileDetail.FileName, out var filePath))
                    {
                        // save the downloaded file to disk
                        File.WriteAllBytes(filePath, serviceResult.Result);
                        savedFiles++;
                    }

                    // Bytes are counted whether or not the file was saved, so progress still
                    // reaches the maximum when some files fail. For example, sizes 100 and 300
                    // give an ItemSize of 400, and progress is a quarter of the maximum after the
                    // first file.
                    downloadedBytes += fileDetail.FileSizeBytes;
                    DownloadProgress = ((double)downloadedBytes / ItemSize) * DownloadProgressMaximum;
                }

                // Success depends on at least one file actually being written.
                IsDownloaded = savedFiles > 0;
                SetStatus(
                    IsDownloaded ? Properties.Resources.Download_Completed : Properties.Resources.Download_Error,
                    IsDownloaded ? string.Empty : Properties.Resources.Download_Error);
            }
            catch (OperationCanceledException)
            {
                SetStatus(Properties.Resources.Download_Cancelled, string.Empty);
            }
            catch (WebException exception)
            {
                SetStatus(Properties.Resources.Download_Error, exception.Message);

                Logger.Error(exception);
            }
            catch (Exception ex)
            {
                SetStatus(Properties.Resources.Download_Error, Properties.Resources.Download_Error);

                Logger.Error(ex);
            }
        }

        private bool TryGetFilePath(string fileName, out string filePath)
        {
            filePath = null;

            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // An empty DownloadPath falls back to the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(DownloadPath) ? "." : DownloadPath);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            // The prefix ends with a separator so that a base of C:\dl does not accept
            // C:\dl2\a.txt, while a name that resolves inside it, such as sub\a.txt, passes.
            var basePrefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) || basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString())
                ? basePath
                : basePath + Path.DirectorySeparatorChar;

            // A name such as ..\x.txt resolves above the base, so the method returns false and the
            // file is skipped without being written.
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            filePath = fullPath;
            return true;
        }
    }
}
