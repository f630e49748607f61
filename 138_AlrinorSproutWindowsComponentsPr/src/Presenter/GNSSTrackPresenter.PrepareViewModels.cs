namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
    {
        private void PrepareViewModelForMixedTrack()
        {
            // Counts are refreshed first because the flyout flags below read
            // CountOfMovingIntervals and TotalCountOfEvents.
            this.UpdateCounts();

            // determine distinct antenna offsets of all intervals
            double carrierOffset = 0;
            // With no intervals the loop never runs, so the offset stays 0 and is not NaN.
            double newCarrierOffset;
            var heterogeneousOffsets = false;
            for (var i = 0; i < this.gnssIntervals.Count; i++)
            {
                var gnssInterval = this.gnssIntervals[i];
                
                if (i == 0)
                {
                    carrierOffset = this.GetCarrierOffset(gnssInterval);
                }
                else
                {
                    // Offsets are compared against the first interval's value with an epsilon
                    // tolerance, so any interval that differs by more than double.Epsilon marks
                    // the whole track as heterogeneous. Once set, the flag stays true for the rest
                    // of the loop.
                    heterogeneousOffsets = heterogeneousOffsets || Math.Abs(carrierOffset - this.GetCarrierOffset(gnssInterval)) > double.Epsilon;
                }
            }

            // If intervals have different antenna offsets set this value to NaN.
            newCarrierOffset = heterogeneousOffsets ? double.NaN : carrierOffset;

            // NaN signals differing offsets across intervals, so the view has no single value to
            // show for the track.
            this.gnssTrackViewModel.CarrierOffset = newCarrierOffset;

            this.antennaHeightFlyout.IsStaticInterval = false;
            // Only a mixed track offers applying the antenna height to the whole track. Static and
            // moving tracks hide this option.
            this.antennaHeightFlyout.ShowApplyToTrack = true;
#if OTHER_DOMAIN_VERSION
            this.antennaHeightFlyout.ShowApplyToAutoPoints = this.gnssTrackViewModel.CountOfMovingIntervals > 0;
#endif
            this.antennaHeightFlyout.ShowApplyToEvents = this.gnssTrackViewModel.EventCount > 0;

            this.PrepareViewModelForInitialPosition();
        }

        private void PrepareViewModelForMovingTrack()
        {
            var gnssInterval = this.gnssIntervals.FirstOrDefault();
            if (gnssInterval == null)
            {
                return;
            }

            var heightReading = this.GetHeightReading(gnssInterval);
            this.gnssTrackViewModel.HeightReading = heightReading;

            this.gnssTrackViewModel.CarrierOffset = this.GetCarrierOffset(gnssInterval);
            // UpdateCounts must run before the flyout flags below, since they depend on the
            // moving-interval and event counts.
            this.UpdateCounts();

            this.antennaHeightFlyout.IsStaticInterval = false;
            this.antennaHeightFlyout.ShowApplyToTrack = false;
#if OTHER_DOMAIN_VERSION
            this.antennaHeightFlyout.ShowApplyToAutoPoints = this.gnssTrackViewModel.CountOfMovingIntervals > 0;
#endif
            this.antennaHeightFlyout.ShowApplyToEvents = this.gnssTrackViewModel.EventCount > 0;

            this.PrepareViewModelForInitialPosition();
        }

        private void PrepareViewModelForStaticTrack()
        {
            var gnssInterval = this.gnssIntervals.FirstOrDefault();
            if (gnssInterval == null)
            {
                return;
            }

            var heightReading = this.GetHeightReading(gnssInterval);
            this.gnssTrackViewModel.HeightReading = heightReading;

            this.gnssTrackViewModel.CarrierOffset = this.GetCarrierOffset(gnssInterval);

            // A static track hides every apply-to option, so the antenna height acts only on its
            // single interval.
            this.antennaHeightFlyout.IsStaticInterval = true;
            this.antennaHeightFlyout.ShowApplyToTrack = false;
            this.antennaHeightFlyout.ShowApplyToAutoPoints = false;
            this.antennaHeightFlyout.ShowApplyToEvents = false;

            // Static tracks are handled through their first interval alone. Its instrument setup
            // links the track to a technical point.
            var setups = ((IQueryCache)this.DocumentContext).GNSSIntervalToGNSSInstrumentSetups[gnssInterval];

            // SingleOrDefault throws if the interval maps to more than one setup. With none, the
            // method stops before any quality or conversion commands are created.
            GNSSInstrumentSetupEntity setup = setups?.SingleOrDefault();
            if (setup == null)
            {
                return;
            }

            // The setup view model and the technical point view model are derived in turn. Either
            // may end up null if the cast does not match, and later code checks for null.
            this.gnssTrackViewModel.GNSSInstrumentSetup = this.gnssTrackViewModel.TryBoxAdditional<IGNSSInstrumentSetup>(setup);
            this.gnssInstrumentSetupEntityViewModel =
                this.gnssTrackViewModel.GNSSInstrumentSetup as GNSSInstrumentSetupEntityViewModel;
            this.technicalPointViewModel =
                this.gnssInstrumentSetupEntityViewModel?.TechnicalPoint as TechnicalPointViewModel;

            this.TryCreateCoordinateQuality();

#if OTHER_DOMAIN_VERSION
            this.assignControlPointToGNSSInstrumentSetupCommand = new DelegateCommand(this.AssignControlPointToGNSSInstrumentSetup, this.CanAssignControlPointToGNSSInstrumentSetup);
#endif

            // The assign command is given the interval as its parameter, so the control point is
            // assigned to this interval's setup.
            this.assignControlPointToGNSSInstrumentSetupParameters = new GNSSIntervalParameters((IDocumentContext)this.DocumentContext, new[] { ObjectProvider<IGNSSInterval>.TryCreate(gnssInterval) });

            var project = this.ActiveProject;

            var settings = project?.ProjectSettings?.Current as ICoordinateSystemSettings;
            // Without coordinate system settings, no conversion commands are offered at all.
            if (settings == null)
            {
                return;
            }

            this.RegisterCategoryButton(
                new DelegateCommand(
                    this.ConvertToSelectedLocalPosition,
                    this.CanConvertToSelectedLocalPosition), null, 4, null,
                Properties.Resources.TechnicalPointPresenter_ConvertToSelectedLocalPosition_Tooltip);

            // The WGS84 conversion is only offered while WGS84 coordinates are displayed
            // and at least one WGS84 representation is shown.
            if (settings.CoordinateDisplay == CoordinateDisplay.LocalAndWGS84 && (settings.ShowWGS84Cartesian || settings.ShowWGS84Geodetic))
            {
                this.RegisterCategoryButton(
                    new DelegateCommand(
                        this.ConvertToSelectedWgs84Position,
                        this.CanConvertToSelectedWgs84Position), null, 5, null,
                    Properties.Resources.TechnicalPointPresenter_ConvertToSelectedWgs84Position_Tooltip);
            }
        }

        private void PrepareViewModels()
        {
            // The view model is resolved lazily once and kept. If ViewModel is not a
            // GNSSTrackViewModel, nothing is prepared.
            if (this.gnssTrackViewModel == null)
            {
                this.gnssTrackViewModel = this.ViewModel as GNSSTrackViewModel;
                if (this.gnssTrackViewModel == null)
                {
                    return;
                }
            }

            this.UpdateAvailableAntennas();

            this.gnssTrackViewModel.OccupationMode = GNSSIntervalViewModel.GetOccupationModeString(this.gnssIntervals);

            this.gnssTrackViewModel.LoggingRate =
                $"{GNSSIntervalViewModel.GetLoggingRateString(this.gnssIntervals)}{Properties.Resources.Abbreviation_Second}";

            // The flyout may not exist yet. When it does, it is kept in sync with the track's
            // antenna height and height reading.
            if (this.antennaHeightFlyout != null)
            {
#if OTHER_DOMAIN_VERSION
                this.antennaHeightFlyout.AntennaHeight = this.gnssTrackViewModel.AntennaHeight;
                this.antennaHeightFlyout.AntennaHeightType = this.gnssTrackViewModel.HeightReading;
#endif
            }
        }

        private void RecalculateQuality(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Quality is recalculated on the extended domain point whenever a quality property
            // changes. There is no effect without a technical point.
#if OTHER_DOMAIN_VERSION
            this.technicalPointViewModel?.CreateExtended(this.DomainModel).CalculateQuality();
#endif
        }

        private void RegisterQualityDisplayManagerEvents()
        {
            // Requires technicalPointViewModel and a PositionViewModel-typed position. The casts
            // throw otherwise.
            var position = (PositionViewModel)this.technicalPointViewModel.Position;
            var qualityDisplayManager = position.QualityDisplayManager;

            qualityDisplayManager.CoordinateQualityKindChanged += this.OnCoordinateQualityKindChanged;
            qualityDisplayManager.QualityKindChanged += this.OnQualityKindChanged;

            // The recalculation handler is only attached when a quality object exists at
            // registration time.
            if (this.technicalPointViewModel.Position.Quality != null)
            {
                ((QualityViewModel)this.technicalPointViewModel.Position.Quality).PropertyChanged += this.RecalculateQuality;
            }
        }

        private void SetOrdinateReadOnlyFlags()
        {
            // Ordinate editing is only tracked for static tracks whose setup point has a writable
            // role. Every other case unregisters all coordinate properties.
            if ((this.technicalPointViewModel != null) && (this.gnssTrackViewModel.TrackKind == GNSSTrackKind.Static))
            {
                if (GNSSInstrumentSetupPresenter.WritablePointRoles.Contains(this.technicalPointViewModel.PointRole))
                {
                    this.coordinateProperties.SetReadOnlyFlags(this.technicalPointViewModel.Position);
                    return;
                }
            }

            this.coordinateProperties.SetAllReadOnly();
        }

        /// <summary>
        /// Every quality field starts out read-only. Only the group matching the position's current
        /// coordinate representation is then unlocked, and only for writable point roles.
        /// </summary>
        private void SetPositionQualityReadonlyFlags(ITechnicalPoint technicalPoint)
        {
            var position = technicalPoint?.Position;
            if (position == null)
            {
                return;
            }

            // Standard deviation
            this.SetReadOnlyFlagValue(this.standardDeviationLocalGridPropertiesEastingNorthing, true);
            this.SetReadOnlyFlagValue(this.standardDeviationLocalGridPropertiesNorthingEasting, true);
            this.SetReadOnlyFlagValue(this.standardDeviationLocalEllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.standardDeviationLocalCartesianProperties, true);
            this.SetReadOnlyFlagValue(this.standardDeviationWgs84EllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.standardDeviationWgs84CartesianProperties, true);

            // Quality
            this.SetReadOnlyFlagValue(this.coordinateQualityLocalGridProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityLocalEllipsodialProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityLocalCartesianProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityWgs84EllipsodialProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityWgs84CartesianProperties, true);

            // Stochastics
            this.SetReadOnlyFlagValue(this.stochasticsLocalGridProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsLocalEllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsLocalCartesianProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsWgs84EllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsWgs84CartesianProperties, true);

            if (!GNSSInstrumentSetupPresenter.WritablePointRoles.Contains(technicalPoint.PointRole))
            {
                return;
            }

            // The branches are exclusive, and the order decides precedence if more than one flag
            // is set. Both grid axis orders share the same quality and stochastics fields.
            if (position.IsLocalGrid())
            {
                this.SetReadOnlyFlagValue(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                this.SetReadOnlyFlagValue(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                this.SetReadOnlyFlagValue(this.coordinateQualityLocalGridProperties, false);
                this.SetReadOnlyFlagValue(this.stochasticsLocalGridProperties, false);
            }
            else if (position.IsLocalEllipsoidal())
            {
                this.SetReadOnlyFlagValue(this.standardDeviationLocalEllipsoidalProperties, false);
                this.SetReadOnlyFlagValue(this.coordinateQualityLocalEllipsodialProperties, false);
                this.SetReadOnlyFlagValue(this.stochasticsLocalEllipsoidalProperties, false);
            }
            else if (position.IsLocalCartesian())
            {
                this.SetReadOnlyFlagValue(this.standardDeviationLocalCartesianProperties, false);
                this.SetReadOnlyFlagValue(this.coordinateQualityLocalCartesianProperties, false);
                this.SetReadOnlyFlagValue(this.stochasticsLocalCartesianProperties, false);
            }
            else if (position.IsWGS84Ellipsoidal())
            {
                this.SetReadOnlyFlagValue(this.standardDeviationWgs84EllipsoidalProperties, false);
                this.SetReadOnlyFlagValue(this.coordinateQualityWgs84EllipsodialProperties, false);
                this.SetReadOnlyFlagValue(this.stochasticsWgs84EllipsoidalProperties, false);
            }
            else if (position.IsWGS84Cartesian())
            {
                this.SetReadOnlyFlagValue(this.standardDeviationWgs84CartesianProperties, false);
                this.SetReadOnlyFlagValue(this.coordinateQualityWgs84CartesianProperties, false);
                this.SetReadOnlyFlagValue(this.stochasticsWgs84CartesianProperties, false);
            }
        }
    }
}
