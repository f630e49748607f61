namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;

    /// <summary>
    /// Stands in for the ionosphere model reader glue (GlobalRegionalIonoImport.cs, decompiled C++/CLI over the
    /// native PPI library, which is not in the repo): reading the models is refused plainly.
    /// </summary>
    internal sealed class GlobalRegionalIonoImport : IDisposable
    {
        public GlobalRegionalIonoImport(DataContext context, GlobalRegionalIonoFileBase file)
        {
        }

        public ImportResult Import()
        {
            throw new NotSupportedException("Reading ionosphere models needs the native PPI library, which is not part of this build.");
        }

        public ImportResult ImportGNSSGlobalRegionalIonoModel(IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels)
        {
            return this.Import();
        }

        public void Dispose()
        {
        }
    }
}
