using Caliburn.Micro;
// (namespace in no part) using Alrinor.Sprout.Data.Loggers;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
// (namespace in no part) using Alrinor.Sprout.Model.Workspace;
// (namespace in no part) using Alrinor.Sprout.Service.Clients.EGNOS;
// (namespace in no part) using Alrinor.Sprout.Service.Clients.IGS;
using Alrinor.Sprout.Service.Clients.SmartNet;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
// (namespace in no part) using Alrinor.Sprout.Operations.Tools.GNSSManager.Download;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Gnss.DataProviders;
using Alrinor.Sprout.Windows.Components.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.ViewModels.RegisteredViews;
using Alrinor.Sprout.Windows.Controls;
// (namespace in no part) using Alrinor.Sprout.Windows.Extensions;
using Alrinor.Sprout.Dom.Extensions;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Download GNSS Data
    /// </summary>
    internal partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>
        , IHandle<ModelChangedEventArgs>, IHandle<GNSSVRSDownloadPositionEventArgs>
    {
        /// <summary>
        /// Creates a virtual RINEX file at the given GNSS data provider for the selected position and time span.
        /// </summary>
        private async Task<DownloadItemBaseViewModel> DownloadVirtualRinexData(string gnssDataProvider)
        {
            // Null means no request was sent; otherwise an entry is returned whether the service
            // succeeded or failed.
            DownloadItemBaseViewModel result = null;
            if (!CanDownloadVirtualRinexData(gnssDataProvider))
            {
                return result;
            }
            // Without a client context for this provider there is nothing to call, and null is
            // returned just as when the request is not allowed.
            if (!SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(gnssDataProvider,
                out SmartNetConnectionManager.SmartNetClientContext smartNetClientContext))
            {
                return result;
            }

            int msecRate = samplingRatesViewModel.GetSamplingRateMsecValue(ActiveVirtualRinexSamplingRate);
            // The default choice has no interval of its own for this service, so it is mapped to
            // 1000 ms.
            if (samplingRatesViewModel.IsDefaultSamplingRate(ActiveVirtualRinexSamplingRate))
            {
                msecRate = 1000; //Default setting for SmartNet: 1 Hz
            }

            // The request carries the WGS84 site position with latitude and longitude in degrees
            // and the ellipsoidal height, plus the sampling interval in milliseconds, so 1000
            // means one epoch per second.
            var downloadTask = smartNetClientContext.SmartNetClient.CreateVirtualReferenceStation(
                new GPSTime(StartTime),
                new GPSTime(EndTime),
                GNSSVRSDownloadPositionSiteViewModel.WGS84Latitude.ToLatitudeInUnit(AngularUnit.DegreeAsAngle),
                GNSSVRSDownloadPositionSiteViewModel.WGS84Longitude.ToLongitudeInUnit(AngularUnit.DegreeAsAngle),
                GNSSVRSDownloadPositionSiteViewModel.WGS84EllipsoidalHeight,
                VirtualReferenceStationName,
                msecRate,
                cancellationTokenSource.Token);

            // Cancelling the shared token source ends this wait along with any other download
            // using it.
            var serviceResult = await downloadTask;

            if (!serviceResult.HasErrors)
            {
                var virtualRINEX = new DownloadItemSmartNetViewModel(
                    DownloadPath,
                    serviceResult.Result.FileName,
                    smartNetClientContext.GNSSDataProvider)
                {
                    Kind = Properties.Resources.DownloadKind,
                    FileDetails = new List<Service.Clients.SmartNet.ISmartNetFileInfo> { serviceResult.Result },
                    DownloadProgressMaximum = 80,
                    DataProviderDisplayName = GNSSManagerContext.GetGNSSDataProviderDisplayName(smartNetClientContext.GNSSDataProvider)
                };
                result = virtualRINEX;
                return result;
            }

            // A failed call still yields a download entry, so the error reaches the user in the
            // download list instead of being dropped; the generic text covers a result that has no
            // message.
            string message = serviceResult.ErrorMessage ?? Resources.Download_Error;
            var downloadItem = new DownloadItemSmartNetViewModel(
                    DownloadPath,
                    serviceResult.Result?.FileName ?? string.Empty,
                    smartNetClientContext.GNSSDataProvider)
            {
                Kind = Properties.Resources.DownloadKind,
                FileDetails = new List<Service.Clients.SmartNet.ISmartNetFileInfo>(),
                DownloadProgressMaximum = 80,
                DataProviderDisplayName = GNSSManagerContext.GetGNSSDataProviderDisplayName(smartNetClientContext.GNSSDataProvider)
            };
            ((DownloadItemBaseViewModel)downloadItem).SetStatus(message, message);
            result = downloadItem;
            return result;
        }
    }
}
