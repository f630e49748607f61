using System.Collections.Generic;
using System.ServiceModel;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload.Models;

namespace Alrinor.Sprout.Service.Contracts.GnssInternetDownload
{
    /// <summary>
    /// The reference station web service of the GNSS data download.
    /// </summary>
    [ServiceContract]
    public interface IGNSSReferenceStationRepositoryService
    {
        [OperationContract]
        List<ReferenceStation> GetNearestStations(double longitude, double latitude, double radius, string[] dataProviders);

        [OperationContract]
        List<ReferenceStation> GetStations(string[] dataProviders);
    }
}
