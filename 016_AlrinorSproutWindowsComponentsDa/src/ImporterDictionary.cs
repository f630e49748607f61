using System;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.Data
{
    internal sealed class ImporterDictionary : ImporterSource
    {
        public ImporterDictionary()
            : base(ServiceProvider.Current.GetExports<IDataImport>().Select(e => e.Value))
        {
#if OTHER_DOMAIN_VERSION
            foreach (var loader in ServiceProvider.Current.GetAllInstances<Lazy<IDataImport>>())
            {
                DataImportEntries.Add(loader.Value);
            }
#endif

            // Each registration has its own try, so a failing one does not skip the importers
            // after it.
            foreach (IDataImport dataImportEntry in DataImporters)
            {
                try
                {
                    ServiceProvider.Current.RegisterExport<IDataConnector>(dataImportEntry);
                }
                catch (Exception e)
                {
#if OTHER_DOMAIN_VERSION
                    ServiceProvider.Current.ServiceExceptionHandler.HandleException(e);
#endif
                }
            }

            // LeadingIndex is set after registration, so it is set even when registration fails.
#if OTHER_DOMAIN_VERSION
            LeadingIndex = 4;
#endif
        }

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode is thread-safe, so the constructor runs at most once
        /// and only on first access to Instance.
        /// </summary>
        private static readonly Lazy<ImporterDictionary> InstanceField = new Lazy<ImporterDictionary>(() => new ImporterDictionary());

        public static ImporterDictionary Instance => InstanceField.Value;
    }
}
