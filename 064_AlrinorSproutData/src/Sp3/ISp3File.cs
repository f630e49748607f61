namespace Alrinor.Sprout.Data.Sp3
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;

    /// <summary>
    /// An opened SP3 file, as Sp3File.Open hands it to the data import.
    /// </summary>
    internal interface ISp3File : IDisposable
    {
        ImportResult Import(DataContext context);

        ImportResult ImportGNSSPreciseEphemeris(DataContext context, IList<IGNSSPreciseEphemeris> gnssPreciseEphemerides);
    }
}
