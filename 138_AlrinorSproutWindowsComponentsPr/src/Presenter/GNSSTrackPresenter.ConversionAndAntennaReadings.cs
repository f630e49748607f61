using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Switches the initial position to the selected local CRS and then puts back the quality
        /// kind the user had chosen, which the property rebuild would otherwise reset.
        /// </summary>
        private void ConvertToSelectedLocalPosition(object parameter)
        {
            // Falls back to the manager's default (standard deviation) quality when nothing is selected yet.
            var qualityDisplay = QualityDisplayManager.QualityDisplayKind.StandardDeviation;
            var activeOutputQualityDisplay = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
            if (activeOutputQualityDisplay.SelectedQualityKind != null)
            {
                qualityDisplay =
                    (QualityDisplayManager.QualityDisplayKind) activeOutputQualityDisplay.SelectedQualityKind.Value;
            }

            // The CRS must change before the properties, quality kinds and read-only flags are
            // rebuilt, since each of them reads the position in its new system.
            SetSelectedLocalCrs();
            RefreshOrdinates(technicalPointViewModel, coordinateProperties);
            UpdateCoordinateQualityDisplayKinds();
            UpdatePositionQualityDisplay();
            SetPositionQualityReadonlyFlags(technicalPointViewModel);
            if (positionQualityOutputSelector == null)
            {
                return;
            }

            var qualityDisplayDefinition = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
            // First throws if the rebuilt list no longer offers the remembered kind.
            qualityDisplayDefinition.SelectedQualityKind = qualityDisplayDefinition.QualityKinds.First(
                qualityKind => (QualityDisplayManager.QualityDisplayKind) qualityKind.Value == qualityDisplay);
            // Ties the coordinate quality to the local display kind now active.
            qualityDisplayDefinition.SelectCoordinateQuality(
                technicalPointViewModel.CoordinateDisplayManager.ActiveLocalPositionDisplayKind);
        }

        /// <summary>
        /// Same as the local conversion, but for WGS84; the quality is then tied to the active
        /// WGS84 display kind.
        /// </summary>
        private void ConvertToSelectedWgs84Position(object parameter)
        {
            var qualityDisplay = QualityDisplayManager.QualityDisplayKind.StandardDeviation;
            var activeOutputQualityDisplay = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
            if (activeOutputQualityDisplay.SelectedQualityKind != null)
            {
                qualityDisplay =
                    (QualityDisplayManager.QualityDisplayKind) activeOutputQualityDisplay.SelectedQualityKind.Value;
            }

            SetSelectedWgs84Crs();
            RefreshOrdinates(technicalPointViewModel, coordinateProperties);
            UpdateCoordinateQualityDisplayKinds();
            UpdatePositionQualityDisplay();
            SetPositionQualityReadonlyFlags(technicalPointViewModel);
            if (positionQualityOutputSelector == null)
            {
                return;
            }

            var positionQualityDisplayDefinition = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
            positionQualityDisplayDefinition.SelectedQualityKind =
                positionQualityDisplayDefinition.QualityKinds.First(qualityKind =>
                    (QualityDisplayManager.QualityDisplayKind) qualityKind.Value == qualityDisplay);
            positionQualityDisplayDefinition.SelectCoordinateQuality(
                technicalPointViewModel.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind);
        }

        /// <summary>
        /// Returns an empty list when nothing differs, so the caller can skip the change.
        /// </summary>
        private List<Operation> CreateUpdateCarrierOffsetOperations(GNSSInterval interval, double carrierOffset)
        {
            var operations = new List<Operation>();
            // Only an unmatched interval carries its own carrier offset; a matched one takes it
            // from its instrument setup, so the interval itself is left alone.
            if (interval.OccupationKind == OccupationKind.UNMATCHED &&
                !MathPrecision.AlmostEqual(interval.AntennaCarrierOffset, carrierOffset))
            {
                var newGNSSInterval = interval.CreateWritableClone();
                newGNSSInterval.AntennaCarrierOffset = carrierOffset;
                operations.Add(Operation.Factory.NewModifyOperation(interval, newGNSSInterval));
            }

            // Setups linked to the interval are updated whether the interval is matched or not, so
            // a matched interval keeps its own offset and only its setups change.
            foreach (var gnssInstrumentSetup in DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
            {
                if (!MathPrecision.AlmostEqual(gnssInstrumentSetup.AntennaCarrierOffset, carrierOffset))
                {
                    var newGNSSInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                    newGNSSInstrumentSetup.AntennaCarrierOffset = carrierOffset;
                    operations.Add(Operation.Factory.NewModifyOperation(gnssInstrumentSetup,
                        newGNSSInstrumentSetup));
                }
            }

            return operations;
        }

        /// <summary>
        /// Removes the auto point and event count rows when their counts are zero. Rows are matched
        /// by display name, so two rows with the same name would clash.
        /// </summary>
        private void FilterOutEmptyProperties(List<PropertyDefinition> properties)
        {
            if (gnssTrackViewModel == null)
            {
                return;
            }

            if (gnssTrackViewModel.AutoPointCount == 0)
            {
#if OTHER_DOMAIN_VERSION
                var propertyDefinition =
                    properties.Find(p => p.DisplayName == gnssTrackViewModel.AutoPointCountProperty.DisplayName);
                if (propertyDefinition != null)
                {
                    properties.Remove(propertyDefinition);
                }
#endif
            }

            if (gnssTrackViewModel.EventCount == 0)
            {
#if OTHER_DOMAIN_VERSION
                var propertyDefinition =
                    properties.Find(p => p.DisplayName == gnssTrackViewModel.EventCountProperty.DisplayName);
                if (propertyDefinition != null)
                {
                    properties.Remove(propertyDefinition);
                }
#endif
            }
        }

        private IEnumerable<IGNSSAntennaInfo> GetAntennaInfos()
        {
            var antennaInfos = DocumentContext.QueryCache.GNSSAntennas.WhereNotNull()
                .Select<GNSSAntenna, IGNSSAntennaInfo>(CreateAntennaInfo);
            // The comparer folds antennas with equal info into one entry.
            return new HashSet<IGNSSAntennaInfo>(antennaInfos, GNSSAntennaInfoComparer.Instance);
        }

        /// <summary>
        /// A matched interval reads its offset from its single linked setup; no setup list or no
        /// setup gives 0.
        /// </summary>
        private double GetCarrierOffset(IGNSSInterval gnssInterval)
        {
            if (gnssInterval.OccupationKind != OccupationKind.MATCHED)
            {
                return gnssInterval.AntennaCarrierOffset;
            }

            var setupEntities = DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval];
            if (setupEntities == null)
            {
                return 0;
            }

            // SingleOrDefault throws if more than one setup is linked to the interval.
            var setupEntity = setupEntities.SingleOrDefault();
            return setupEntity?.AntennaCarrierOffset ?? 0;
        }

        /// <summary>
        /// Same lookup as the carrier offset, applied to the antenna height.
        /// </summary>
        private double GetHeightReading(IGNSSInterval gnssInterval)
        {
            if (gnssInterval.OccupationKind != OccupationKind.MATCHED)
            {
                return gnssInterval.AntennaHeight;
            }

            var setupEntities = DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval];
            if (setupEntities == null)
            {
                return 0;
            }

            var setupEntity = setupEntities.SingleOrDefault();
            return setupEntity?.AntennaHeight ?? 0;
        }

        /// <summary>
        /// Only the first interval is compared; with no intervals the antenna info counts as
        /// unchanged.
        /// </summary>
        private bool IsAntennaInfoModified()
        {
            var gnssInterval = gnssIntervals.FirstOrDefault();
            if (gnssInterval == null)
            {
                return false;
            }

            if (!MathPrecision.AlmostEqual(gnssTrackViewModel.CarrierOffset, GetCarrierOffset(gnssInterval)))
            {
                return true;
            }

            return !MathPrecision.AlmostEqual(gnssTrackViewModel.HeightReading, GetHeightReading(gnssInterval));
        }

        /// <summary>
        /// A change counts if either the setup view model reports one or the separate flag was set.
        /// </summary>
        private bool IsGNSSInstrumentSetupEntityModified()
        {
            if (gnssInstrumentSetupEntityViewModel == null)
            {
                return false;
            }

            if (gnssInstrumentSetupEntityViewModel.IsDirty)
            {
                return true;
            }

            return isGNSSInstrumentSetupModified;
        }

        private void OnCoordinateQualityKindChanged(object sender, EventArgs e)
        {
            UpdatePositionQualityDisplay();
        }

        /// <summary>
        /// Revalidates the local CRS only when an extended position can be built for the current
        /// perspective.
        /// </summary>
        private void OnExtendedPositionModified(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (technicalPointViewModel == null)
            {
                return;
            }

            var extendedTechnicalPoint =
                technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(DocumentContext.Perspective);
            var extendedPosition = extendedTechnicalPoint?.Position;
            if (extendedPosition == null)
            {
                return;
            }

            ValidateLocalCoordinateReferenceSystem();
        }

        /// <summary>
        /// Without a quality output selector there is no quality display to keep in step with the
        /// coordinate display.
        /// </summary>
        private void OnLocalDisplayChanged(object sender, EventArgs e)
        {
            if (positionQualityOutputSelector == null)
            {
                return;
            }

            ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager.SelectCoordinateQuality(
                technicalPointViewModel.CoordinateDisplayManager.ActiveLocalPositionDisplayKind);
        }

        private void OnQualityKindChanged(object sender, EventArgs e)
        {
            UpdatePositionQualityDisplay();
        }

        private void OnWgs84DisplayChanged(object sender, EventArgs e)
        {
            if (positionQualityOutputSelector == null)
            {
                return;
            }

            var positionViewModel = (PositionViewModel)technicalPointViewModel.Position;
            positionViewModel.QualityDisplayManager.SelectCoordinateQuality(
                technicalPointViewModel.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind);
        }

        /// <summary>
        /// Wraps the initial position in a temporary setup and technical point so the technical
        /// point view model and its coordinate editors can show it.
        /// </summary>
        private void PrepareViewModelForInitialPosition()
        {
            if (gnssTrackViewModel.InitialPosition == null)
            {
                return;
            }

            var gnssInstrumentSetupEntity = new GNSSInstrumentSetupEntity
            {
                TechnicalPoint = new TechnicalPoint
                {
                    Position = new Position(gnssTrackViewModel.InitialPosition)
                }
            };
            // TryBoxAdditional may return a type other than the setup entity view model; then the
            // casts below give null.
            gnssTrackViewModel.GNSSInstrumentSetup =
                gnssTrackViewModel.TryBoxAdditional<IGNSSInstrumentSetup>(gnssInstrumentSetupEntity);

            gnssInstrumentSetupEntityViewModel =
                gnssTrackViewModel.GNSSInstrumentSetup as GNSSInstrumentSetupEntityViewModel;
            technicalPointViewModel =
                gnssTrackViewModel.GNSSInstrumentSetup.TechnicalPoint as TechnicalPointViewModel;
            // Quality is created before the buttons so that the conversion commands have a quality
            // display to restore.
            TryCreateCoordinateQuality();
            var document = ActiveProject;
            var coordinateSystemSettings = document?.ProjectSettings?.Current.CoordinateSystemSettings;
            if (coordinateSystemSettings == null)
            {
                return;
            }

            // The local conversion button needs only coordinate system settings. The WGS84 one
            // also needs WGS84 display and at least one WGS84 form shown.
            RegisterCategoryButton(
                new DelegateCommand(ConvertToSelectedLocalPosition, CanConvertToSelectedLocalPosition), null, 4, null,
                Resources.TechnicalPointPresenter_ConvertToSelectedLocalPosition_Tooltip);

            if (coordinateSystemSettings.CoordinateDisplay != CoordinateDisplay.LocalAndWGS84)
            {
                return;
            }

            if (coordinateSystemSettings.ShowWGS84Cartesian ||
                coordinateSystemSettings.ShowWGS84Geodetic)
            {
                RegisterCategoryButton(new DelegateCommand(ConvertToSelectedWgs84Position,
                        CanConvertToSelectedWgs84Position), null, 5, null,
                    Resources.TechnicalPointPresenter_ConvertToSelectedWgs84Position_Tooltip);
            }
        }
    }
}
