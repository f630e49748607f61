/*
 * Extracts a downloaded archive into the base folder on a worker thread and reports progress at 0
 * and 100. The archive is looked up in that folder by the file name taken from the item's download
 * URL. Before anything is extracted, each entry path is resolved against the folder, and an entry
 * that would land outside it aborts the job with an exception.
 */
using System;
using System.IO.Compression;

using System.Threading.Tasks;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using System.IO;
// (namespace in no part) using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Models;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Models.ComponentEvents;
// (namespace in no part) using Alrinor.Sprout.Dom.Writers;
using Alrinor.Sprout.Dom.Persistence;
// (namespace in no part) using Alrinor.Sprout.Dom.XPath;
using NLog;
using System.Threading;
using SevenZip;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels.FileHandlers
{
    class DecompressingFileHandler : IFileHandler
    {
        private readonly HandlerTrigger _trigger;


        public HandlerTrigger Trigger
        {
            get { return _trigger; }
        }

        public async Task ProcessAsync(DataItem item, string baseFolder, IProgress<Tuple<double, string>> progress, CancellationToken cancellationToken)
        {
            progress?.Report(new Tuple<double, string>(0, Properties.Resources.RegionalData_DecompressingItem));

            await Task.Run(() =>
            {
                // The archive name is the last segment of DownloadUrl, so the file must already be
                // saved under that name in baseFolder.
                using (var extractor = new SevenZipExtractor(Path.Combine(baseFolder, Path.GetFileName(item.DownloadUrl))))
                {
                    // The check runs before ExtractArchive, so a bad entry throws before any file
                    // is written.
                    EnsureEntriesWithinFolder(extractor, baseFolder);
                    extractor.ExtractArchive(baseFolder);
                }

                progress?.Report(new Tuple<double, string>(100, Properties.Resources.RegionalData_Completed));
            });
        }

        private static void EnsureEntriesWithinFolder(SevenZipExtractor extractor, string folder)
        {
            string separator = Path.DirectorySeparatorChar.ToString();
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling such as C:\dataX from passing the prefix test
            // for C:\data.
            if (!root.EndsWith(separator))
                root += separator;

            foreach (var entry in extractor.ArchiveFileData)
            {
                string target = Path.GetFullPath(Path.Combine(root, entry.FileName ?? string.Empty));
                // With root C:\data\, the entry ..\x.txt resolves to C:\x.txt, fails the prefix
                // test and throws. The second test lets through a target equal to the root without
                // its trailing separator.
                if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(target + separator, root, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException(string.Format("Archive entry '{0}' lies outside the target folder.", entry.FileName));
                }
            }
        }
    }
}
