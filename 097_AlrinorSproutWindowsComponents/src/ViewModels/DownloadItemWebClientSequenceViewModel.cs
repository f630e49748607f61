/*
 * Downloads one file that may be published at several addresses, trying each source in list order
 * with a single WebClient until one succeeds. DownloadAsync points ItemName, Kind and DownloadUri
 * at the current source before each attempt, while two WebClient event handlers report progress
 * and completion through the base view model's status and progress members. The completion handler
 * sets IsDownloaded, which the loop reads after each attempt to decide whether to stop.
 * Cancellation, skippable FTP errors and other failures each end differently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public class DownloadItemWebClientSequenceViewModel : DownloadItemBaseViewModel
    {
        /// <summary>
        /// One credential object shared by all instances, since every instance logs in the same
        /// way.
        /// </summary>
        private static readonly NetworkCredential AnonymousNetworkCredential =
            new NetworkCredential("anonymous", string.Empty);

        /// <summary>
        /// Order matters: earlier items are tried first, and later ones only when earlier ones are
        /// skipped.
        /// </summary>
        private readonly IList<GNSSDownloadItem> downloadItems;

        private readonly NetworkCredential networkCredential;

        /// <summary>
        /// The items are alternative sources of one file, tried in turn until one downloads; the
        /// servers are logged in to anonymously.
        /// </summary>
        public DownloadItemWebClientSequenceViewModel(string path, IList<GNSSDownloadItem> downloadItems)
            : base(path, downloadItems.Count > 0 ? Path.GetFileName(downloadItems[0].Uri.LocalPath) : string.Empty)
        {
            this.downloadItems = downloadItems;
            this.networkCredential = AnonymousNetworkCredential;
            // With an empty list the name stays empty and Kind and DownloadUri keep their
            // defaults.
            if (downloadItems.Count > 0)
            {
                this.Kind = downloadItems[0].Kind;
                this.DownloadUri = downloadItems[0].Uri;
            }
        }

        public override IList<string> DownloadedFilePaths
        {
            get
            {
                // Built from the current ItemName, so after DownloadAsync it names the file of the
                // last source tried; a source ending in /dir/a.gz gives DownloadPath joined with
                // a.gz.
                return new List<string>
                {
                    Path.Combine(DownloadPath, ItemName),
                };
            }
        }

        public override async Task DownloadAsync(CancellationToken cancellationToken)
        {
            WebClient currentWebClient = null;
            try
            {
                // Reset so a repeated call doesn't stop after the first source because of a true
                // left from an earlier run.
                this.IsDownloaded = false;

                cancellationToken.ThrowIfCancellationRequested();

                // One client serves every attempt, so the handlers and cancellation registration
                // are set up only once.
                currentWebClient = new WebClient
                {
                    Credentials = this.networkCredential
                };

                // Cancelling aborts the transfer in progress; the client then raises a
                // WebException, which the inner catch turns into OperationCanceledException.
                cancellationToken.Register(currentWebClient.CancelAsync);
                currentWebClient.DownloadProgressChanged += this.OnDownloadProgressChanged;
                currentWebClient.DownloadFileCompleted += this.OnDownloadFileCompleted;

                using (var enumerator = this.downloadItems.GetEnumerator())
                {
                    while (true)
                    {
                        if (!enumerator.MoveNext())
                        {
                            break;
                        }

                        var item = enumerator.Current;
                        // Updated before each attempt so bindings and the target file path follow
                        // the source being tried.
                        this.ItemName = Path.GetFileName(item.Uri.LocalPath);
                        this.Kind = item.Kind;
                        this.DownloadUri = item.Uri;
                        var filePath = Path.Combine(this.DownloadPath, this.ItemName);

                        try
                        {
                            await currentWebClient.DownloadFileTaskAsync(item.Uri, filePath);
                        }
                        catch (WebException e)
                        {
                            // Turns a failure caused by the token into cancellation, so it is not
                            // treated as an unavailable file and skipped.
                            cancellationToken.ThrowIfCancellationRequested();
                            // A null cast covers failures without an FTP response; those, like FTP
                            // file-unavailable replies, move on to the next source, while any
                            // other FTP status is rethrown and ends the whole download.
                            var responce = e.Response as FtpWebResponse;

                            // Skip file, because file is not available on the server
                            if (responce == null ||
                                responce.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable ||
                                responce.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailableOrBusy)
                            {
                                continue;
                            }

                            throw;
                        }

                        // Set by OnDownloadFileCompleted on success; once true the remaining
                        // sources are left untried.
                        if (this.IsDownloaded)
                        {
                            break;
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                this.SetStatus(Properties.Resources.Download_Cancelled, string.Empty);
            }
            catch (WebException e)
            {
                // Keeps the current progress and shows the exception's own message, unlike the
                // general catch below.
                this.SetStatus(Properties.Resources.Download_Error, e.Message);
                DownloadItemBaseViewModel.Logger.Error(e);
            }
            catch (Exception e)
            {
                this.DownloadProgress = 0;
                this.SetStatus(Properties.Resources.Download_Error, Properties.Resources.Download_Error);
                DownloadItemBaseViewModel.Logger.Error(e);
            }
            finally
            {
                // Null when cancellation was requested before the client was created. Handlers are
                // detached before Dispose so the client keeps no references to this view model.
                if (currentWebClient != null)
                {
                    currentWebClient.DownloadFileCompleted -= this.OnDownloadFileCompleted;
                    currentWebClient.DownloadProgressChanged -= this.OnDownloadProgressChanged;
                    currentWebClient.Dispose();
                }
            }
        }

        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.DownloadProgress = 0;
                this.SetStatus(Properties.Resources.Download_Cancelled, string.Empty);
                return;
            }

            // A failed attempt also lands here, so this error status can be replaced by a later
            // source's result.
            if (e.Error != null)
            {
                this.DownloadProgress = 0;
                this.SetStatus(Properties.Resources.Download_Error, Properties.Resources.Download_Error);
                return;
            }

            this.DownloadProgress = this.DownloadProgressMaximum;
            this.SetStatus(Properties.Resources.Download_Completed, string.Empty);
            this.IsDownloaded = true;
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Only the first total reported while ItemSize is still zero is kept.
            if (this.ItemSize == 0L)
            {
                this.ItemSize = e.TotalBytesToReceive;
            }

            // Scales the 0 to 100 percentage to the base maximum; with a maximum of 500, 40
            // percent gives 40 × 5 = 200. Dividing by 100d keeps the scale factor from being
            // truncated.
            this.DownloadProgress = e.ProgressPercentage * (this.DownloadProgressMaximum / 100d);
        }
    }
}
