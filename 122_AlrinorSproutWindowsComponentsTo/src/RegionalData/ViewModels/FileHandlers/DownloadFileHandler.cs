/*
 * Downloads a data item into baseFolder when the download trigger fires, passing the transfer to
 * LocalizationFileDownloader. Its numeric progress is wrapped into the caller's
 * percent-and-message progress, always with the same downloading message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Localization;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels.FileHandlers
{
    internal class DownloadFileHandler : IFileHandler
    {
        public HandlerTrigger Trigger { get; } = HandlerTrigger.OnDownload;

        public async Task ProcessAsync(DataItem item, string baseFolder, IProgress<Tuple<double, string>> progress, CancellationToken cancellationToken)
        {
            progress?.Report(new Tuple<double, string>(0, Properties.Resources.RegionalData_Downloading));

            var fileDownloader = new LocalizationFileDownloader();
            // Progress<double> posts each value to the synchronization context captured here and
            // then re-reports it to the caller. If the caller's progress is null, nothing is
            // reported.
            var progressHandler = new Progress<double>(downloadProgres =>
            {
                progress?.Report(new Tuple<double, string>(downloadProgres, Properties.Resources.RegionalData_Downloading));
            });

            await fileDownloader.DownloadAsync(item, baseFolder, cancellationToken, progressHandler);
        }

    }
}
