using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
// (namespace in no part) using Alrinor.Sprout.Convert;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
// (namespace in no part) using Alrinor.Sprout.UserControls;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Services;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    internal partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>, IHandle<GNSSVRSDownloadPositionEventArgs>
    {
        public async void Download(object parameters)
        {
#if OTHER_DOMAIN_VERSION
            ValidateParameters();
#endif
            if (ValidationContext.HasAnyErrors)
            {
                return;
            }
            ((NodeViewModelList)NodeViewModel.Children).Clear(true, false);
#if OTHER_DOMAIN_VERSION
            base.IsDownloading = false;
#endif
            List<GNSSReferenceStation> stations = ((ISelectionManager)base.DocumentContext.SelectionManager).SelectedEntities.OfType<GNSSReferenceStation>().ToList();
            GPSTime startTime = new GPSTime(StartTime);
            // Duration is taken from the entered times, e.g. 08:00 to 10:30 gives 2.5 hours.
            TimeSpan duration = EndTime - StartTime;
            DownloadOptions options = DownloadOptions.None;
            // Observation files are requested only when stations are selected; the other file
            // kinds follow the check boxes alone.
            if (stations.Any())
            {
                options |= DownloadOptions.ObservationFiles;
            }
            if (DownloadNavigationFile)
            {
                options |= DownloadOptions.NavigationFiles;
            }
            if (DownloadPreciseOrbitsFile)
            {
                options |= DownloadOptions.OrbitFiles;
            }
            if (DownloadVirtualRinex)
            {
                options |= DownloadOptions.VirtualRinexFiles;
            }
            try
            {
                cancellationTokenSource = new CancellationTokenSource();
                List<DownloadItemBaseViewModel> list = await GetDownloadItemsAsync(stations, startTime, duration, options);
                GNSSBatchDownload gNSSBatchDownload = new GNSSBatchDownload(list, base.DocumentContext);
                activeDownloads.Add(gNSSBatchDownload);
                await gNSSBatchDownload.StartAsync(cancellationTokenSource.Token);
                // Skipped if StartAsync throws, so a failed batch stays in activeDownloads.
                activeDownloads.Remove(gNSSBatchDownload);
                // Validation is switched off before the reference position is read and saved, so
                // the site view-model's values are taken as they stand.
                ValidationContext.DisableValidation();
                IPosition position = null;
                if (GNSSVRSDownloadPositionSiteViewModel.ActiveWGS84PositionDisplayKind == CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic)
                {
                    position = new Position(GNSSVRSDownloadPositionSiteViewModel.WGS84EllipsoidalPosition);
                }
                else if (GNSSVRSDownloadPositionSiteViewModel.ActiveWGS84PositionDisplayKind == CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian)
                {
                    position = new Position(GNSSVRSDownloadPositionSiteViewModel.WGS84CartesianPosition);
                    // A Cartesian position that cannot be converted to ellipsoidal is saved as
                    // null rather than as a half-converted position.
                    if (!PositionExtensions.ConvertWGS84CartesianToEllipsoidal(position))
                    {
                        position = null;
                    }
                }
                gnssManagerContext.SaveDefaultGNSSReferenceStationPosition(position);
            }
            catch (Exception ex)
            {
                // Failures are only logged; async void means nothing reaches the caller.
                ActivityItemViewModel.Logger.Error(ex);
            }
            finally
            {
                // Cancel and drop the token source even when the download fails, so a later run
                // always starts with a fresh one.
                cancellationTokenSource?.Cancel();
                cancellationTokenSource = null;
                ValidationContext.EnableValidation();
            }
        }

#if OTHER_VERSION // another version of GetValidationRules, built from GNSSManagerDownloadGNSSDataViewModel.cs (the override its base calls)
        private IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, "", ValidateDownloadPath);
            yield return ValidationRuleContainer.Simple(this, "", ValidateStartTime);
            yield return ValidationRuleContainer.Simple(this, "", ValidateEndTime);
            yield return ValidationRuleContainer.Simple(this, "", ValidateSelection);
        }
#endif

        /// <summary>
        /// True only for stations from the SmartNet provider that were not entered by the user.
        /// </summary>
        private static bool IsLL1Index(GNSSReferenceStation s)
        {
#if OTHER_DOMAIN_VERSION
            if (!IsSmartNetGnssDataProvider(((GNSSDataSource)s).GnssDataProvider))
            {
                return false;
            }
#endif
            return !s.IsUserEntered();
        }
    }
}
