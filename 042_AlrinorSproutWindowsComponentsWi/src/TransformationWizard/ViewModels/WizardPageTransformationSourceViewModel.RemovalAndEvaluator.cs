/*
 * Removes control point pairs from the transformation source page and converts positions into a
 * local Cartesian frame through a lazily built transformation set evaluator. Remove takes either
 * one grid row passed as the command argument or, for any other argument, the current selection.
 * Each pair is detached from both the model list and the grid list, and then the transformation is
 * determined again and every binding is refreshed. TryConvertToLocalCartesian builds the evaluator
 * on first need, converts the position, and overwrites its coordinates, quality and CRS in place.
 * Once the creation flag is set, later calls reuse whatever evaluator exists, which may be null.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
    {
        #region Methods

        /// <summary>
        /// A grid row argument removes just that row; any other argument, including null, removes
        /// the selected rows.
        /// </summary>
        private void Remove(object obj)
        {
            switch (obj)
            {
                case ControlPointPairGridViewModel controlPointPairGridViewModel:
                    this.RemoveControlPointPair(controlPointPairGridViewModel);
                    break;
                default:
                    // With nothing selected the method returns here, so neither re-evaluation nor
                    // Refresh runs.
                    if (this.SelectedControlPointPair == null)
                    {
                        return;
                    }

                    if (this.SelectedControlPointPairs.ToList().Count == 1)
                    {
                        this.RemoveControlPointPair(this.SelectedControlPointPair);
                        break;
                    }

                    // The selection is copied to a list first, so the loop does not enumerate the
                    // selection while rows are being removed.
                    foreach (var controlPointPairGridViewModel in this.SelectedControlPointPairs.ToList())
                    {
                        this.RemoveControlPointPair(controlPointPairGridViewModel);
                    }

                    break;
            }

            // Fewer pairs can make the transformation undeterminable, so validity is recomputed
            // after every removal; Refresh then notifies the view that all properties changed.
            this.isValidTransformationDetermination = this.TryDetermineTransformation();
            this.Refresh();
        }

        private void RemoveControlPointPair(ControlPointPairGridViewModel selectedControlPointPairGridViewModel)
        {
            // Unsubscribing first stops the removed row from calling OnControlPointUsageChanged
            // after it has left the page.
            selectedControlPointPairGridViewModel.PropertyChanged -= this.OnControlPointUsageChanged;
            // The model list and the grid rows must be kept in step, so both are updated.
            this.controlPointPairs.Remove(selectedControlPointPairGridViewModel.ControlPointPair);
            this.ControlPointPairGridViewModels.Remove(selectedControlPointPairGridViewModel);
        }

        /// <summary>
        /// The position is changed in place, so the caller's object holds the new values. The
        /// method returns false when the position has no CRS and the method is not Helmert, when no
        /// evaluator exists, or when the conversion fails.
        /// </summary>
        private bool TryConvertToLocalCartesian(ref IPosition position)
        {
            // A position without a CRS is accepted only for the Helmert method.
            if (position.CRS == null && this.selectedTransformationMethod != TransformationMethod.Helmert)
            {
                return false;
            }

            if (position.IsLocalCartesian())
            {
                return true;
            }

            this.TryCreateTransformationSetEvaluator();
            if (this.transformationSetEvaluator == null)
            {
                Logger.Error("Unable to evaluate transformation set due to invalid transformation settings.");
                return false;
            }

            IPosition convertedPosition = null!;
            // With a CSCS model that uses Cartesian shifts, the target is WGS84 Cartesian rather
            // than local Cartesian.
            var isConverted = this.hasCartesianShiftsCscsModel
                                  ? this.transformationSetEvaluator.ToWGS84Cartesian(position, out convertedPosition)
                                  : this.transformationSetEvaluator.ToLocalCartesian(position, out convertedPosition);
            if (!isConverted)
            {
                return false;
            }

            position.X = convertedPosition.X;
            position.Y = convertedPosition.Y;
            position.Z = convertedPosition.Z;

            var quality = position.Quality;
            var convertedQuality = convertedPosition.Quality;
            // The position's quality is only updated if it already has one. Missing converted
            // quality sets every value to NaN, so no values from the old frame remain.
            if (quality != null)
            {
                if (convertedQuality != null)
                {
                    quality.MeanError = convertedQuality.MeanError;
                    quality.Q11 = convertedQuality.Q11;
                    quality.Q12 = convertedQuality.Q12;
                    quality.Q13 = convertedQuality.Q13;
                    quality.Q22 = convertedQuality.Q22;
                    quality.Q23 = convertedQuality.Q23;
                    quality.Q33 = convertedQuality.Q33;
                }
                else
                {
                    quality.MeanError = double.NaN;
                    quality.Q11 = double.NaN;
                    quality.Q12 = double.NaN;
                    quality.Q13 = double.NaN;
                    quality.Q22 = double.NaN;
                    quality.Q23 = double.NaN;
                    quality.Q33 = double.NaN;
                }
            }

            var positionCrs = position.CRS;
            var convertedCrs = convertedPosition.CRS;
            // A position without a CRS, which only Helmert allows, gets its coordinates converted
            // but keeps a null CRS.
            if (positionCrs == null)
            {
                return true;
            }

            // The converted CRS is copied only when it exists and no Cartesian-shift CSCS model is
            // active. Otherwise the CRS falls back to Cartesian, Local datum and the selected
            // height kind, for example when hasCartesianShiftsCscsModel is true.
            if (convertedCrs != null && !this.hasCartesianShiftsCscsModel)
            {
                positionCrs.CoordinateSystem = convertedCrs.CoordinateSystem;
                positionCrs.GeodeticDatum = convertedCrs.GeodeticDatum;
                positionCrs.HeightKind = convertedCrs.HeightKind;
                return true;
            }

            positionCrs.CoordinateSystem = CoordinateSystemKind.Cartesian;
            positionCrs.GeodeticDatum = GeodeticDatumKind.Local;
            positionCrs.HeightKind = this.selectedHeightKind;
            return true;
        }

        private void TryCreateTransformationSetEvaluator()
        {
            if (this.hasTriedToCreateTransformationSetEvaluator)
            {
                return;
            }

            // The flag is set before any check, so a non-Helmert method leads to no retry. The
            // evaluator then stays as it was, and TryConvertToLocalCartesian logs an error
            // whenever it is null.
            this.hasTriedToCreateTransformationSetEvaluator = true;

            if (this.selectedTransformationMethod != TransformationMethod.Helmert)
            {
                return;
            }

            // Placeholder empty entries count as no choice. A null selection makes the comparison
            // false as well, which gives null.
            var projection = this.TransformationWizardContext.TransformationSettings.SelectedProjection?.IsOneOf(TransformationWizardContext.EmptyProjection) == false
                                 ? this.TransformationWizardContext.TransformationSettings.SelectedProjection
                                 : null;

            var ellipsoid = this.TransformationWizardContext.TransformationSettings.SelectedEllipsoid?.IsOneOf(TransformationWizardContext.EmptyEllipsoid) == false
                                ? this.TransformationWizardContext.TransformationSettings.SelectedEllipsoid
                                : null;

            var geoidModel = this.TransformationWizardContext.TransformationSettings.SelectedGeoidModel?.IsOneOf(TransformationWizardContext.EmptyGeoidModel) == false
                                 ? this.TransformationWizardContext.TransformationSettings.SelectedGeoidModel
                                 : null;

            // A geoid model whose local file name cannot be set is left out instead of failing the
            // whole set.
            if (geoidModel != null && !TrySetGeoidModelLocalFileName(ref geoidModel))
            {
                geoidModel = null;
            }

            // The CSCS model is compared with object.Equals against its placeholder instead of
            // IsOneOf.
            var cscsModel = this.TransformationWizardContext.TransformationSettings.SelectedCscsModel != null &&
                            !object.Equals(
                                    this.TransformationWizardContext.TransformationSettings.SelectedCscsModel,
                                    TransformationWizardContext.EmptyCscsModel)
                                ? this.TransformationWizardContext.TransformationSettings.SelectedCscsModel
                                : null;

            if (cscsModel != null && !TrySetCscsModelLocalFileName(ref cscsModel))
            {
                cscsModel = null;
            }

            // Any earlier evaluator is disposed before it is replaced.
            if (this.transformationSetEvaluator != null)
            {
                this.transformationSetEvaluator.Dispose();
                this.transformationSetEvaluator = null;
            }

            var transformationSet = new TransformationSet
                                    {
                                        Ellipsoid = ellipsoid,
                                        Projection = projection,
                                        GeoidModel = geoidModel,
                                        CscsModel = cscsModel,
                                        TransformationSetKind = TransformationSetKind.IndirectToFixedSet
                                    };

            this.transformationSetEvaluator = new TransformationSetEvaluator(transformationSet);
        }

        #endregion
    }
}
