namespace Alrinor.Sprout.Data.Antex
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;

    /// <summary>
    /// An ANTEX file as AntexFile.Open (import) and AntexFile.New (export) hand it to the data import and export.
    /// </summary>
    internal interface IAntexFile : IDisposable
    {
        ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas, string agency);

        ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas);

        ExportResult ExportGNSSAntenna(DataContext context, IEnumerable<IGNSSAntenna> gnssAntennas);
    }
}
