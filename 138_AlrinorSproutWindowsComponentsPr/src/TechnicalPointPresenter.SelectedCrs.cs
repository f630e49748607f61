using System;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>,
                                                    Caliburn.Micro.IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Every quality, standard deviation and stochastic group is made read-only first. At most
        /// one group set is then opened, the one matching the position's CRS, so fields of other
        /// systems can never stay editable from a previous point.
        /// </summary>
        private void SetPositionQualityReadonlyFlags(ITechnicalPoint technicalPoint)
        {
            var position = technicalPoint?.Position;
            // With no point or no position, the flags are left exactly as they were.
            if (position == null) return;

            SetReadOnlyFlagValue(coordinateQualityWgs84CartesianProperties, true);
            SetReadOnlyFlagValue(coordinateQualityWgs84EllipsodialProperties, true);

            SetReadOnlyFlagValue(coordinateQualityLocalCartesianProperties, true);
            SetReadOnlyFlagValue(coordinateQualityLocalGridProperties, true);
            SetReadOnlyFlagValue(coordinateQualityLocalEllipsodialProperties, true);

            SetReadOnlyFlagValue(standardDeviationWgs84CartesianProperties, true);
            SetReadOnlyFlagValue(standardDeviationWgs84EllipsoidalProperties, true);
            SetReadOnlyFlagValue(standardDeviationLocalCartesianProperties, true);
            SetReadOnlyFlagValue(standardDeviationLocalEllipsoidalProperties, true);
            SetReadOnlyFlagValue(standardDeviationLocalGridPropertiesNorthingEasting, true);
            SetReadOnlyFlagValue(standardDeviationLocalGridPropertiesEastingNorthing, true);

            SetReadOnlyFlagValue(stochasticsWgs84CartesianProperties, true);
            SetReadOnlyFlagValue(stochasticsWgs84EllipsoidalProperties, true);
            SetReadOnlyFlagValue(stochasticsLocalCartesianProperties, true);
            SetReadOnlyFlagValue(stochasticsLocalEllipsoidalProperties, true);
            SetReadOnlyFlagValue(stochasticsLocalGridProperties, true);

            // In read-only mode, or when the point's role is not in WritablePointRoles, all groups
            // stay locked.
            if (isReadOnlyMode) return;

            if (!WritablePointRoles.Contains(technicalPoint.PointRole)) return;

            // Vertical positions are edited through the local grid fields. This check comes before
            // the other CRS checks, so a position matching more than one of them uses the grid
            // fields.
            if (position.IsLocalGrid() || position.IsVertical())
            {
                // Both standard deviation axis orders for the grid are opened together, so
                // whichever order is displayed is editable.
                SetReadOnlyFlagValue(standardDeviationLocalGridPropertiesEastingNorthing, false);
                SetReadOnlyFlagValue(standardDeviationLocalGridPropertiesNorthingEasting, false);
                SetReadOnlyFlagValue(coordinateQualityLocalGridProperties, false);
                SetReadOnlyFlagValue(stochasticsLocalGridProperties, false);
            }
            else if (position.IsLocalEllipsoidal())
            {
                SetReadOnlyFlagValue(standardDeviationLocalEllipsoidalProperties, false);
                SetReadOnlyFlagValue(coordinateQualityLocalEllipsodialProperties, false);
                SetReadOnlyFlagValue(stochasticsLocalEllipsoidalProperties, false);
            }
            else if (position.IsLocalCartesian())
            {
                SetReadOnlyFlagValue(standardDeviationLocalCartesianProperties, false);
                SetReadOnlyFlagValue(coordinateQualityLocalCartesianProperties, false);
                SetReadOnlyFlagValue(stochasticsLocalCartesianProperties, false);
            }
            else if (position.IsWGS84Ellipsoidal())
            {
                SetReadOnlyFlagValue(standardDeviationWgs84EllipsoidalProperties, false);
                SetReadOnlyFlagValue(coordinateQualityWgs84EllipsodialProperties, false);
                SetReadOnlyFlagValue(stochasticsWgs84EllipsoidalProperties, false);
            }
            else if (position.IsWGS84Cartesian())
            {
                SetReadOnlyFlagValue(standardDeviationWgs84CartesianProperties, false);
                SetReadOnlyFlagValue(coordinateQualityWgs84CartesianProperties, false);
                SetReadOnlyFlagValue(stochasticsWgs84CartesianProperties, false);
            }
        }

        /// <summary>
        /// Switches the point to the local display kind chosen in the display manager. It converts
        /// the stored position into that system when a conversion exists, and otherwise clears it
        /// to NaN in that system.
        /// </summary>
        private void SetSelectedLocalCrs()
        {
            var displayMode = technicalPointViewModel.CoordinateDisplayManager;
            // While the display manager is updating, a change of the active kind is not a user
            // choice, so no conversion is done.
#if OTHER_DOMAIN_VERSION
            if (displayMode.IsUpdating) return;
#endif

            var localCrsSelectedCrsStandard = technicalPointViewModel?.CoordinateDisplayManager?.ActiveLocalPositionDisplayKind?.Value;

            // A missing or unknown kind value ends the method before any handler is detached.
            if (!(localCrsSelectedCrsStandard is CoordinateDisplayManager.LocalPositionDisplayKind localDisplayKind)) return;

            // Quality and display-manager handlers are detached before the position is replaced or
            // cleared, so the conversion below does not trigger quality recalculation or
            // kind-change handling part-way through; they are attached again once the switch has
            // finished.
            UnregisterQualityDisplayManagerEvents();

            switch (localDisplayKind)
            {
                case CoordinateDisplayManager.LocalPositionDisplayKind.Grid:
                    // Conversion only happens when the position is not already in the chosen
                    // system, so choosing the current system again leaves the stored coordinates
                    // unchanged.
                    if (!technicalPointViewModel.Position.IsLocalGrid())
                    {
                        var hPos = new ExtendedPosition(technicalPointViewModel, DocumentContext.Perspective).LocalGridPosition;

                        if (hPos != null)
                        {
                            // TryBoxAdditional wraps the converted position for the view model
                            // before it replaces the current position.
                            technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(hPos);
                        }
                        else
                        {
                            // With no grid equivalent available, the point keeps its object but
                            // its coordinates become NaN and its CRS becomes local grid, so the
                            // display shows empty values instead of numbers from the previous
                            // system.
                            technicalPointViewModel.Position.X = double.NaN;
                            technicalPointViewModel.Position.Y = double.NaN;
                            // A local vertical point keeps its Z, because the height is still
                            // meaningful with no horizontal grid position; every other point loses
                            // Z as well.
                            if (!(technicalPointViewModel.Position.IsVertical() && technicalPointViewModel.Position.IsLocal()))
                                technicalPointViewModel.Position.Z = double.NaN;
                            technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.LocalGrid;
                        }

                        // Undulation is cleared after both the converted and the cleared paths, so
                        // a value that belongs to the previous system never stays on the new
                        // position.
                        technicalPointViewModel.Position.Undulation = double.NaN;

                        // The extended domain object is rebuilt from the changed position before
                        // anything reads it, including the handler that is attached next in the
                        // grid case.
                        RefreshExtendedDomainObject(technicalPointViewModel);
                    }

                    ((ExtendedTechnicalPoint)technicalPointViewModel.Extended).Position.PropertyChanged += OnExtendedPositionModified;
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
                    if (!technicalPointViewModel.Position.IsLocalCartesian())
                    {
                        var cartesianPos = new ExtendedPosition(technicalPointViewModel, DocumentContext.Perspective).LocalCartesianPosition;

                        if (cartesianPos != null)
                        {
                            technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(cartesianPos);
                        }
                        else
                        {
                            technicalPointViewModel.Position.X = double.NaN;
                            technicalPointViewModel.Position.Y = double.NaN;
                            technicalPointViewModel.Position.Z = double.NaN;
                            technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.LocalCartesian;
                        }

                        technicalPointViewModel.Position.Undulation = double.NaN;

                        RefreshExtendedDomainObject(technicalPointViewModel);
                    }
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic:
                    if (!technicalPointViewModel.Position.IsLocalEllipsoidal())
                    {
                        var ellipsodialPos = new ExtendedPosition(technicalPointViewModel, DocumentContext.Perspective).LocalEllipsoidalPosition;

                        if (ellipsodialPos != null)
                        {
                            technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(ellipsodialPos);
                        }
                        else
                        {
                            technicalPointViewModel.Position.X = double.NaN;
                            technicalPointViewModel.Position.Y = double.NaN;
                            technicalPointViewModel.Position.Z = double.NaN;
                            // Clearing to local ellipsoidal uses the plus-undulation CRS, and
                            // undulation is then set to NaN below.
                            technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.LocalEllipsoid;
                        }

                        technicalPointViewModel.Position.Undulation = double.NaN;

                        RefreshExtendedDomainObject(technicalPointViewModel);
                    }
                    break;
            }

            // Re-attaches the handlers detached above, to the position as it stands after the
            // switch, which may be a new boxed instance.
            RegisterQualityDisplayManagerEvents();
        }

        /// <summary>
        /// The WGS84 counterpart of SetSelectedLocalCrs, following the same convert-or-clear steps
        /// for global ellipsoidal and cartesian kinds.
        /// </summary>
        private void SetSelectedWgs84Crs()
        {
            var wgs84CrsDisplayMode = technicalPointViewModel.CoordinateDisplayManager;
#if OTHER_DOMAIN_VERSION
            if (wgs84CrsDisplayMode.IsUpdating) return;
#endif

            if (!(wgs84CrsDisplayMode.ActiveWGS84PositionDisplayKind?.Value is CoordinateDisplayManager.WGS84PositionDisplayKind key)) return;

            UnregisterQualityDisplayManagerEvents();

            switch (key)
            {
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic:
                    if (!technicalPointViewModel.Position.IsWGS84Ellipsoidal())
                    {
                        var ellipsodialPos = new ExtendedPosition(technicalPointViewModel, DocumentContext.Perspective).WGS84EllipsoidalPosition;

                        if (ellipsodialPos != null)
                        {
                            technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(ellipsodialPos);
                        }
                        else
                        {
                            technicalPointViewModel.Position.X = double.NaN;
                            technicalPointViewModel.Position.Y = double.NaN;
                            technicalPointViewModel.Position.Z = double.NaN;
                            // Clearing to WGS84 ellipsoidal uses the plus-height CRS.
                            technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.WGS84;
                        }

                        technicalPointViewModel.Position.Undulation = double.NaN;

                        RefreshExtendedDomainObject(technicalPointViewModel);
                    }
                    break;
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                    if (!technicalPointViewModel.Position.IsWGS84Cartesian())
                    {
                        var cartesianPos = new ExtendedPosition(technicalPointViewModel, DocumentContext.Perspective).WGS84CartesianPosition;

                        if (cartesianPos != null)
                        {
                            technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(cartesianPos);
                        }
                        else
                        {
                            technicalPointViewModel.Position.X = double.NaN;
                            technicalPointViewModel.Position.Y = double.NaN;
                            technicalPointViewModel.Position.Z = double.NaN;
                            technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.WGS84Cartesian;
                        }

                        technicalPointViewModel.Position.Undulation = double.NaN;

                        RefreshExtendedDomainObject(technicalPointViewModel);
                    }
                    break;
            }

            RegisterQualityDisplayManagerEvents();
        }

        private void UnregisterQualityDisplayManagerEvents()
        {
            // The quality object can be null, and only a non-null one has a handler to remove.
            if (technicalPointViewModel.Position.Quality != null)
                ((QualityViewModel)technicalPointViewModel.Position.Quality).PropertyChanged -= RecalculateQuality;

            var coordinateDisplayManager = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
            coordinateDisplayManager.CoordinateQualityKindChanged -= OnCoordinateQualityKindChanged;
            coordinateDisplayManager.QualityKindChanged -= OnQualityKindChanged;
        }

        private void UpdateBlockVisibility()
        {
            // Visibility is only updated once both the block property and the view model are
            // available.
            if (blockProperty == null || technicalPointViewModel == null) return;

            this.PropertyViewModel.SetPropertyVisibility(this, blockProperty, HasBlock);

        }
    }
}
