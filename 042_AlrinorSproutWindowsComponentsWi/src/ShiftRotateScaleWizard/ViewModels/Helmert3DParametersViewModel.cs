/*
 * Presents the parameters of a Helmert3DViewModel through the wizard's generic first/second/third
 * value properties. The first and second values map to the X and Y components or to Y and X,
 * depending on CoordinateOrder, while the third always maps to Z. Setters write through to the
 * wrapped view model and raise a change notification only when the value actually differs. The
 * reset and computation-kind methods prepare parameters for manual entry or for solving from point
 * pairs, and adjust the rotation solve flags. UpdateResults applies the resulting Helmert3D
 * forward to cloned technical points and records each original point with its transformed clone.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
    /// <summary>
    /// Wizard parameter view model for a 3D Helmert transformation; the Helmert3DViewModel given at
    /// construction holds every value it reads and writes.
    /// </summary>
    public sealed class Helmert3DParametersViewModel : TransformationParametersViewModel
    {
        /// <summary>
        /// The wrapped parameter model; every property below reads from or writes to it, so this
        /// class keeps no parameter values of its own.
        /// </summary>
        private readonly Helmert3DViewModel transformationParamViewModel;

        /// <summary>
        /// Rejects a null parameter model up front, because every property and method dereferences
        /// it without a further check.
        /// </summary>
        internal Helmert3DParametersViewModel(ShiftRotateScaleWizardContext shiftRotateScaleWizardContext, Helmert3DViewModel transformationParamViewModel)
            : base(shiftRotateScaleWizardContext)
        {
            if (transformationParamViewModel == null)
                throw new ArgumentNullException(nameof(transformationParamViewModel));

            this.transformationParamViewModel = transformationParamViewModel;
        }

        /// <summary>
        /// With CoordinateOrder Xyz this is RotationX, and with Yxz it is RotationY; the getter
        /// treats every order other than Xyz like Yxz. For example, under Yxz, setting it to 2.5
        /// writes RotationY = 2.5, and SecondValueRotation then reads RotationX.
        /// </summary>
        public override double FirstValueRotation
        {
            get { return (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.RotationX : transformationParamViewModel.RotationY; }
            set
            {
                // The setter writes only for the two listed orders; for any other CoordinateOrder
                // value, the assignment changes nothing and raises no notification.
                switch (CoordinateOrder)
                {
                    case CoordinateOrder.Xyz:
                        // object.Equals on doubles treats NaN as equal to NaN, so assigning NaN
                        // over NaN raises no notification, while 0.0 over NaN does.
                        if (!Equals(transformationParamViewModel.RotationX, value))
                        {
                            transformationParamViewModel.RotationX = value;
                            NotifyOfPropertyChange(nameof(FirstValueRotation));
                        }
                        break;
                    case CoordinateOrder.Yxz:
                        if (!Equals(transformationParamViewModel.RotationY, value))
                        {
                            transformationParamViewModel.RotationY = value;
                            NotifyOfPropertyChange(nameof(FirstValueRotation));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Follows the same X/Y swap as FirstValueRotation, applied to the rotation origin
        /// components.
        /// </summary>
        public override double FirstValueRotationOrigin
        {
            get { return (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.RotationOriginX : transformationParamViewModel.RotationOriginY; }
            set
            {
                switch (CoordinateOrder)
                {
                    case CoordinateOrder.Xyz:
                        if (!Equals(transformationParamViewModel.RotationOriginX, value))
                        {
                            transformationParamViewModel.RotationOriginX = value;
                            NotifyOfPropertyChange(nameof(FirstValueRotationOrigin));
                        }
                        break;
                    case CoordinateOrder.Yxz:
                        if (!Equals(transformationParamViewModel.RotationOriginY, value))
                        {
                            transformationParamViewModel.RotationOriginY = value;
                            NotifyOfPropertyChange(nameof(FirstValueRotationOrigin));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Follows the same X/Y swap as FirstValueRotation, applied to the shift components.
        /// </summary>
        public override double FirstValueShift
        {
            get { return (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.ShiftX : transformationParamViewModel.ShiftY; }
            set
            {
                switch (CoordinateOrder)
                {
                    case CoordinateOrder.Xyz:
                        if (!Equals(transformationParamViewModel.ShiftX, value))
                        {
                            transformationParamViewModel.ShiftX = value;
                            NotifyOfPropertyChange(nameof(FirstValueShift));
                        }
                        break;
                    case CoordinateOrder.Yxz:
                        if (!Equals(transformationParamViewModel.ShiftY, value))
                        {
                            transformationParamViewModel.ShiftY = value;
                            NotifyOfPropertyChange(nameof(FirstValueShift));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Always true here, because a 3D Helmert transformation carries a rotation about each of
        /// the three axes.
        /// </summary>
        public override bool Has3DRotations => true;

        /// <summary>
        /// Scale is independent of the coordinate order, so it passes straight through with the
        /// same change check as the other setters.
        /// </summary>
        public override double Scale
        {
            get { return transformationParamViewModel.Scale; }
            set
            {
                if (!Equals(transformationParamViewModel.Scale, value))
                {
                    transformationParamViewModel.Scale = value;
                    NotifyOfPropertyChange(nameof(Scale));
                }
            }
        }

        /// <summary>
        /// Mirror of FirstValueRotation: RotationY under Xyz and RotationX otherwise, so the first
        /// and second values always name different axes.
        /// </summary>
        public override double SecondValueRotation
        {
            get { return (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.RotationY : transformationParamViewModel.RotationX; }
            set
            {
                switch (CoordinateOrder)
                {
                    case CoordinateOrder.Xyz:
                        if (!Equals(transformationParamViewModel.RotationY, value))
                        {
                            transformationParamViewModel.RotationY = value;
                            NotifyOfPropertyChange(nameof(SecondValueRotation));
                        }
                        break;
                    case CoordinateOrder.Yxz:
                        if (!Equals(transformationParamViewModel.RotationX, value))
                        {
                            transformationParamViewModel.RotationX = value;
                            NotifyOfPropertyChange(nameof(SecondValueRotation));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of FirstValueRotationOrigin: RotationOriginY under Xyz and RotationOriginX
        /// otherwise.
        /// </summary>
        public override double SecondValueRotationOrigin
        {
            get { return (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.RotationOriginY : transformationParamViewModel.RotationOriginX; }
            set
            {
                switch (CoordinateOrder)
                {
                    case CoordinateOrder.Xyz:
                        if (!Equals(transformationParamViewModel.RotationOriginY, value))
                        {
                            transformationParamViewModel.RotationOriginY = value;
                            NotifyOfPropertyChange(nameof(SecondValueRotationOrigin));
                        }
                        break;
                    case CoordinateOrder.Yxz:
                        if (!Equals(transformationParamViewModel.RotationOriginX, value))
                        {
                            transformationParamViewModel.RotationOriginX = value;
                            NotifyOfPropertyChange(nameof(SecondValueRotationOrigin));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of FirstValueShift: ShiftY under Xyz and ShiftX otherwise.
        /// </summary>
        public override double SecondValueShift
        {
            get { return (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.ShiftY : transformationParamViewModel.ShiftX; }
            set
            {
                switch (CoordinateOrder)
                {
                    case CoordinateOrder.Xyz:
                        if (!Equals(transformationParamViewModel.ShiftY, value))
                        {
                            transformationParamViewModel.ShiftY = value;
                            NotifyOfPropertyChange(nameof(SecondValueShift));
                        }
                        break;
                    case CoordinateOrder.Yxz:
                        if (!Equals(transformationParamViewModel.ShiftX, value))
                        {
                            transformationParamViewModel.ShiftX = value;
                            NotifyOfPropertyChange(nameof(SecondValueShift));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The standard deviations are read-only and use the same X/Y swap as their matching
        /// parameter properties; nothing in this class raises a change notification for them.
        /// </summary>
        public override double StandardDeviationFirstValueRotation => (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.StandardDeviationRotationX : transformationParamViewModel.StandardDeviationRotationY;

        public override double StandardDeviationFirstValueShift => (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.StandardDeviationShiftX : transformationParamViewModel.StandardDeviationShiftY;

        public override double StandardDeviationScale => transformationParamViewModel.StandardDeviationScale;

        public override double StandardDeviationSecondValueRotation => (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.StandardDeviationRotationY : transformationParamViewModel.StandardDeviationRotationX;

        public override double StandardDeviationSecondValueShift => (CoordinateOrder == CoordinateOrder.Xyz) ? transformationParamViewModel.StandardDeviationShiftY : transformationParamViewModel.StandardDeviationShiftX;

        /// <summary>
        /// The third values always map to the Z component, whatever the coordinate order.
        /// </summary>
        public override double StandardDeviationThirdValueRotation => transformationParamViewModel.StandardDeviationRotationZ;

        public override double StandardDeviationThirdValueShift => transformationParamViewModel.StandardDeviationShiftZ;

        /// <summary>
        /// The third rotation is RotationZ under every coordinate order, so it needs no switch.
        /// </summary>
        public override double ThirdValueRotation
        {
            get { return transformationParamViewModel.RotationZ; }
            set
            {
                if (!Equals(transformationParamViewModel.RotationZ, value))
                {
                    transformationParamViewModel.RotationZ = value;
                    NotifyOfPropertyChange(nameof(ThirdValueRotation));
                }
            }
        }

        /// <summary>
        /// The third rotation origin is RotationOriginZ under every coordinate order.
        /// </summary>
        public override double ThirdValueRotationOrigin
        {
            get { return transformationParamViewModel.RotationOriginZ; }
            set
            {
                if (!Equals(transformationParamViewModel.RotationOriginZ, value))
                {
                    transformationParamViewModel.RotationOriginZ = value;
                    NotifyOfPropertyChange(nameof(ThirdValueRotationOrigin));
                }
            }
        }

        /// <summary>
        /// The third shift is ShiftZ under every coordinate order.
        /// </summary>
        public override double ThirdValueShift
        {
            get { return transformationParamViewModel.ShiftZ; }
            set
            {
                if (!Equals(transformationParamViewModel.ShiftZ, value))
                {
                    transformationParamViewModel.ShiftZ = value;
                    NotifyOfPropertyChange(nameof(ThirdValueShift));
                }
            }
        }

        /// <summary>
        /// Prepares the parameters for the chosen way of obtaining them, then refreshes every
        /// binding. Manual entry needs concrete numbers, while solving from point pairs starts from
        /// NaN, which marks a value as not yet known.
        /// </summary>
        internal override void ResetTransformationParameters(ShiftRotateScaleKind shiftRotateScaleKind)
        {
            switch (shiftRotateScaleKind)
            {
                // For manual entry, only NaN values are replaced, so any value already entered or
                // computed is kept.
                case ShiftRotateScaleKind.Manual:
                    if (double.IsNaN(FirstValueShift))
                        FirstValueShift = 0.0;

                    if (double.IsNaN(SecondValueShift))
                        SecondValueShift = 0.0;

                    if (double.IsNaN(ThirdValueShift))
                        ThirdValueShift = 0.0;

                    if (double.IsNaN(FirstValueRotation))
                        FirstValueRotation = 0.0;

                    if (double.IsNaN(SecondValueRotation))
                        SecondValueRotation = 0.0;

                    if (double.IsNaN(ThirdValueRotation))
                        ThirdValueRotation = 0.0;

                    // Scale defaults to 1.0 rather than 0.0, because a scale of 1 leaves distances
                    // unchanged.
                    if (double.IsNaN(Scale))
                        Scale = 1.0;

                    if (double.IsNaN(FirstValueRotationOrigin))
                        FirstValueRotationOrigin = 0.0;

                    if (double.IsNaN(SecondValueRotationOrigin))
                        SecondValueRotationOrigin = 0.0;

                    if (double.IsNaN(ThirdValueRotationOrigin))
                        ThirdValueRotationOrigin = 0.0;
                    break;
                // These assign whole vectors on the wrapped model, bypassing the per-axis setters
                // and their notifications; the Refresh call below makes the view pick up the NaN
                // values.
                case ShiftRotateScaleKind.PointPairs:
                    transformationParamViewModel.Shift = Vector3D.NaN;
                    transformationParamViewModel.Rotation = Vector3D.NaN;
                    transformationParamViewModel.RotationOrigin = Vector3D.NaN;
                    transformationParamViewModel.Scale = double.NaN;
                    break;
                default:
                    // An unknown kind returns early, so it skips Refresh and leaves every value
                    // untouched.
                    return;
            }

            Refresh();
        }

        /// <summary>
        /// Decides whether the rotation is fixed or solved, and sets the three SolveRotation flags
        /// to match; rotationOrigin is the point chosen as origin, or null when none was chosen.
        /// </summary>
        internal override void UpdateByRotationComputationKind(ParameterComputationKind parameterComputationKind, ShiftRotateScaleKind shiftRotateScaleKind, ITechnicalPoint rotationOrigin)
        {
            switch (parameterComputationKind)
            {
                // With no rotation computation, the rotation and its origin are pinned to zero,
                // and all three axes are removed from the solve options.
                case ParameterComputationKind.None:
                    transformationParamViewModel.Rotation = Vector3D.Zero;
                    transformationParamViewModel.RotationOrigin = Vector3D.Zero;

                    TransformationCalculationOptions &= ~TransformationCalculationOptions.SolveRotationX;
                    TransformationCalculationOptions &= ~TransformationCalculationOptions.SolveRotationY;
                    TransformationCalculationOptions &= ~TransformationCalculationOptions.SolveRotationZ;
                    break;
                default:
                    // When the rotation is computed without a chosen origin point, a partly NaN
                    // origin is made wholly NaN. The break then leaves the switch at this point,
                    // so the solve flags below are not changed in this case.
                    if ((parameterComputationKind == ParameterComputationKind.Compute) && (rotationOrigin == null))
                    {
                        Vector3D oldRotationOrigin = transformationParamViewModel.RotationOrigin;

                        if (oldRotationOrigin.IsPartialNaN)
                        {
                            transformationParamViewModel.RotationOrigin = Vector3D.NaN;
                            break;
                        }
                    }

                    // Point-pair solving starts from unknown values, so the rotation and origin
                    // are cleared to NaN before the solver fills them.
                    if (shiftRotateScaleKind == ShiftRotateScaleKind.PointPairs)
                    {
                        transformationParamViewModel.Rotation = Vector3D.NaN;
                        transformationParamViewModel.RotationOrigin = Vector3D.NaN;
                    }

                    // Turns on solving for all three rotation axes; the bitwise OR leaves the
                    // other option flags as they were.
                    TransformationCalculationOptions |= TransformationCalculationOptions.SolveRotationX;
                    TransformationCalculationOptions |= TransformationCalculationOptions.SolveRotationY;
                    TransformationCalculationOptions |= TransformationCalculationOptions.SolveRotationZ;
                    break;
            }

            Refresh();
        }

        /// <summary>
        /// Builds a transformation from the current Helmert3D, if the wrapped model holds one, and
        /// fills the wizard result with each original point paired with a transformed copy. When
        /// BoxedObject is not a Helmert3D, the previous results stay unchanged.
        /// </summary>
        internal override void UpdateResults()
        {
            Helmert3D helmert3D = transformationParamViewModel.BoxedObject as Helmert3D;

            if (helmert3D != null)
            {
                Transformation transformation = new Transformation()
                {
                    Name = "Helmert3D",
                    TransformationParam = helmert3D
                };

                // The result keeps the same Helmert3D instance that is placed in the
                // Transformation above.
                ShiftRotateScaleResult.TransformationParameters = helmert3D;

                TranformationEvaluator tranformationEvaluator = new TranformationEvaluator(transformation);

                try
                {
                    // Clears the earlier results before the loop, so a repeated call does not add
                    // duplicate pairs.
                    ShiftRotateScaleResult.TechnicalPoints.Clear();

                    foreach (IEntity entity in ShiftRotateScaleWizardContext.Entities)
                    {
                        ITechnicalPoint oldTechnicalPoint = entity as ITechnicalPoint;

                        if (oldTechnicalPoint != null)
                        {
                            // The point is cloned and the clone is changed, so the original entity
                            // keeps its coordinates and can serve as the key of the result pair.
                            ITechnicalPoint newTechnicalPoint = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(entity) as ITechnicalPoint;

                            if (newTechnicalPoint != null)
                            {
                                IPosition position = (IPosition)newTechnicalPoint.Position;

                                // Only positions in a local grid with orthometric heights are
                                // transformed. Other points are skipped entirely and do not appear
                                // in the results.
                                if (position.IsLocalGrid() && position.IsHeightOrthometric())
                                {
                                    double x;
                                    double y;
                                    double z;

                                    // The forward conformal 3D transform maps the clone's X, Y and
                                    // Z to new values, which are written back onto the clone's
                                    // position.
                                    tranformationEvaluator.Conformal3DApplyForward(position.X, position.Y, position.Z, out x, out y, out z);

                                    position.X = x;
                                    position.Y = y;
                                    position.Z = z;

                                    ShiftRotateScaleResult.TechnicalPoints.Add(oldTechnicalPoint, newTechnicalPoint);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The finally block releases the evaluator even if cloning or transforming
                    // throws partway through the loop.
                    if (tranformationEvaluator != null)
                        tranformationEvaluator.Dispose();
                }
            }
        }

        /// <summary>
        /// The rotation flyout supplies a single angle. It becomes the third (Z) rotation, and the
        /// other two rotations are set to zero; a null flyout changes nothing.
        /// </summary>
        internal override void UpdateRotation(ComputeRotationFlyoutViewModel computeRotationFlyoutViewModel)
        {
            if (computeRotationFlyoutViewModel != null)
            {
                FirstValueRotation = 0.0;
                SecondValueRotation = 0.0;
                ThirdValueRotation = computeRotationFlyoutViewModel.Rotation;
            }
        }

        /// <summary>
        /// Takes the rotation origin from a technical point's local grid position in the current
        /// Perspective. Nothing changes when the point is null or has no local grid position.
        /// </summary>
        internal override void UpdateRotationOrigin(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint != null)
            {
                ExtendedPosition extendedPosition = new ExtendedPosition(technicalPoint, Perspective);
                IPosition localGridPosition = extendedPosition.LocalGridPosition;

                if (localGridPosition != null)
                {
                    // Missing components fall back to 0.0. For example, a point with X 100 and Y
                    // 200 but no height gives the origin (100, 200, 0).
                    transformationParamViewModel.RotationOrigin = new Vector3D((localGridPosition.HasXY() ? localGridPosition.X : 0.0),
                                                                               (localGridPosition.HasXY() ? localGridPosition.Y : 0.0),
                                                                               (localGridPosition.HasZ() ? localGridPosition.Z : 0.0));

                    // The vector was assigned directly on the wrapped model, so the three per-axis
                    // properties are announced here by hand.
                    NotifyOfPropertyChange(nameof(FirstValueRotationOrigin));
                    NotifyOfPropertyChange(nameof(SecondValueRotationOrigin));
                    NotifyOfPropertyChange(nameof(ThirdValueRotationOrigin));
                }
            }
        }

        /// <summary>
        /// Goes through the Scale setter, so a notification is raised only when the value changes.
        /// </summary>
        internal override void UpdateScale(ComputeScaleFlyoutViewModel computeScaleFlyoutViewModel)
        {
            if (computeScaleFlyoutViewModel != null)
                Scale = computeScaleFlyoutViewModel.Scale;
        }

        /// <summary>
        /// The shift flyout gives two planar shifts and a height difference; the height difference
        /// becomes the third (Z) shift.
        /// </summary>
        internal override void UpdateShift(ComputeShiftFlyoutViewModel computeShiftFlyoutViewModel)
        {
            if (computeShiftFlyoutViewModel != null)
            {
                FirstValueShift = computeShiftFlyoutViewModel.FirstValueShift;
                SecondValueShift = computeShiftFlyoutViewModel.SecondValueShift;
                ThirdValueShift = computeShiftFlyoutViewModel.DeltaHeight;
            }
        }
    }
}
