namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;

    /// <summary>
    /// An opened global/regional ionosphere model file, as GlobalRegionalIonoFile.Open hands it to the data import.
    /// </summary>
    internal interface IGlobalRegionalIonoFile : IDisposable
    {
        ImportResult Import(DataContext context);

        ImportResult ImportGNSSGlobalRegionalIonoModel(DataContext context, IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels);
    }
}
