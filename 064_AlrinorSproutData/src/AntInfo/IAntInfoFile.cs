namespace Alrinor.Sprout.Data.AntInfo
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;

    /// <summary>
    /// An opened ANTINFO file, as AntInfoFile.Open hands it to the data import.
    /// </summary>
    internal interface IAntInfoFile : IDisposable
    {
        ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas, string agency);

        ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas);
    }
}
