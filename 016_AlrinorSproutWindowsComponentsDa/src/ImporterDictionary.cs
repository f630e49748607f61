using System;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.Data
{
    internal sealed class ImporterDictionary : ImporterSource
    {
        public ImporterDictionary()
        {
            foreach (var loader in ServiceProvider.Current.GetAllInstances<Lazy<IDataImport>>())
            {
                DataImportEntries.Add(loader.Value);
            }

            try
            {
                // One try wraps the whole loop, so a failing registration skips every importer
                // after it.
                foreach (IDataImport dataImportEntry in DataImportEntries)
                {
                    ServiceProvider.Current.AddService<IDataConnector>(dataImportEntry);
                }
            }
            catch (Exception e)
            {
                ServiceProvider.Current.ServiceExceptionHandler.HandleException(e);
            }

            // LeadingIndex is set after registration, so it is set even when registration fails.
            LeadingIndex = 4;
        }

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode is thread-safe, so the constructor runs at most once
        /// and only on first access to Instance.
        /// </summary>
        private static readonly Lazy<ImporterDictionary> InstanceField = new Lazy<ImporterDictionary>(() => new ImporterDictionary());

        public static ImporterDictionary Instance => InstanceField.Value;
    }
}
