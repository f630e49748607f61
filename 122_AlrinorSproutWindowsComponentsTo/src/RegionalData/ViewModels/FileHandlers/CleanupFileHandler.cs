/*
 * Deletes the local file for a data item, and then for each of its related items, when a
 * cancellation trigger fires. Deletion runs on a thread-pool task and reports progress at 0 and
 * 100. Any failure is ignored, so one bad file does not stop the others.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels.FileHandlers
{
    internal class CleanupFileHandler : IFileHandler
    {
        public HandlerTrigger Trigger { get; } = HandlerTrigger.OnCancelled;

        public async Task ProcessAsync(DataItem item, string baseFolder, IProgress<Tuple<double, string>> progress, CancellationToken cancellationToken)
        {
            progress?.Report(new Tuple<double, string>(0, Properties.Resources.RegionalData_DecompressingItem));

            await Task.Run(() =>
            {
                try
                {
                    // Path.GetFileName keeps only the text after the last separator, so a
                    // DownloadUrl ending in 'data/fr.zip' maps to 'fr.zip' under baseFolder.
                    var itemFilePath = Path.Combine(baseFolder, Path.GetFileName(item.DownloadUrl));
                    if (File.Exists(itemFilePath))
                    {
                        File.Delete(itemFilePath);
                    }
                }
                catch
                {
                    // ignored
                }

                progress?.Report(new Tuple<double, string>(100, Properties.Resources.RegionalData_DecompressedItem));
            });

            // Related items are handled one after another, each reporting its own 0 to 100
            // progress.
            foreach (var relatedItem in item.RelatedItems)
            {
                await ProcessAsync(relatedItem, baseFolder, progress, cancellationToken);
            }
        }
    }
}
