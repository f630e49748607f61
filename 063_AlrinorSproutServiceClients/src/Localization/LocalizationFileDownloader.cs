using Alrinor.Sprout.Service.Contracts.Configuration;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.File;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.Localization
{
    /// <summary>
    /// The 'Download with metric' class.
    /// </summary>
    public class LocalizationFileDownloader
    {
        /// <summary>
        /// The azure connection string
        /// </summary>
        private readonly string azureConnectionString;

        /// <summary>
        /// The azure root space
        /// </summary>
        private readonly string azureRootSpace;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationFileDownloader" /> class.
        /// </summary>
        public LocalizationFileDownloader()
        {
            // First throws if no storage element matches the localization service name.
            var storageConfiguration = ServicesConfiguration.Instance.AzureStorageElements.OfType<AzureStorageConfiguration>().First(x => string.Equals(x.ServiceName, ClientServiceNames.LocalizationFileTranslatorService));
            this.azureConnectionString = storageConfiguration.DecryptedConnectionString;
            this.azureRootSpace = storageConfiguration.FileSharer;
        }

        /// <summary>
        /// Downloads the asynchronous.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="downloadDirectory">The directory name ot download to. NO file name.<para>i.e. "C:\foo\". NOT "C:\foo\bar.txt"</para></param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressReport">The progress report.</param>
        /// <returns>Task.</returns>
        public async Task DownloadAsync(DataItem item, string downloadDirectory, CancellationToken cancellationToken, IProgress<double> progressReport)
        {
            var stopWatch = ServiceTelemetryTracker.StartNew(nameof(LocalizationFileDownloader), nameof(DownloadAsync));

            var cloudStorageAccount = CloudStorageAccount.Parse(this.azureConnectionString);
            var cloudFileClient = cloudStorageAccount.CreateCloudFileClient();
            var share = cloudFileClient.GetShareReference(this.azureRootSpace);
            var cloudFileDirectory = share.GetRootDirectoryReference();
            CloudFile cloudFile = cloudFileDirectory.GetFileReference(item.DownloadUrl);

            var startOffset = 0;

            // Existence is checked before the local file is created, so a missing source leaves no
            // local file and the metric is posted as failed.
            var st = cloudFile.Exists();
            if (!st)
            {
                stopWatch.StopAndPost(false);
                throw new FileNotFoundException("Exception is thrown when download dataset from storage. File doesn't exist! (" + cloudFile.Name + ")");
            }

            // Only the last path segment of DownloadUrl becomes the local name. Any existing file
            // with that name is overwritten.
            var localFileFileName = Path.Combine(downloadDirectory, Path.GetFileName(item.DownloadUrl));

            using (var stream = File.Create(localFileFileName))
            {
                // The file is read in 100000-byte ranges until the offset reaches FileSize, the
                // size stored on the item. With a FileSize of 0 the loop is skipped, and an empty
                // local file is left with only the final 100 reported.
                while (startOffset < item.FileSize)
                {
                    // Driectly downloaded from blob and save to file, no double download.
                    await cloudFile.DownloadRangeToStreamAsync(stream, startOffset, 100 * 1000, cancellationToken);
                    // Cancellation is checked once per chunk, after its bytes are written.
                    cancellationToken.ThrowIfCancellationRequested();
                    startOffset += 100 * 1000;
                    // Min clamps the last chunk so progress never goes past 100. For example, with
                    // a FileSize of 250000, the third chunk moves the offset to 300000, but
                    // progress reports 250000 / 250000 = 100.
                    progressReport?.Report(100.0 * System.Math.Min(startOffset, item.FileSize) / item.FileSize);
                }
            }

            progressReport?.Report(100.0);
            stopWatch.StopAndPost(true);
        }
    }
}
