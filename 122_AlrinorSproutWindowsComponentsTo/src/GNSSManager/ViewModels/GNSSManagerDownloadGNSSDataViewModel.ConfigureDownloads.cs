using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using static Alrinor.Sprout.Windows.Components.SmartNetConnectionManager;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// View-Model for the Download of GNSS data in the GNSS Manager.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.ViewModels.ActivityItemViewModel" />
    /// <seealso cref="Caliburn.Micro.IHandle{Alrinor.Sprout.Interactivity.GlobalCatalogChangedEventArgs}" />
    /// <seealso cref="Caliburn.Micro.IHandle" />
    /// <seealso cref="Caliburn.Micro.IHandle{Alrinor.Sprout.Interactivity.ModelChangedEventArgs}" />
    /// <seealso cref="Caliburn.Micro.IHandle{GNSSVRSDownloadPositionEventArgs}" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    internal partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle
        , IHandle<ModelChangedEventArgs>, IHandle<GNSSVRSDownloadPositionEventArgs>
    {
        /// <summary>
        /// Builds one download item per file or file group for the span starting at gpsStartTime
        /// and lasting duration, adds each to the tree under NodeViewModel and returns the same
        /// items in the order they were added. Stations whose source is not SmartNet, Internet or
        /// Url are ignored.
        /// </summary>
        private async Task<List<DownloadItemBaseViewModel>> ConfigureDownloads(DownloadOptions downloadOptions, List<GNSSReferenceStation> stations, GPSTime gpsStartTime, TimeSpan duration)
        {
            _ = SettingGovernor.Get<ServiceSettings>()?.Current;

            var downloadItemsNew = new List<DownloadItemBaseViewModel>();

            // Stations are split by download source up front so each source is handled by its own
            // block below; a station lands in at most one list.
#if OTHER_DOMAIN_VERSION
            var smartNetStations = stations.Where(station => station.DownloadSource == GNSSDownloadSource.SmartNet).ToList();
#endif
#if OTHER_DOMAIN_VERSION
            var otherStations = stations.Where(station => station.DownloadSource == GNSSDownloadSource.Internet).ToList();
#endif
#if OTHER_DOMAIN_VERSION
            var urlStations = stations.Where(station => station.DownloadSource == GNSSDownloadSource.Url).ToList();
#endif

#if OTHER_DOMAIN_VERSION
            using (var busyTicket = BusyService.GetTicket(Resources.ConfiguringDownloads))
            {
                // Clients are cached per data provider so stations sharing a provider look up the
                // connection manager only once.
                var smartNetClients = new Dictionary<string, SmartNetClient>();
                // Reused across lookups and passed by ref; only its Client is read, and only after
                // a successful lookup.
                SmartNetClientContext clientContext = default(SmartNetClientContext);

                foreach (var smartNetStation in smartNetStations)
                {
                    var stationId = smartNetStation.DataProvider;

                    SmartNetClient smartNetClient;
                    if (!smartNetClients.TryGetValue(stationId, out smartNetClient))
                    {
                        // A provider with no registered connection or no usable context is skipped
                        // without a tree entry or error item, and is looked up again for its next
                        // station because nothing is cached on failure.
                        if (!SmartNetConnectionManager.Instance.Contains(stationId))
                        {
                            continue;
                        }

                        if (!SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(stationId, ref clientContext))
                        {
                            continue;
                        }

                        smartNetClient = clientContext.Client;
                        smartNetClients.Add(stationId, smartNetClient);
                    }

                    // A context can hand back a null client; that null is cached, so every later
                    // station of the same provider is skipped here too.
                    if (smartNetClient == null)
                    {
                        continue;
                    }

                    // NaN is passed as the third argument while week and time of week come from
                    // gpsStartTime, giving a UTC DateTime that also names the item.
                    var smartNetRecordDate = GPSTime.ToDateTime(gpsStartTime.GPSWeek, gpsStartTime.TimeOfWeek, double.NaN, DateTimeKind.Utc);

                    // Sequential awaits: each station's file list request finishes before the next
                    // one starts, and all share the screen's cancellation token.
                    var smartNetItems = await smartNetClient.GetRinexFilesForSiteIdsAsync(new[] { smartNetStation.SiteId }, smartNetRecordDate, smartNetRecordDate + duration, this.cancellationTokenSource.Token);

                    DownloadItemSmartNetViewModel gnssManagerViewModelDownload;
                    // On failure an item is still created with an empty file list and the error
                    // set, so the failed station stays visible in the tree instead of vanishing.
                    if (!smartNetItems.HasErrors)
                    {
                        gnssManagerViewModelDownload = new DownloadItemSmartNetViewModel(this.DownloadPath, GetSmartNetItemName(smartNetStation, smartNetRecordDate), smartNetStation.DataProvider);
                        gnssManagerViewModelDownload.GroupName = Resources.DownloadGroupName;
                        gnssManagerViewModelDownload.FileDetails = smartNetItems.Result;
                        gnssManagerViewModelDownload.SetProgressbarRelativeSize(80);
                        gnssManagerViewModelDownload.DataProviderDisplayName = this.GNSSManagerContext.GetDataProviderDisplayname(smartNetStation.DataProvider);
                    }
                    else
                    {
                        gnssManagerViewModelDownload = new DownloadItemSmartNetViewModel(this.DownloadPath, GetSmartNetItemName(smartNetStation, smartNetRecordDate), smartNetStation.DataProvider)
                        {
                            FileDetails = new List<ISmartNetFileInfo>()
                        };

                        gnssManagerViewModelDownload.GroupName = Resources.DownloadGroupName;
                        gnssManagerViewModelDownload.SetProgressbarRelativeSize(80);
                        gnssManagerViewModelDownload.DataProviderDisplayName =
                            this.GNSSManagerContext.GetDataProviderDisplayname(smartNetStation.DataProvider);

                        // The error message may be null; an empty string is used so SetError
                        // always gets text for both its arguments.
                        var errorMessage = smartNetItems.ErrorMessage ?? string.Empty;
                        gnssManagerViewModelDownload.SetError(errorMessage, errorMessage);
                    }

                    // Set for every item added so the screen switches to downloading as soon as
                    // anything is queued, even if later blocks add nothing.
                    this.IsDownloading = true;

                    downloadItemsNew.Add(gnssManagerViewModelDownload);

                    ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(gnssManagerViewModelDownload));
                }

                foreach (var urlStation in urlStations)
                {
                    // GetUrls may yield strings that are not absolute URIs; those are dropped
                    // silently and the rest of the station's URLs still get items.
                    using (var urlEnumerator = this.GetUrls(urlStation.Url, gpsStartTime, duration).GetEnumerator())
                    {
                        while (urlEnumerator.MoveNext())
                        {
                            Uri uri;
                            if (!Uri.TryCreate(urlEnumerator.Current, UriKind.Absolute, out uri))
                            {
                                continue;
                            }

                            // The file name is the last segment of the URI path, so two URLs with
                            // the same final segment produce items with the same name in the same
                            // download folder.
                            var downloadItem = new DownloadItemWebClientViewModel(this.DownloadPath, Path.GetFileName(uri.LocalPath), uri, urlStation.NetworkCredentialInfo.ToNetworkCredential());
                            downloadItem.GroupName = Resources.DownloadGroupName;
                            downloadItem.SetProgressbarRelativeSize(80);

                            this.IsDownloading = true;
                            downloadItemsNew.Add(downloadItem);
                            ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(downloadItem));
                        }
                    }
                }

                IEnumerable<Uri> labelsProverbItems = null;

                if (downloadOptions.HasFlag(DownloadOptions.ObservationFiles))
                {
                    // URI building runs off the UI thread; the results are then turned into items
                    // and added to the tree back on the awaiting context.
                    labelsProverbItems = await Task.Run(() => this.GetObservationFileUris(otherStations, gpsStartTime, duration));
                }

                if (labelsProverbItems != null)
                {
                    // Lazy projection: items are created while the loop runs, one per URI, and
                    // each is added to the tree immediately.
                    var gnssInternetDownloadItemViewModels = labelsProverbItems.Select(uri => new DownloadItemWebClientViewModel(this.DownloadPath, FileStorage.GetFilenameByURL(uri), uri));

                    foreach (var gnssInternetDownloadItemViewModel in gnssInternetDownloadItemViewModels)
                    {
                        this.IsDownloading = true;
                        downloadItemsNew.Add(gnssInternetDownloadItemViewModel);
                        ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(gnssInternetDownloadItemViewModel));
                    }
                }

                IDictionary<GPSTime, List<GNSSDownloadItem>> gnssInternetItems = null;
                if (downloadOptions.HasFlag(DownloadOptions.OrbitFiles))
                {
                    // Results are grouped by GPS time; each group becomes one sequence item so its
                    // files download together under a single progress bar.
                    gnssInternetItems = await Task.Run(() => this.GetInternetDownloadItems(otherStations, gpsStartTime, duration));
                }

                if (gnssInternetItems != null)
                {
                    foreach (var gnssDownloadItems in gnssInternetItems)
                    {
                        // Unlike the other items, sequence items get no GroupName.
                        var internetSequenceDownloadItem = new DownloadItemWebClientSequenceViewModel(this.DownloadPath, gnssDownloadItems.Value);
                        internetSequenceDownloadItem.SetProgressbarRelativeSize(80);
                        this.IsDownloading = true;
                        ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(internetSequenceDownloadItem));
                        downloadItemsNew.Add(internetSequenceDownloadItem);
                    }
                }

                IEnumerable<Uri> labels3GDownloadItems = null;

                if (downloadOptions.HasFlag(DownloadOptions.NavigationFiles))
                {
                    labels3GDownloadItems = await Task.Run(() => this.GetNavigationFileUris(otherStations, gpsStartTime, duration));
                }

                if (labels3GDownloadItems != null)
                {
                    var gnssInternetDownloadItemViewModels = labels3GDownloadItems.Select(uri => new DownloadItemWebClientViewModel(this.DownloadPath, FileStorage.GetFilenameByURL(uri), uri));

                    foreach (var gnssInternetDownloadItemViewModel in gnssInternetDownloadItemViewModels)
                    {
                        this.IsDownloading = true;
                        ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(gnssInternetDownloadItemViewModel));
                        downloadItemsNew.Add(gnssInternetDownloadItemViewModel);
                    }
                }
            }
#endif

            // A second busy ticket covers the virtual reference station items, after the first
            // ticket has been released.
#if OTHER_DOMAIN_VERSION
            using (var busyTicket = BusyService.GetTicket(Resources.ConfiguringDownloads))
            {
                // Two virtual items are requested one after the other; either may come back null,
                // in which case it is simply left out without affecting the other.
                if (downloadOptions.HasFlag(DownloadOptions.VirtualRinexFiles))
                {
                    var virtualRinexDownloadItem = await GetVirtualRinexDownloadItemAsync("gnssman_labels_virtual");
                    if (virtualRinexDownloadItem != null)
                    {
                        this.IsDownloading = true;

                        downloadItemsNew.Add(virtualRinexDownloadItem);

                        ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(virtualRinexDownloadItem));
                    }

                    var virutalSpeedRinexDownloadItem = await GetVirtualRinexDownloadItemAsync("gnssman_labels_virtual_speed");
                    if (virutalSpeedRinexDownloadItem != null)
                    {
                        this.IsDownloading = true;

                        downloadItemsNew.Add(virutalSpeedRinexDownloadItem);

                        ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<DownloadItemBaseViewModel>(virutalSpeedRinexDownloadItem));
                    }
                }
            }
#endif

            // The list may be empty when no station or option produced an item; IsDownloading is
            // then left unchanged.
            return downloadItemsNew;
        }
    }
}
