namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
  using Caliburn.Micro;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Extensions;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Remoting;
  using Alrinor.Sprout.Service.Clients.SmartNet;
  using Alrinor.Sprout.Service.Contracts;
  using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  // (namespace in no part) using Alrinor.Sprout.Windows.Components.Geospatial.Views;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Threading.Tasks;
  using System.Windows;

  /// <summary>
  /// View Model for downloading GNSS data
  /// </summary>
  internal partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel, 
        IHandle<GlobalCatalogChangedEventArgs>,
        IHandle<ModelChangedEventArgs>,
        IHandle<GNSSVRSDownloadPositionEventArgs>
  {
    #region public methods

    /// <summary>
    /// Download gnss observation, navigation and ephemeris data
    /// </summary>
    /// <param name="gpsStartTime">Start time for downloaded data</param>
    /// <param name="duration">Data span</param>
    /// <param name="stations">Reference stations data</param>
    /// <param name="downloadOptions">Download options</param>
    /// <returns>List of DownloadItemBaseViewModels which handles the downloads</returns>
    public async Task<List<DownloadItemBaseViewModel>> DownloadGNSSData(GPSTime gpsStartTime, TimeSpan duration, List<GNSSReferenceStation> stations, DownloadOptions downloadOptions)
    {
      List<DownloadItemBaseViewModel> downloadItemBaseViewModels = new List<DownloadItemBaseViewModel>();
      
      // SmartNet stations are excluded here because they are fetched through their own clients
      // further down.
      var otherStations = stations.Where(s => !IsSmartNetGnssDataProvider(s.DataProvider)).ToList();
      // Internet station observations are fetched only if at least one of these stations is
      // user-entered. When that holds, the whole list is passed on, including stations that are
      // not user-entered.
      if (otherStations.Any(s => s.IsUserEntered()))
      {
        var observationFiles = await Task.Run(() => this.GNSSManagerContext.GNSSDataRepository.GetObservationsDataUrls(otherStations, gpsStartTime, duration));

        // AddRange enumerates the lazy Select at once, so one web-client item is built per URL at
        // this point.
        downloadItemBaseViewModels.AddRange(observationFiles.Select(observationFile => 
        {
          var downloadItemWebClientViewModel = new DownloadItemWebClientViewModel(this.DownloadPath, Path.GetFileName(observationFile.LocalPath), observationFile)
          {
#if OTHER_DOMAIN_VERSION
            Kind = Observation.Code,
#endif
            DownloadProgressMaximum = 80
          };
          return downloadItemWebClientViewModel;
        }));
      }

      if (downloadOptions.HasFlag(DownloadOptions.OrbitFiles))
      {
        // Each dictionary entry becomes exactly one download item, built by
        // CreateEphemerisDownloadItemAsync from its key and value.
        var ephemerisFilesDictionary = await Task.Run(() => this.GNSSManagerContext.GNSSDataRepository.GetEphemerisDataUrls(gpsStartTime, duration));
        foreach (var ephemerisFiles in ephemerisFilesDictionary)
        {
#if OTHER_DOMAIN_VERSION
          var downloadItemViewModel = await this.CreateEphemerisDownloadItemAsync(ephemerisFiles.Key, ephemerisFiles.Value);
#endif
#if OTHER_DOMAIN_VERSION
          downloadItemBaseViewModels.Add(downloadItemViewModel);
#endif
        }
      }

      if (downloadOptions.HasFlag(DownloadOptions.NavigationFiles))
      {
        var navigationFiles = await Task.Run(() => this.GNSSManagerContext.GNSSDataRepository.GetNavigationDataUrls(gpsStartTime, duration));
        downloadItemBaseViewModels.AddRange(navigationFiles.Select(navigationFile => 
        {
          var downloadItemWebClientViewModel = new DownloadItemWebClientViewModel(this.DownloadPath, Path.GetFileName(navigationFile.LocalPath), navigationFile)
          {
#if OTHER_DOMAIN_VERSION
            Kind = Navigation.Code,
#endif
            DownloadProgressMaximum = 80
          };
          return downloadItemWebClientViewModel;
        }));
      }

#if OTHER_DOMAIN_VERSION
      var smartNetStations = stations.Where(s => s.IsSmartNetIntegration()).ToList();
#endif
      // The cancellable busy ticket covers only the SmartNet part. The internet station URL
      // lookups above run before it is created.
#if OTHER_DOMAIN_VERSION
      using (var ticket = IocContainer.BusyTicketService.CreateActive(
        ResourceLookup.GetString("StringDownloadGNSSDataActivityDownloadingFromInternet"), BusyTicketFlags.CanCancel))
      {
        Dictionary<string, SmartNetClient> smartNetClients = null;
        if (smartNetStations.Count() > 0)
        {
          // SingleOrDefault yields null when no provider matches and throws when more than one
          // does.
          var smartNetDataProvider = Catalog.FindById<GlobalCatalogBase>(Alrinor.Sprout.Dom.WorkspaceIds.GlobalCatalog).GnssReferenceStationCatalog.DataProviders.Where(sc => IsSmartNetGnssDataProvider(sc)).SingleOrDefault();
          if (smartNetDataProvider != null)
          {
            smartNetClients = SmartNetExtensions.CreateSmartNetClients(smartNetDataProvider, this.Model, this.GNSSManagerContext.IocContainer.ConfigurationService);
            foreach (var item in smartNetStations)
            {
              // Clients are looked up by station code, so each SmartNet station needs a client
              // under its own code.
              var selectedStation = smartNetClients[item.Station.StationCode];
              // A null or invalid client skips only this station, and the remaining stations are
              // still processed.
              if ((null == selectedStation) || (false == selectedStation.IsValid))
              {
                continue;
              }
              var coordinates = item.Station.GetNormalizedCoordinates().Coordinates;
              // Normalized coordinates are in radians and are converted to degrees, so X = π/4
              // gives a longitude of 45.
              var longitude = 180 * coordinates.X / Math.PI;
              var latitude = 180 * coordinates.Y / Math.PI;
              try
              {
                var nearbyVirtualReferenceStation = this.GNSSManagerContext.GNSSDataRepository.GetNearbyVirtualReferenceStation(latitude, longitude);
                var utcTime = gpsStartTime.ToUtcTime();
                // Only the UTC calendar day is requested, so a start of 23:30 UTC asks for that
                // day's file list, not the next day's.
                var requestDateTime = new DateTime(utcTime.Date.Year, utcTime.Date.Month, utcTime.Date.Day);
                var result = await selectedStation.GetAllAvailableFilesAsync(nearbyVirtualReferenceStation, requestDateTime);
                // A failed listing is reported with the service's own insights text, and
                // processing moves on to the next station.
                if (result.Type != ResultType.Success)
                {
                  IocContainer.MessageService.ShowMessage(LogLevel.Error, (string)result.Insights, ResourceLookup.GetString("StringGNSSDataDownloadErrorCaption"), ResourceLookup.GetString("StringGNSSDataDownloadErrorIntroduction"));
                  continue;
                }
                else
                {
                  ISmartNetFileInfo smartNetFileInfo = null;
                  // The index filter uses a fixed one-hour window from the start time, independent
                  // of the requested duration.
                  var timeRange = new TimeRange(gpsStartTime, TimeSpan.Parse("01:00:00"));

                  // Parent linking depends on the order of the returned list. Any file that is
                  // neither observation nor navigation becomes the parent for the observation and
                  // navigation files that follow it.
                  downloadItemBaseViewModels.AddRange(result.Value.Where(x => selectedStation.IndexFilter.IsMatching(x, timeRange)).Select(fileInfo =>
                  {
                    // Linking runs before the option check below, so children are attached to
                    // their parent even when the parent itself is not downloaded.
                    switch (fileInfo.FileType)
                    {
                      case SmartNetFileType.Observation:
                        fileInfo.FileParentInfo = smartNetFileInfo;
                        smartNetFileInfo.ObservationFiles.Add(fileInfo);
                        break;
                      case SmartNetFileType.Navigation:
                        fileInfo.FileParentInfo = smartNetFileInfo;
                        smartNetFileInfo.NavFiles.Add(fileInfo);
                        break;
                      default:
                        smartNetFileInfo = fileInfo;
                        break;
                    }

                    // An item is built for every matching file, but only those of a requested kind
                    // are kept.
                    var downloadItemSmartNetWebClientViewModel = new DownloadItemSmartNetWebClientViewModel(selectedStation, fileInfo, this.DownloadPath, fileInfo.FileName);
                    switch (fileInfo.FileType)
                    {
                      case SmartNetFileType.Observation:
                        if ((downloadOptions.HasFlag(DownloadOptions.ObservationFiles)))
                        {
                          return downloadItemSmartNetWebClientViewModel;
                        }
                        break;
                      case SmartNetFileType.Ephemeris:
                        if ((downloadOptions.HasFlag(DownloadOptions.OrbitFiles)))
                        {
                          return downloadItemSmartNetWebClientViewModel;
                        }
                        break;
                      case SmartNetFileType.Navigation:
                        if ((downloadOptions.HasFlag(DownloadOptions.NavigationFiles)))
                        {
                          return downloadItemSmartNetWebClientViewModel;
                        }
                        break;
                    }
                    // File types that are not requested, or not listed above, map to null and are
                    // dropped by the following Where.
                    return null;
                  }).Where(x => null != x));
                }
              }
              catch (Exception exception)
              {
                // An exception for one station is shown to the user and does not stop the
                // remaining stations.
                IocContainer.MessageService.ShowException(exception);
              }
            }
          }
          else
          {
            // Without a single SmartNet provider in the global catalog, no SmartNet station is
            // downloaded and a configuration error is shown instead.
            IocContainer.MessageService.ShowMessage(LogLevel.Error, ResourceLookup.GetString("StringGNSSDataDownloadConfigurationErrorInsights"), ResourceLookup.GetString("StringGNSSDataDownloadErrorCaption"), ResourceLookup.GetString("StringGNSSDataDownloadErrorIntroduction"));
          }
        }
      }
#endif
      return downloadItemBaseViewModels;
    }

    #endregion
  }
}
