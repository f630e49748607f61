/*
 * Sets default choices on the transformation result page for height scale, grid scale and
 * rotation, checks the entered coordinate system name against existing transformation sets, and
 * handles the ground base point flyout. Defaults come from the wizard context's technical points.
 * One-step transformations use the WGS84 points matched against the first control pair's source
 * point, and two-step transformations use the local points matched against its destination point.
 * InitializeScaleDetermination first maps the overall scale kind onto the height and grid kinds,
 * then runs the height and grid initializers so they see the updated kinds. Accepting a ground
 * point copies its coordinates into fields and reruns DetermineTransformation.
 */
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    public partial class WizardPageTransformationResultViewModel : WizardPageViewModelBase
    {
        #region methods

        /// <summary>
        /// Writes the backing fields directly. Only the point case raises a change notice; the
        /// height value is set without one.
        /// </summary>
        private void InitializeHeightScaleDetermination()
        {
            // default values for one step transformation are taken from the WGS84 points
            if (selectedTransformationMethod == TransformationMethod.OneStep)
            {
                var currentSelectedScalePointId = TransformationWizardContext.WGS84TechnicalPoints?.FirstOrDefault();
                var sourcePointId = TransformationWizardContext.TransformationViewModel
                    ?.ControlPointPairs?.FirstOrDefault()?.SourcePoint
                    ?.PointId;

                switch (selectedHeightScaleDeterminationKind)
                {
                    case ScaleDeterminationKind.ByPoint:
                        // Prefers the technical point whose id equals the first control pair's
                        // source id. It falls back to the first technical point when that id is
                        // empty or has no match, so source "P7" with no "P7" among the points
                        // yields the first point. The result is null when the point list is null
                        // or empty.
                        selectedHeightScalePoint = string.IsNullOrEmpty(sourcePointId)
                            ? currentSelectedScalePointId
                            : TransformationWizardContext.WGS84TechnicalPoints?
                                .FirstOrDefault(p => p.PointId == sourcePointId)
                              ?? currentSelectedScalePointId;
                        NotifyOfPropertyChange("SelectedHeightScalePoint");
                        break;
                    case ScaleDeterminationKind.ByHeight:
                        // Falls back to zero when there is no WGS84 technical point.
                        selectedHeightScaleHeight = currentSelectedScalePointId?.WGS84EllipsoidalHeight ?? 0;
                        break;
                }
            }
            // specify default values for two step transformation
            else if (selectedTransformationMethod == TransformationMethod.TwoStep)
            {
                var localSelectedScalePointId = TransformationWizardContext.LocalTechnicalPoints?.FirstOrDefault();
                var destinationPointId = TransformationWizardContext.TransformationViewModel
                    ?.ControlPointPairs?.FirstOrDefault()?.DestinationPoint
                    ?.PointId;

                switch (selectedHeightScaleDeterminationKind)
                {
                    case ScaleDeterminationKind.ByPoint:
                        // Same matching as the one-step case, but against the local points and the
                        // destination id.
                        selectedHeightScalePoint = string.IsNullOrEmpty(destinationPointId)
                            ? localSelectedScalePointId
                            : TransformationWizardContext.LocalTechnicalPoints?
                                .FirstOrDefault(p => p.PointId == destinationPointId)
                              ?? localSelectedScalePointId;
                        NotifyOfPropertyChange("SelectedHeightScalePoint");
                        break;
                    case ScaleDeterminationKind.ByHeight:
                        // Uses the local grid Z, or zero when the point or its grid position is
                        // missing.
                        selectedHeightScaleHeight = localSelectedScalePointId?.LocalGridPosition?.Z ?? 0;
                        break;
                }
            }
        }

        private void InitializeRotationDetermination()
        {
            var currentFirstRotationPointId = TransformationWizardContext.WGS84TechnicalPoints?.FirstOrDefault();
            var sourcePointId = TransformationWizardContext.TransformationViewModel
                ?.ControlPointPairs?.FirstOrDefault()?.SourcePoint
                ?.PointId;

            switch (selectedRotationDeterminationKind)
            {
                case RotationDeterminationKind.ByTransformationSet:
                    // An already chosen set is kept; the first available set is used only when
                    // none is chosen, and stays null when there are no sets.
                    selectedRotationTransformationSet = selectedRotationTransformationSet
                        ?? TransformationSets.FirstOrDefault();
                    selectedRotationFirstPoint = string.IsNullOrEmpty(sourcePointId)
                        ? currentFirstRotationPointId
                        : TransformationWizardContext.WGS84TechnicalPoints?
                            .FirstOrDefault(p => p.PointId == sourcePointId)
                          ?? currentFirstRotationPointId;
                    NotifyOfPropertyChange("SelectedRotationFirstPoint");
                    break;
                case RotationDeterminationKind.ByTwoPoints:
                    selectedRotationFirstPoint = string.IsNullOrEmpty(sourcePointId)
                        ? currentFirstRotationPointId
                        : TransformationWizardContext.WGS84TechnicalPoints?
                            .FirstOrDefault(p => p.PointId == sourcePointId)
                          ?? currentFirstRotationPointId;
                    // The second point is the first technical point whose id differs from the
                    // source id. With points A and B and source A, the first point is A and the
                    // second is B. With an empty source id, both fall back to the same first
                    // point.
                    selectedRotationSecondPoint = string.IsNullOrEmpty(sourcePointId)
                        ? currentFirstRotationPointId
                        : TransformationWizardContext.WGS84TechnicalPoints?
                            .FirstOrDefault(p => p.PointId != sourcePointId)
                          ?? currentFirstRotationPointId;
                    NotifyOfPropertyChange("SelectedRotationFirstPoint");
                    NotifyOfPropertyChange("SelectedRotationSecondPoint");
                    break;
            }
        }

        private void InitializeScaleDetermination()
        {
            // Only two-step remaps the kinds. For one-step, the height and grid kinds keep their
            // current values before the initializers run.
            if (selectedTransformationMethod == TransformationMethod.TwoStep)
            {
                var currentSelectedScale = selectedScaleDeterminationKind;

                // A ground point scale is worked out per point for both height and grid, and
                // NotApplicable switches both off. Any other kind leaves them unchanged.
                if (currentSelectedScale == ScaleDeterminationKind.ByGroundPoint)
                {
                    selectedHeightScaleDeterminationKind = ScaleDeterminationKind.ByPoint;
                    selectedGridScaleDeterminationKind = ScaleDeterminationKind.ByPoint;
                }
                else if (currentSelectedScale == ScaleDeterminationKind.NotApplicable)
                {
                    selectedHeightScaleDeterminationKind = ScaleDeterminationKind.None;
                    selectedGridScaleDeterminationKind = ScaleDeterminationKind.None;
                }
            }

            InitializeHeightScaleDetermination();
            InitializeGridScaleDetermination();
        }

        private bool IsCoordinateSystemNameUnique()
        {
            // Without an IPerspective there is nothing to compare against, so the name counts as
            // unique.
            var perspective = TransformationWizardContext.Perspective as IPerspective;
            if (perspective == null)
            {
                return true;
            }

            // The names are loaded once into the field; later calls reuse that list rather than
            // querying again.
            if (existingCoordinateSystemNames == null)
            {
                existingCoordinateSystemNames = perspective.QueryCache.TransformationSets.Select(t => t.Name).ToList();
            }

            // Exact, case-sensitive comparison against the names of the cached transformation
            // sets.
            return !existingCoordinateSystemNames.Any(n => n == CoordinateSystemName);
        }

        private void OnAcceptSelectGroundBasePoint(object sender)
        {
            // OnOk runs before the selection is read from the flyout.
            SelectGroundBasePointFlyoutViewModel?.OnOk();

            var selectedPointViewModel = SelectGroundBasePointFlyoutViewModel?.SelectedPointViewModel?.Value;

            if (selectedPointViewModel != null)
            {
                groundBaseEasting = selectedPointViewModel.Easting;
                groundBaseNorthing = selectedPointViewModel.Northing;
                // Falls back to the orthometric height when the ellipsoidal height is NaN.
                groundBaseEllipsoidalHeight = double.IsNaN(selectedPointViewModel.EllipsoidalHeight) ? selectedPointViewModel.OrthometricHeight : selectedPointViewModel.EllipsoidalHeight;
                // Latitude and longitude become NaN when the point has no local ellipsoidal
                // position.
                groundBaseLatitude = selectedPointViewModel.LocalEllipsoidalPosition?.X ?? double.NaN;
                groundBaseLongitude = selectedPointViewModel.LocalEllipsoidalPosition?.Y ?? double.NaN;

                // Recomputes only when a point was actually picked; otherwise the flyout just
                // closes.
                DetermineTransformation();
            }

            // Closing and resetting happen whether or not a point was selected.
            IsSelectGroundBasePointFlyoutOpen = false;
            SelectGroundBasePointFlyoutViewModel?.Reset(true);
        }

        private void OnCancelSelectGroundBasePoint(object sender)
        {
            // Cancel leaves the ground base fields and the transformation as they were.
            SelectGroundBasePointFlyoutViewModel?.OnCancel();
            SelectGroundBasePointFlyoutViewModel?.Reset(true);
            IsSelectGroundBasePointFlyoutOpen = false;
        }

        #endregion
    }
}
