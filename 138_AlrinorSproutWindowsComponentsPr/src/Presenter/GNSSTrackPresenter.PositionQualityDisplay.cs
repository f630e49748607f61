/*
 * Picks which group of position quality rows the property grid shows for the track's technical
 * point, using two selections read from the position view model's quality display manager. The
 * quality kind (standard deviation, coordinate quality or quality) and the coordinate frame (local
 * grid, local cartesian, local geodetic, WGS84 cartesian or WGS84 geodetic) together select one of
 * the presenter's stored property definition sets. For standard deviation on a local grid, the
 * document's current coordinate order decides between two sets. Each of the sixteen sets then has
 * its visibility set, so that only the chosen set is shown and every other one is hidden.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    using System.Collections.Generic;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.Contracts;

    using Caliburn.Micro;


    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// The GNSS track presenter.
    /// </summary>
    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Update the visibility of position parameters.
        /// </summary>
        private void UpdatePositionQualityDisplay()
        {
            // The selector field acts only as a readiness check here: while it is null, neither
            // the read-only flags nor any visibility is changed.
            if (this.positionQualityOutputSelector == null)
            {
                return;
            }

            // The direct cast assumes the technical point's Position is a PositionViewModel; any
            // other implementation throws InvalidCastException instead of being skipped.
            var positionViewModel = (PositionViewModel)this.technicalPointViewModel.Position;
            // Read-only flags are refreshed before the choice is made. So they are still updated
            // when a later default branch returns without changing visibility.
            this.SetPositionQualityReadonlyFlags(this.technicalPointViewModel);
            // Both selections are stored as raw values and cast to the manager's enums. A value
            // matching no named member is not rejected here and falls to a default branch below.
            var positionQualityDisplayKind = (QualityDisplayManager.QualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedQualityKind.Value;
            var coordinateQualityDisplayKind = (QualityDisplayManager.CoordinateQualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;

            IEnumerable<PropertyDefinition> visibleProperties;
            switch (positionQualityDisplayKind)
            {
                case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
                    switch (coordinateQualityDisplayKind)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            // Coordinate order matters only for the standard deviation local grid
                            // rows. The coordinate quality and stochastics local grid sets serve
                            // both orders, so each has a single field.
                            if (this.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == CoordinateOrder.EastingNorthing)
                            {
                                visibleProperties = this.standardDeviationLocalGridPropertiesEastingNorthing;
                            }
                            else
                            {
                                visibleProperties = this.standardDeviationLocalGridPropertiesNorthingEasting;
                            }

                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            visibleProperties = this.standardDeviationLocalCartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            visibleProperties = this.standardDeviationLocalEllipsoidalProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            visibleProperties = this.standardDeviationWgs84CartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            visibleProperties = this.standardDeviationWgs84EllipsoidalProperties;
                            break;
                        // An unrecognised frame leaves the grid showing whatever sets were visible
                        // before, because the loop below is never reached.
                        default:
                            return;
                    }

                    break;
                case QualityDisplayManager.QualityDisplayKind.CoordinateQuality:
                    switch (coordinateQualityDisplayKind)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            visibleProperties = this.coordinateQualityLocalGridProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            visibleProperties = this.coordinateQualityLocalCartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            visibleProperties = this.coordinateQualityLocalEllipsodialProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            visibleProperties = this.coordinateQualityWgs84CartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            visibleProperties = this.coordinateQualityWgs84EllipsodialProperties;
                            break;
                        default:
                            return;
                    }

                    break;
                case QualityDisplayManager.QualityDisplayKind.Quality:
                    switch (coordinateQualityDisplayKind)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            visibleProperties = this.stochasticsLocalGridProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            visibleProperties = this.stochasticsLocalCartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            visibleProperties = this.stochasticsLocalEllipsoidalProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            visibleProperties = this.stochasticsWgs84CartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            visibleProperties = this.stochasticsWgs84EllipsoidalProperties;
                            break;
                        default:
                            return;
                    }

                    break;
                default:
                    // The same applies to an unrecognised quality kind: the method ends with the
                    // earlier visibility untouched.
                    return;
            }

            // This array must list every set the switch above can choose, including the unchosen
            // ones, because hiding happens only through it. A set added to the switch but not here
            // would never be hidden once shown.
            var positionQualityProperties = new IEnumerable<PropertyDefinition>[]
            {
                this.coordinateQualityLocalCartesianProperties,
                this.coordinateQualityLocalEllipsodialProperties,
                this.coordinateQualityLocalGridProperties,
                this.standardDeviationLocalCartesianProperties,
                this.standardDeviationLocalEllipsoidalProperties,
                this.standardDeviationLocalGridPropertiesEastingNorthing,
                this.standardDeviationLocalGridPropertiesNorthingEasting,
                this.stochasticsLocalGridProperties,
                this.stochasticsLocalEllipsoidalProperties,
                this.stochasticsLocalCartesianProperties,
                this.stochasticsWgs84EllipsoidalProperties,
                this.stochasticsWgs84CartesianProperties,
                this.standardDeviationWgs84EllipsoidalProperties,
                this.standardDeviationWgs84CartesianProperties,
                this.coordinateQualityWgs84EllipsodialProperties,
                this.coordinateQualityWgs84CartesianProperties
            };

            foreach (var properties in positionQualityProperties)
            {
                // ReferenceEquals compares instances, not contents, so exactly the field picked
                // above becomes visible. For example, StandardDeviation with LocalGrid under
                // NorthingEasting order sets standardDeviationLocalGridPropertiesNorthingEasting
                // to visible. The EastingNorthing set and the other fourteen are set to hidden,
                // even though some may contain similar definitions.
                this.PropertyViewModel.SetPropertyVisibility(properties, ReferenceEquals(properties, visibleProperties));
            }
        }
    }
}
