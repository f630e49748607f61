/*
 * Works out a coordinate transformation from the page's control point pairs, checks that the point
 * set suits the chosen method, and throws away the cached transformation set evaluator.
 * TryDetermineTransformation first resolves the optional geoid and CSCS models from the wizard
 * settings. It then calls the TransformationDetermination method that matches the selected method
 * and the one-point localization flag, passing the context's parameter view model as the target.
 * Finally it refreshes every grid row so the new residuals show. ValidateMatchPoints reads the
 * grid rows and the isValidTransformationDetermination flag to produce a tooltip message.
 * ClearTransformationDetermination disposes the evaluator under the taskSync lock.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Returns false without refreshing the grids in three cases: there are no pairs, the
        /// method is not Classical3D, OneStep or TwoStep, or Classical3D has no ellipsoid.
        /// Otherwise it returns the result of the determination call, and the grids are refreshed
        /// whether or not that call succeeded.
        /// </summary>
        private bool TryDetermineTransformation()
        {
            if (controlPointPairs.Count == 0)
            {
                return false;
            }

            // Null here means no geoid is applied. The empty sentinel stands for "none selected",
            // and the as cast also yields null if the selection does not implement IGeoidModel.
            IGeoidModel destinationGeoidModel = null;
            if (!Equals(TransformationWizardContext.EmptyGeoidModel, TransformationWizardContext.TransformationSettings.SelectedGeoidModel))
            {
                destinationGeoidModel = TransformationWizardContext.TransformationSettings.SelectedGeoidModel as IGeoidModel;
            }

            // If the model's local file name cannot be set, determination goes on without a geoid
            // instead of failing.
            if (destinationGeoidModel != null && !TrySetGeoidModelLocalFileName(ref destinationGeoidModel))
            {
                destinationGeoidModel = null;
            }

            ICscsModel destinationCscsModel = null;
            // When hasCartesianShiftsCscsModel is true, any selected CSCS model is ignored and
            // null is passed on.
            if (!hasCartesianShiftsCscsModel && !Equals(TransformationWizardContext.EmptyCscsModel, TransformationWizardContext.TransformationSettings.SelectedCscsModel))
            {
                destinationCscsModel = TransformationWizardContext.TransformationSettings.SelectedCscsModel as ICscsModel;
            }

            if (destinationCscsModel != null && !TrySetCscsModelLocalFileName(ref destinationCscsModel))
            {
                destinationCscsModel = null;
            }

            var transformationDetermination = new TransformationDetermination();
            TransformationMethod transformationMethod = selectedTransformationMethod;
            bool isTransformationDetermined;
            switch (transformationMethod)
            {
                case TransformationMethod.Classical3D:
                    // Classical3D cannot run without an ellipsoid, so the method returns before
                    // any determination or grid refresh.
                    if (Equals(TransformationWizardContext.EmptyEllipsoid, TransformationWizardContext.TransformationSettings.SelectedEllipsoid))
                    {
                        return false;
                    }

                    // The empty projection sentinel maps to null, so the determination runs
                    // without a projection.
                    var projection = TransformationWizardContext.EmptyProjection == TransformationWizardContext.TransformationSettings.SelectedProjection
                        ? null
                        : TransformationWizardContext.TransformationSettings.SelectedProjection as IProjection;

                    // The one-point variant takes no calculation options. If the parameter view
                    // model does not implement IHelmert3D, the as cast passes null.
                    if (!TransformationWizardContext.UseOnePointLocalizationMethod)
                        isTransformationDetermined = transformationDetermination.TryDetermineClassical3D(
                            controlPointPairs,
                            TransformationWizardContext.TransformationCalculationOptions,
                            TransformationWizardContext.TransformationSettings.SelectedEllipsoid,
                            projection,
                            destinationGeoidModel,
                            destinationCscsModel,
                            TransformationWizardContext.TransformationParamViewModel as IHelmert3D);
                    else
                        isTransformationDetermined = transformationDetermination.TryDetermineClassical3DOnePointLocalization(
                            controlPointPairs,
                            TransformationWizardContext.TransformationSettings.SelectedEllipsoid,
                            projection,
                            destinationGeoidModel,
                            destinationCscsModel,
                            TransformationWizardContext.TransformationParamViewModel as IHelmert3D);

                    // Each destination position that is neither local Cartesian nor convertible to
                    // it gets its X, Y and Z set to NaN. Its residual is also set to NaN, so the
                    // grid shows no values for that pair. Positions that pass either test are left
                    // as they are.
                    foreach (var controlPointPair in controlPointPairs)
                    {
                        IPosition destinationPosition = controlPointPair.DestinationPoint.Position;
                        if (destinationPosition.IsLocalCartesian() || TryConvertToLocalCartesian(ref destinationPosition))
                        {
                            continue;
                        }

                        destinationPosition.X = double.NaN;
                        destinationPosition.Y = double.NaN;
                        destinationPosition.Z = double.NaN;
                        controlPointPair.DestinationResidual = Alrinor.Sprout.Math.Vector3D.NaN;
                    }

                    break;
                // Only AverageHeightMode.Plane passes true for the plane flag; every other mode
                // passes false.
                case TransformationMethod.OneStep:
                    // The one-point variant fixes the rotation kind to HorizontalOffsetScale and
                    // takes the height scale at the first pair's source point. FirstOrDefault
                    // cannot be null here, because the empty-list check at the top has already
                    // returned.
                    if (!TransformationWizardContext.UseOnePointLocalizationMethod)
                        isTransformationDetermined = transformationDetermination.TryDetermineOneStep(
                            controlPointPairs,
                            TransformationWizardContext.TransformationCalculationOptions,
                            TransformationWizardContext.TransformationSettings.AverageHeightMode == AverageHeightMode.Plane,
                            destinationGeoidModel,
                            TransformationWizardContext.TransformationParamViewModel as IOnestep);
                    else
                        isTransformationDetermined = transformationDetermination.TryDetermineOneStepOnePointLocalization(
                            controlPointPairs,
                            new RotationDeterminationParam() { Kind = RotationDeterminationKind.HorizontalOffsetScale },
                            new ScaleDeterminationParam()
                            {
                                HeightScaleDeterminationParam = new ScaleDeterminationParam()
                                {
                                    Kind = ScaleDeterminationKind.PointScale,
                                    Point = TransformationWizardContext.ToTechnicalPoint(controlPointPairs.FirstOrDefault()?.SourcePoint)
                                }
                            },
                            destinationGeoidModel,
                            TransformationWizardContext.TransformationParamViewModel as IOnestep);
                    break;
                case TransformationMethod.TwoStep:
                    // Unlike OneStep, the one-point TwoStep variant fixes the overall scale at 1.
                    // It takes both the grid scale and the height scale at the first pair's
                    // destination point rather than its source point.
                    if (!TransformationWizardContext.UseOnePointLocalizationMethod)
                        isTransformationDetermined = transformationDetermination.TryDetermineTwoStep(
                            controlPointPairs,
                            TransformationWizardContext.TransformationCalculationOptions,
                            TransformationWizardContext.TransformationSettings.AverageHeightMode == AverageHeightMode.Plane,
                            destinationGeoidModel,
                            TransformationWizardContext.TransformationParamViewModel as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep);
                    else
                        isTransformationDetermined = transformationDetermination.TryDetermineTwoStepOnePointLocalization(
                            controlPointPairs,
                            new RotationDeterminationParam()
                            { Kind = Geomatics.Contracts.CoordinateSystems.RotationDeterminationKind.HorizontalOffsetScale },
                            new ScaleDeterminationParam()
                            {
                                Kind = Geomatics.Contracts.CoordinateSystems.ScaleDeterminationKind.Specify,
                                Scale = 1,
                                GridScaleDeterminationParam = new ScaleDeterminationParam()
                                {
                                    Kind = Geomatics.Contracts.CoordinateSystems.ScaleDeterminationKind.PointScale,
                                    Point = TransformationWizardContext.ToTechnicalPoint(controlPointPairs.FirstOrDefault()?.DestinationPoint)
                                },
                                HeightScaleDeterminationParam = new ScaleDeterminationParam()
                                {
                                    Kind = Geomatics.Contracts.CoordinateSystems.ScaleDeterminationKind.PointScale,
                                    Point = TransformationWizardContext.ToTechnicalPoint(controlPointPairs.FirstOrDefault()?.DestinationPoint)
                                }
                            },
                            destinationGeoidModel,
                            TransformationWizardContext.TransformationParamViewModel as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep);
                    break;

                // Any other method value counts as not determined, and the grids are not
                // refreshed.
                default:
                    return false;
            }

            // Residuals written during determination only reach the view after this refresh.
            UpdateControlPointPairGridViewModels();
            return isTransformationDetermined;
        }

        /// <summary>
        /// For each grid row, the residuals are recomputed before Refresh is called, so the view
        /// reads the new values and not stale ones.
        /// </summary>
        private void UpdateControlPointPairGridViewModels()
        {
            foreach (var grid in ControlPointPairGridViewModels)
            {
                grid.UpdateResidualsControlPointPair();
                grid.Refresh();
            }
        }

        /// <summary>
        /// An empty string means the point set is valid; any other value is tooltip text that
        /// explains why it is not. The one-point checks run first, then the checks for an empty
        /// grid and for the last determination's outcome.
        /// </summary>
        private string ValidateMatchPoints()
        {
            if (TransformationWizardContext.UseOnePointLocalizationMethod)
            {
                var transformationMethod = selectedTransformationMethod;
                switch (transformationMethod)
                {
                    case TransformationMethod.Classical3D:
                        // One-point Classical3D accepts only a single control point row.
                        if (ControlPointPairGridViewModels.Count > 1)
                        {
                            return Resources.ToolTip_InvalidTransformation;
                        }

                        break;
                    case TransformationMethod.OneStep:
                    case TransformationMethod.TwoStep:
                        // One-point OneStep and TwoStep accept up to two rows, but only if
                        // position and height come from at most one row each.
                        if (ControlPointPairGridViewModels.Count > 2)
                        {
                            return Resources.ToolTip_TooManyPoints;
                        }

                        // A PositionAndHeight row counts toward both totals. For example, one
                        // PositionAndHeight row plus one Height row gives positionRows 1 and
                        // heightRows 2, which is rejected. One Position row plus one Height row
                        // gives 1 and 1, which passes.
                        var positionAndHeightRows = ControlPointPairGridViewModels.Count(pair => pair.ControlPointUsage == Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.PositionAndHeight);
                        var positionRows = positionAndHeightRows + ControlPointPairGridViewModels.Count(pair => pair.ControlPointUsage == Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.Position);
                        var heightRows = positionAndHeightRows + ControlPointPairGridViewModels.Count(pair => pair.ControlPointUsage == Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.Height);

                        if (positionRows > 1 || heightRows > 1)
                        {
                            return Resources.ToolTip_TooManyPoints;
                        }

                        break;
                }
            }

            // With no rows there is nothing to determine, so the set is reported as invalid.
            if (ControlPointPairGridViewModels == null || ControlPointPairGridViewModels.Count == 0)
            {
                return Resources.ToolTip_InvalidTransformation;
            }

            // Even a well-formed point set is rejected when the last determination did not
            // succeed.
            if (!isValidTransformationDetermination)
            {
                return Resources.ToolTip_InvalidTransformation;
            }

            return string.Empty;
        }

        /// <summary>
        /// Drops the cached evaluator so a later step has to build one again from the current
        /// determination.
        /// </summary>
        private void ClearTransformationDetermination()
        {
            // The lock on taskSync keeps this disposal from overlapping other work that takes the
            // same lock. The busy ticket is released when the using block exits, even if Dispose
            // throws.
            lock (taskSync)
            {
                using (BusyManager.Instance.GetTicket(this.GetType(), "DetermineTransformation", Resources.BusyMessage_DetermineTransformation))
                {
                    if (transformationSetEvaluator != null)
                    {
                        transformationSetEvaluator.Dispose();
                        transformationSetEvaluator = null;
                        // Resetting this flag allows another attempt to create the evaluator after
                        // it has been cleared.
                        hasTriedToCreateTransformationSetEvaluator = false;
                    }
                }
            }
        }
    }
}
