/*
 * Records an imported file in a persisted list of file paths, kept in a settings object in the
 * document catalog. On a worker thread it opens a read-write unit and loads the settings under a
 * fixed key, or creates them. It then decodes the byte array under DownloadedFiles into a string
 * list, moves the file's path to the end, encodes the list back and stores the settings. Progress
 * is reported at 0 and 100, and the file's contents are not read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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

using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels.FileHandlers
{
    public class StyleSheetFileHandler : IFileHandler
    {
        private readonly IDocumentContext documentContext;
        private readonly HandlerTrigger _trigger;

        /// <summary>
        /// A null context throws here at construction rather than later, when ProcessAsync runs.
        /// </summary>
        public StyleSheetFileHandler(IDocumentContext documentContext)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            this.documentContext = documentContext;
        }

        public HandlerTrigger Trigger
        {
            get { return _trigger; }
        }

        public async Task ProcessAsync(DataItem item, string baseFolder, IProgress<Tuple<double, string>> progress, CancellationToken cancellationToken)
        {
            progress?.Report(new Tuple<double, string>(0, Properties.Resources.RegionalData_Importing));

            await Task.Run(() =>
            {
                // This combined string is the list key, compared by exact string equality, so the
                // same file reached through a differently spelled path is kept as a separate
                // entry.
                string filename = Path.Combine(baseFolder, item.Name);
                using (var unit = this.documentContext.Catalog.BeginReadWrite())
                {
                    bool isUpdated = false;
                    var settings = unit.Get<GenericSettings, string>("CoordinateSystemListProvider # Settings");
                    if (settings == null)
                    {
                        settings = new GenericSettings("CoordinateSystemListProvider # Settings") { Properties = new Dictionary<string, object>() };
                        // isUpdated marks freshly created settings, and Put receives its negation,
                        // so the second argument is true only for settings that already existed in
                        // the catalog.
                        isUpdated = true;
                    }

                    List<string> files;
                    if (settings.Properties.ContainsKey("DownloadedFiles"))
                    {
                        files = Persistence.BinaryConverter.FromByteArray<List<string>>((byte[])settings.Properties["DownloadedFiles"]);
                        // Removing an existing entry before the later Add keeps each path once and
                        // moves it to the end. For example, importing a into [a, b] gives [b, a].
                        if (files.Contains(filename))
                            files.Remove(filename);
                    }
                    else
                    {
                        files = new List<string>();
                        if (settings.Properties.ContainsKey("DownloadedFiles"))
                        {
                            try
                            {
                                files = Persistence.BinaryConverter.FromByteArray<List<string>>((byte[])settings.Properties["DownloadedFiles"]);
                                if (files.Contains(filename))
                                    files.Remove(filename);
                            }
                            catch { }
                        }
                    }

                    files.Add(filename);

                    settings.Properties["DownloadedFiles"] = Persistence.BinaryConverter.ToByteArray<List<string>>(files);

                    unit.Put(settings, !isUpdated);
                }

                progress?.Report(new Tuple<double, string>(100, Properties.Resources.RegionalData_Imported));
            });
        }

    }
}
