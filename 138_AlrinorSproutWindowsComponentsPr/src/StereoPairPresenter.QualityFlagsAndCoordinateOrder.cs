using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Interactivity;
using Telerik.Windows.Controls.Data.PropertyGrid;
using PositionViewModel = Alrinor.Sprout.Dom.Windows.PositionViewModel;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>, Caliburn.Micro.IHandle<ModelChangedEventArgs>
    {
        #region methods

        /// <summary>
        /// Standard deviation, coordinate quality and stochastics rows are all locked for every
        /// frame. Both grid orderings of standard deviation are covered, so the active coordinate
        /// order does not matter.
        /// </summary>
        private void SetPositionQualityReadonlyFlags()
        {
            SetReadOnlyFlagValue(standardDeviationWgs84CartesianProperties, true);
            SetReadOnlyFlagValue(standardDeviationWgs84EllipsoidalProperties, true);
            SetReadOnlyFlagValue(standardDeviationLocalGridPropertiesEastingNorthing, true);
            SetReadOnlyFlagValue(standardDeviationLocalGridPropertiesNorthingEasting, true);
            SetReadOnlyFlagValue(standardDeviationLocalEllipsoidalProperties, true);
            SetReadOnlyFlagValue(standardDeviationLocalCartesianProperties, true);

            SetReadOnlyFlagValue(coordinateQualityWgs84CartesianProperties, true);
            SetReadOnlyFlagValue(coordinateQualityWgs84EllipsodialProperties, true);
            SetReadOnlyFlagValue(coordinateQualityLocalGridProperties, true);
            SetReadOnlyFlagValue(coordinateQualityLocalEllipsodialProperties, true);
            SetReadOnlyFlagValue(coordinateQualityLocalCartesianProperties, true);

            SetReadOnlyFlagValue(stochasticsWgs84CartesianProperties, true);
            SetReadOnlyFlagValue(stochasticsWgs84EllipsoidalProperties, true);
            SetReadOnlyFlagValue(stochasticsLocalGridProperties, true);
            SetReadOnlyFlagValue(stochasticsLocalEllipsoidalProperties, true);
            SetReadOnlyFlagValue(stochasticsLocalCartesianProperties, true);
        }

        private void UnregisterQualityDisplayManagerEvents()
        {
            // With no technical point there is nothing to detach, so the call is a no-op.
            if (this.technicalPointViewModel == null)
            {
                return;
            }

            // The cast assumes Position is a PositionViewModel. Any other type throws
            // InvalidCastException here, and the handlers stay attached.
            var qualityDisplayManager = ((PositionViewModel) this.technicalPointViewModel.Position).QualityDisplayManager;
            qualityDisplayManager.CoordinateQualityKindChanged -= this.OnCoordinateQualityKindChanged;
            qualityDisplayManager.QualityKindChanged -= this.OnQualityKindChanged;
        }

        private void UpdateCoordinateOrder(IProjectSettings settings)
        {
            // Any order other than EastingNorthing puts northing first.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(this.eastingProperty, this.northingProperty);
            }
            else
            {
                EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
            }
        }

        private void UpdateCoordinateQualityDisplayKinds()
        {
            // Without a technical point the kinds list and the selector state are left as they
            // were.
            if (this.technicalPointViewModel == null)
            {
                return;
            }

            var position = (PositionViewModel) this.technicalPointViewModel.Position;
            var qualityDisplayManager = position.QualityDisplayManager;

            using (var availableCoordinateQualityKinds = new BindableCollectionAppender<EnumValue>(qualityDisplayManager.CoordinateQualityDisplayKinds))
            {
                var projectSettings = this.ActiveProject.ProjectSettings.Current;
                // Clearing first lets repeated calls rebuild the list from the current settings
                // without duplicate entries.
                availableCoordinateQualityKinds.Clear();
                // Wgs84 is added unconditionally and first. The other kinds follow in a fixed
                // order, each only when its settings flag is on.
                availableCoordinateQualityKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic));

#if OTHER_DOMAIN_VERSION
                if (projectSettings.CoordinateSystemSettings.NationalGrid1936)
                {
                    availableCoordinateQualityKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.NationalGrid1936));
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (projectSettings.CoordinateSystemSettings.LocalGrid)
#endif
                {
                    availableCoordinateQualityKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));
                }

                if (projectSettings.CoordinateSystemSettings.ShowLocalGeodetic)
                {
                    availableCoordinateQualityKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic));
                }

                if (projectSettings.CoordinateSystemSettings.ShowLocalCartesian)
                {
                    availableCoordinateQualityKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian));
                }
            }

            // Count is read only after the appender block has ended, so it reflects the rebuilt
            // list. Wgs84 is always present, so the count ranges from one to five.
            if (qualityDisplayManager.CoordinateQualityDisplayKinds.Count == 1)
            {
                SetReadOnlyFlag(this.positionQualityOutputSelector, true);
            }
            else
            {
                SetReadOnlyFlag(this.positionQualityOutputSelector, false);
            }

            // The list always holds the Wgs84 entry, so First never sees an empty list and the
            // selection is reset to Wgs84 on every call, whatever was chosen before.
            qualityDisplayManager.SelectedCoordinateQualityDisplayKind = qualityDisplayManager.CoordinateQualityDisplayKinds.First();
        }

        #endregion methods
    }
}
