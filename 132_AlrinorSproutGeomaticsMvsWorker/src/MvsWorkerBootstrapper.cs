/*
 * Builds the composition catalog from this worker's own assembly plus the key-value persistence
 * assembly, which is loaded from a modules folder beside it.
 */
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Reflection;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Geomatics.Mvs.Worker
{
    public sealed class MvsWorkerBootstrapper : SproutBootstrapper
    {
        protected override void ConfigureDefaultCatalog()
        {

            var selfAssembly = GetType().Assembly;
            // The path is resolved from this assembly's location, not from the current working
            // directory.
            var persistence = Path.Combine(Path.GetDirectoryName(selfAssembly.Location), @".\modules", "Alrinor.Sprout.Dom.Persistence.KeyValue.dll");
            DefaultCatalog.Catalogs.Add(new AssemblyCatalog(selfAssembly));
            DefaultCatalog.Catalogs.Add(new AssemblyCatalog(persistence));
        }

    }
}
