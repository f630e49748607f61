using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Service.Contracts.GnssInternetDownload
{
    /// <summary>
    /// The GNSS reference stations known to the GNSS data download.
    /// </summary>
    public interface IGNSSReferenceStationRepository
    {
        IEnumerable<IGNSSReferenceStation> GetNearestStations(IPosition position, double radius, IEnumerable<string> dataProviders = null);

        IEnumerable<IGNSSReferenceStation> GetStations(IEnumerable<string> dataProviders = null);
    }
}
