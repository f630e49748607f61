using Alrinor.Sprout.Interactivity;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Parser;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.ViewModels.Features;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
	partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel,
		IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>, IHandle<GNSSVRSDownloadPositionEventArgs>
	{
		protected override void OnActivate()
		{
			base.OnActivate();
			this.CanDownloadSmartNetVirtualRinex = CanDownloadVirtualRinexData(Constants.GNSSSMARTNET_ID);
			this.CanDownloadSmartNetOnPremiseVirtualRinex = CanDownloadVirtualRinexData(Constants.GNSSSMARTNET_ON_PREMISE_ID);
			this.CanDownloadVirtualRinex = this.CanDownloadSmartNetVirtualRinex || this.CanDownloadSmartNetOnPremiseVirtualRinex;
			// Virtual RINEX download is preselected whenever either provider allows it.
			this.DownloadVirtualRinex = this.CanDownloadVirtualRinex;
#if OTHER_DOMAIN_VERSION
			this.DownloadNavigationFile = CanDownloadNavigationFile(this.gnssManagerContext.Device, Constants.GNSSLEICAGEOOFFICE_ID);
#endif
			// MinValue means the time has not been set yet. Only then is the default applied, the
			// last 24 hours, so a range the user chose survives reactivation.
			if (StartTime == DateTime.MinValue)
			{
				this.StartTime = DateTime.Now.AddDays(-1);
			}
			if (EndTime == DateTime.MinValue)
			{
				this.EndTime = DateTime.Now;
			}
#if OTHER_DOMAIN_VERSION
			((IDockPaneManager)GnssManagerPanelViewModelBootstrap.GetDockPaneManager(this)).PaneStateChanged += this.OnPaneStateChanged;
#endif
			this.virtualReferenceStationNameBase = Resources.GNSSTOOLS_VIRTUAL_REFERENCE_STATION;
			// The name is regenerated on each activation so it stays unique against setups added
			// in the meantime.
			this.virtualReferenceStationName = GetNewVirtualReferenceStationName(virtualReferenceStationNameBase);
			this.NotifyOfPropertyChange("RefreshVirtualReferenceStationName");

			// The site view model is created once. Later activations keep the position the user
			// edited.
			if (this.gnssVRSDownloadPositionSiteViewModel != null) { return; }
			this.InitDownloadPositionSiteViewModel(this.gnssManagerContext.GNSSVRSDownloadPosition);
		}

		protected override void OnDeactivate(bool close)
		{
#if OTHER_DOMAIN_VERSION
			((IDockPaneManager)GnssManagerPanelViewModelBootstrap.GetDockPaneManager(this)).PaneStateChanged -= this.OnPaneStateChanged;
#endif
			// Pending downloads are cancelled before the base deactivation runs.
			this.CancelPendingDownloads();
			base.OnDeactivate(close);
		}

		private static bool CanDownloadVirtualRinexData(object gnssDataProvider)
		{
			// Only a provider with a known client context whose login result is true counts as
			// logged in. A missing or null result counts as false.
			if (!string.IsNullOrEmpty((string)gnssDataProvider))
			{
			    SmartNetConnectionManager.SmartNetClientContext smartNetClientContext;
			    if (SmartNetConnectionManager.Instance.TryGetSmartNetClientContext((string)gnssDataProvider, out smartNetClientContext))
					{
						var isLoggedIn = smartNetClientContext.LoginResult;
						return (isLoggedIn.HasValue && isLoggedIn.Value);
					}
				return false;
			}

			return false;
		}

		private static string GetSmartNetItemName(object smartNetStation, DateTime start)
		{
			// The name is the station id, then the day of year, "#", the year minus 2000, and "#".
			// For example, station "ABC" on day 45 of 2023 gives "ABC45#23#".
			return string.Concat(((GNSSReferenceStation)smartNetStation).StationId, start.DayOfYear, "#", start.Year - 2000, "#");
		}

		private static string GetWindowsDefaultDownloadPath()
		{
			// A saved location is used only if the folder still exists. Otherwise the system
			// Downloads folder is used.
#if OTHER_DOMAIN_VERSION
			string downloadFolder = Settings.Default["CorsFilesSaveLocation"] as string;
#endif
#if OTHER_DOMAIN_VERSION
			if (!string.IsNullOrEmpty(downloadFolder) && Directory.Exists(downloadFolder))
			{
				return downloadFolder;
			}
#endif

			string downloadPath;
			try
			{
				downloadPath = SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Downloads);
			}
			catch (Exception ex)
			{
				Logger.Error($"The system folder for downloads could not be loaded. Message: {ex.Message}");
				// Rethrown after logging, since there is no further fallback folder.
				throw;
			}

			return downloadPath;
		}


		private static bool IsSmartNetGnssDataProvider(object gnssDataProvider)
		{
			// Casts to string, so the argument must be a string or null. A null argument fails on
			// the second comparison.
			return string.Equals((string)gnssDataProvider, Constants.GNSSSMARTNET_ID) || gnssDataProvider.Equals(Constants.GNSSSMARTNET_ON_PREMISE_ID);
		}

		private void CancelPendingDownloads()
		{
			// A missing or already cancelled source returns early, so repeated deactivation does
			// not reset the tree or clear active downloads a second time.
			if (cancellationTokenSource == null || cancellationTokenSource.IsCancellationRequested)
			{
				return;
			}

			var cts = cancellationTokenSource;
			if (cts != null)
			{
				cts.Cancel();
			}

			// Reset the tree nodes and the downloading flag only after cancelling, so the UI does
			// not show items as idle while their tasks are still running.
#if OTHER_DOMAIN_VERSION
			WalkTree(this.NodeViewModel.Children, ResetTreeNode);
#endif
			IsDownloading = false;
			activeDownloads.Clear();
		}

		private bool CanOpenLink(object arg)
		{
            // SmartNet items have no link to open.
            return !(arg is DownloadItemSmartNetViewModel);
		}

		private async Task<List<DownloadItemBaseViewModel>> GetDownloadItemsAsync(List<GNSSReferenceStation> stations, GPSTime gpsStartTime,
													TimeSpan duration, DownloadOptions downloadOptions)
		{
			var allItems = new List<DownloadItemBaseViewModel>();
			foreach (var station in stations)
			{
#if OTHER_DOMAIN_VERSION
				if (downloadOptions.DownloadRinexObservationFiles)
				{
					var url = station?.DownloadUrl;
					var urls = GetUrls(url, gpsStartTime, duration);
					foreach (var downloadUrl in urls)
					{
						var baseDownloadItem = new DownloadItemBaseViewModel(downloadUrl, null, gpsStartTime, station.StationId);
						allItems.Add(baseDownloadItem);
					}
				}
#endif

				if (DownloadNavigationFile)
				{
#if OTHER_DOMAIN_VERSION
					var downloadUrl = station.DownloadUrlNTripNavigationFile;
#endif
#if OTHER_DOMAIN_VERSION
					var urls = GetUrls(downloadUrl, gpsStartTime, duration);
#endif
#if OTHER_DOMAIN_VERSION
					foreach (var url in urls)
					{
#if OTHER_DOMAIN_VERSION
						var navigationDownloadItem = new DownloadItemBaseViewModel(url, null, gpsStartTime, station.StationId);
#endif
#if OTHER_DOMAIN_VERSION
						allItems.Add(navigationDownloadItem);
#endif
					}
#endif
				}
			}

#if OTHER_DOMAIN_VERSION
			if (IsSmartNetGnssDataProvider(downloadOptions.GnssDataProviderId))
			{
				var username = string.Empty;
				var password = string.Empty;
				var allStations = new List<GNSSReferenceStation>();
				// Credentials and nearby stations are loaded only when some file type is
				// requested. Otherwise the list stays empty and both batch downloads below are
				// skipped.
				if (downloadOptions.DownloadRinexObservationFiles || downloadOptions.DownloadNavigationFile)
				{
					if (string.Equals(downloadOptions.GnssDataProviderId, Constants.GNSSSMARTNET_ID))
					{
						// The first station's position is the search location for nearby stations,
						// so the list must not be empty in this branch.
						var location = stations[0].Position;
						allStations = await GnssSmartNetHelper.GetSmartNetStationsAsync(location);
						username = TypedData.StringData(this.DocumentContext.Perspective, Constants.GNSSSMARTNET_USERNAME);
						password = TypedData.StringData(this.DocumentContext.Perspective, Constants.GNSSSMARTNET_PASSWORD);
					}
					else if (string.Equals(downloadOptions.GnssDataProviderId, Constants.GNSSSMARTNET_ON_PREMISE_ID))
					{
						var location = stations[0].Position;
						allStations = await GnssSmartNetHelper.GetSmartNetOnPremiseStationsAsync(location);
						username = TypedData.StringData(this.DocumentContext.Perspective, Constants.GNSSONPREMISES_USERNAME);
						password = TypedData.StringData(this.DocumentContext.Perspective, Constants.GNSSONPREMISES_PASSWORD);
					}
				}

				// The batch requests take an end time, which is the start plus the duration.
				var gpsEndTime = new GPSTime(gpsStartTime.Time.Add(duration));
				// Both batch requests share one downloader and the screen's cancellation token, so
				// closing the screen stops them too.
				var smartNetBatchDowload = new GNSSBatchDownload(downloadOptions.GnssDataProviderId, username, password, downloadOptions.SmartNetBatchSize, false);
				if(downloadOptions.DownloadRinexObservationFiles && allStations.Count > 0)
				{
					var downloadRinexObservationFiles = smartNetBatchDowload.DownloadRinexObservationFilesAsync(
						downloadOptions.DownloadPath,
						gpsStartTime, gpsEndTime, allStations,
						cancellationTokenSource.Token);
					foreach (var downloadItem in await downloadRinexObservationFiles)
					{
						allItems.Add(downloadItem);
					}
				}

				if (downloadOptions.DownloadNavigationFile && allStations.Count > 0)
				{
					var downloadNavigationFile = smartNetBatchDowload.DownloadNavigationFilesAsync(
						downloadOptions.DownloadPath,
						gpsStartTime, gpsEndTime, allStations,
						cancellationTokenSource.Token);
					foreach (var downloadItem in (await downloadNavigationFile))
					{
						allItems.Add(downloadItem);
					}
				}
			}
#endif

			return allItems;
		}

		private string GetDownloadPathInProject()
		{
#if OTHER_DOMAIN_VERSION
			var projectFolder = this.DocumentContext.Storage.StoragePath as string;
#endif

#if OTHER_DOMAIN_VERSION
			if (string.IsNullOrEmpty(projectFolder))
			{
				return GetWindowsDefaultDownloadPath();
			}
#endif

			// The first subfolder of the project whose name ends in "-data" receives the files.
			// Without one, the default download path is used.
#if OTHER_DOMAIN_VERSION
			var directoryInfo = new DirectoryInfo(projectFolder).EnumerateDirectories().FirstOrDefault(di => di.Name.EndsWith("-data"));
#endif
#if OTHER_DOMAIN_VERSION
			if (directoryInfo == null)
			{
				return (string)GetWindowsDefaultDownloadPath();
			}
#endif

#if OTHER_DOMAIN_VERSION
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
#endif

#if OTHER_DOMAIN_VERSION
			return directoryInfo.FullName;
#endif
#if !OTHER_DOMAIN_VERSION
			return default;
#endif
		}

		private string GetNewVirtualReferenceStationName(string baseVrsStationName)
		{
#if OTHER_DOMAIN_VERSION
			if (gnssManagerContext.Project is ProjectPerspective)
			{
				var instrumentSetupIds = gnssManagerContext.DataCache.GNSSInstrumentSetups.Where(x => x.SetupKind == GNSSInstrumentSetupKind.VirtualReferenceStation)
									     .Select(u => u.Description)
									     .ToHashSet<string>();
				// Picks the base name, or the next numbered variant, not yet used by any virtual
				// reference station setup description.
				return NumberedNameBuilder.GetThisOrNextName(baseVrsStationName, instrumentSetupIds);
			}
#endif

			return baseVrsStationName;
		}

		private IEnumerable<string> GetUrls(string downloadUrl, GPSTime startTime, TimeSpan duration)
		{
			var urls = new List<string>();
			// A missing or blank address is passed through as a single entry, so the caller still
			// creates one item for that station.
			if (string.IsNullOrWhiteSpace(downloadUrl))
			{
				urls.Add(downloadUrl);
			}
			else
			{
				var dateTime = startTime.ToDateTime(System.DateTimeKind.Utc);
				var end = dateTime.Add(duration);
				// Start one second past the aligned boundary so the time parsed into each address
				// falls inside its 15-minute slice rather than on its edge.
#if OTHER_DOMAIN_VERSION
				dateTime = dateTime.AlignToQuarter().AddSeconds(1);
#endif
				var urlStartTime = new GPSTime(dateTime);
				var gnssReferenceStationUrlParser = new GNSSReferenceStationUrlParser();
				// Walks the window in 15-minute steps. A 1-hour duration gives four slices, and
				// each slice is parsed into an address.
				while (dateTime < end)
				{
					var url = gnssReferenceStationUrlParser.Parse(downloadUrl, urlStartTime);
					// Slices that parse to the same address are kept once, so a template that only
					// resolves to hour or day yields one address per file and not one per slice.
					if (!urls.Contains(url))
					{
						urls.Add(url);
					}
					dateTime = dateTime.AddMinutes(15);
					urlStartTime = new GPSTime(dateTime);
				}
			}

			return urls;
		}

		private async Task<DownloadItemBaseViewModel> GetVirtualRinexDownloadItemAsync(string gnssDataProvider)
		{
			if (string.IsNullOrEmpty(gnssDataProvider))
			{
				return null;
			}

			// Built with an empty name and an open start, then initialised asynchronously before
			// it is handed back.
#if OTHER_DOMAIN_VERSION
			var gnssSmartNetVirtualRinexBatchViewModel = new GnssSmartNetVirtualRinexBatchViewModel("", System.DateTime.MinValue, DateTime.Now, gnssDataProvider);
#endif
#if OTHER_DOMAIN_VERSION
			await gnssSmartNetVirtualRinexBatchViewModel.InitializeAsync();
#endif
#if OTHER_DOMAIN_VERSION
			return gnssSmartNetVirtualRinexBatchViewModel;
#endif
#if !OTHER_DOMAIN_VERSION
			return default;
#endif
		}

		private void InitDownloadPositionSiteViewModel(IPosition position)
		{
#if OTHER_DOMAIN_VERSION
			gnssVRSDownloadPositionSiteViewModel = new SiteViewModel(this, this.DocumentContext.Perspective);
#endif
			if (gnssVRSDownloadPositionSiteViewModel != null)
			{
				gnssVRSDownloadPositionSiteViewModel.PropertyChanged += OnGnssvrsDownloadPositionSiteViewModelPropertyChanged;
			}

#if OTHER_DOMAIN_VERSION
			gnssVRSDownloadPositionSiteViewModel.PositionViewModel =
				gnssVRSDownloadPositionSiteViewModel.PositionViewModels.FirstOrDefault(m => m is PositionViewModel) as PositionViewModel;
#endif

			var model = new Site();
#if OTHER_DOMAIN_VERSION
			model.ProjectId = this.DocumentContext.Perspective.ProjectId;
#endif
			// The entered position is stored as Cartesian X, Y, Z.
#if OTHER_DOMAIN_VERSION
			model.Position = new Position(AlrinorReferenceSystem.Cartesian, position.X, position.Y, position.Z, DimensionKind.Cube);
#endif
			model.Purpose = Resources.GNSSTOOLS_GNSS_PANEL;
			model.DataSource = DataSource.UserEntered;
#if OTHER_DOMAIN_VERSION
			model.State = State.Emphasised;
#endif
#if OTHER_DOMAIN_VERSION
			model.DisplayName = AlrinorReferenceSystem.Cartesian.DisplayName;
#endif
#if OTHER_DOMAIN_VERSION
			gnssVRSDownloadPositionSiteViewModel.Model = model;
#endif
		}

		private void OnGnssvrsDownloadPositionSiteViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only coordinate edits are forwarded as a new download position. Other property
			// changes are ignored.
			if (!string.Equals(e.PropertyName, "X") && !string.Equals(e.PropertyName, "Y") && !string.Equals(e.PropertyName, "Z"))
			{
				return;
			}
#if OTHER_DOMAIN_VERSION
			var position = new Position(gnssVRSDownloadPositionSiteViewModel.ModelPosition);
#endif
#if OTHER_DOMAIN_VERSION
			if (position != null)
			{
				// A copy is published so that receivers do not share the instance built here.
				this.GNSSManagerContext.EventAggregator.Publish(new GNSSVRSDownloadPositionEventArgs(new Position(position)));
			}
#endif
		}

		private void OnPaneStateChanged(object sender, EventArgs e)
		{
			var paneStateChangedEventArgs = e as PaneStateChangedEventArgs;
#if OTHER_DOMAIN_VERSION
			if (paneStateChangedEventArgs == null ||
				!string.Equals(paneStateChangedEventArgs.PaneKey, Constants.DOWNLOADGNSS_PANE_ID) ||
				paneStateChangedEventArgs.IsActive)
			{
				return;
			}
#endif
		}

		private void OpenLink(object obj)
		{
			var baseDownloadItem = obj as DownloadItemBaseViewModel;
#if OTHER_DOMAIN_VERSION
			if (baseDownloadItem != null && baseDownloadItem.DownloadTaskResult != null)
			{
				// DownloadTaskResult must be an absolute URI. A relative value makes the Uri
				// constructor throw.
				Process.Start(new ProcessStartInfo(new Uri(baseDownloadItem.DownloadTaskResult, UriKind.Absolute).AbsoluteUri));
			}
#endif
		}

		private void RefreshVirtualReferenceStationName()
		{
#if OTHER_DOMAIN_VERSION
			if (gnssManagerContext.Project is ProjectPerspective)
			{
			    this.virtualReferenceStationName = GetNewVirtualReferenceStationName(virtualReferenceStationNameBase);
			    this.NotifyOfPropertyChange("RefreshVirtualReferenceStationName");
			}
#endif
		}
	}
}
