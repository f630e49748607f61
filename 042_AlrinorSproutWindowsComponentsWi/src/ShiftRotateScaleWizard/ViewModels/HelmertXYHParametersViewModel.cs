/*
 * Adapts a Helmert XYH parameter set, held by a wrapped HelmertXYHViewModel, to the generic
 * first/second/third value slots of the shift-rotate-scale wizard, and turns those parameters into
 * transformed point results. Horizontal shift and rotation origin map to the first and second
 * slots according to CoordinateOrder. Height shift and the single rotation angle appear only in
 * the third slots, while the first and second rotation slots and the third origin slot read NaN
 * and reject writes. Setters write through to the wrapped model and notify
 * "TransformationParameters" only when the value differs. The reset and update methods prepare the
 * parameters for manual entry or point-pair computation, and UpdateResults applies them forward to
 * the wizard's entities.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
    /// <summary>
    /// This class provides read and write access to the parameters of a Helmert XYH transformation.
    /// </summary>
    public sealed class HelmertXYHParametersViewModel : TransformationParametersViewModel
    {
        #region fields

        /// <summary>
        /// Wrapped parameter model that every slot reads and writes; the base class receives only
        /// the wizard context, so all Helmert values live here.
        /// </summary>
        private readonly HelmertXYHViewModel transformationParamViewModel;

        #endregion fields

        #region constructor

        /// <summary>Initializes a new instance of the HelmertXYHParametersViewModel class.</summary>
        /// <param name="shiftRotateScaleWizardContext">An instance of a ShiftRotateScaleWizardContext.</param>
        /// <param name="transformationParamViewModel">The transformation param view model.</param>
        /// <exception cref="ArgumentNullException"><paramref name="transformationParamViewModel"/> is <b>null</b>.</exception>
        internal HelmertXYHParametersViewModel(ShiftRotateScaleWizardContext shiftRotateScaleWizardContext, HelmertXYHViewModel transformationParamViewModel)
            : base(shiftRotateScaleWizardContext)
        {
            // The slot properties and update methods dereference this model without checking it,
            // so a null model is rejected here rather than failing later.
            if (transformationParamViewModel == null)
            {
                throw new ArgumentNullException("transformationParamViewModel");
            }

            this.transformationParamViewModel = transformationParamViewModel;
        }

        #endregion constructor

        /// <summary>
        /// Gets the value of the first rotation.
        /// </summary>
        /// <value>Always <b>NaN</b>; setting the value is not supported.</value>
        public override double FirstValueRotation
        {
            // Only one rotation angle is held, and it is exposed through ThirdValueRotation, so
            // this slot reports NaN.
            get
            {
                return double.NaN;
            }

            // Writing throws NotSupportedException, so this slot must not be bound as editable.
            set
            {
                // Not Supported!
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the first two coordinate values of rotation origin.
        /// </summary>
        /// <value>The first value of rotation origin.</value>
        public override double FirstValueRotationOrigin
        {
            // Maps by coordinate order: EastingNorthing yields OriginE, and any other order yields
            // OriginN. For an origin with E=500 and N=200, this reads 500 under EastingNorthing
            // and 200 under NorthingEasting.
            get
            {
                if (CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return this.transformationParamViewModel.OriginE;
                }

                return this.transformationParamViewModel.OriginN;
            }

            // The write path tests both orders explicitly; for an order that is neither, the value
            // is dropped without notification, whereas the getter falls back to northing.
            set
            {
                if (CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    // object.Equals on boxed doubles treats NaN as equal to NaN, so writing NaN
                    // over NaN raises no notification, which a plain == comparison would not
                    // achieve.
                    if (!object.Equals(this.transformationParamViewModel.OriginN, value))
                    {
                        this.transformationParamViewModel.OriginN = value;
                        // The notification names the aggregate TransformationParameters property,
                        // so bindings to the whole parameter set refresh after any single
                        // component changes.
                        this.NotifyOfPropertyChange("TransformationParameters");
                    }

                    return;
                }

                if (CoordinateOrder == CoordinateOrder.EastingNorthing && !object.Equals(this.transformationParamViewModel.OriginE, value))
                {
                    this.transformationParamViewModel.OriginE = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Gets the first two coordinate values of shift.
        /// </summary>
        /// <value>The first two coordinate values of shift.</value>
        public override double FirstValueShift
        {
            // Uses the same order mapping as the rotation origin: with shift E=10 and N=-3, this
            // reads 10 under EastingNorthing and -3 under NorthingEasting.
            get
            {
                if (CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return this.transformationParamViewModel.ShiftE;
                }

                return this.transformationParamViewModel.ShiftN;
            }

            // Follows the same explicit-order write and NaN-aware equality check as
            // FirstValueRotationOrigin, targeting ShiftN or ShiftE.
            set
            {
                if (CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    if (!object.Equals(this.transformationParamViewModel.ShiftN, value))
                    {
                        this.transformationParamViewModel.ShiftN = value;
                        this.NotifyOfPropertyChange("TransformationParameters");
                    }

                    return;
                }

                if (CoordinateOrder == CoordinateOrder.EastingNorthing && !object.Equals(this.transformationParamViewModel.ShiftE, value))
                {
                    this.transformationParamViewModel.ShiftE = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether transformation parameters rotation has 3D elements.
        /// </summary>
        /// <value><b>true</b> if transformation parameters rotation has 3D elements; otherwise, <b>false</b>.</value>
        public override bool Has3DRotations
        {
            // Only a single rotation angle is held, so no 3D rotation elements are reported.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the scale value.
        /// </summary>
        /// <value>The scale value.</value>
        public override double Scale
        {
            // Scale does not depend on coordinate order and passes straight through to the model.
            get
            {
                return this.transformationParamViewModel.Scale;
            }

            set
            {
                if (!object.Equals(this.transformationParamViewModel.Scale, value))
                {
                    this.transformationParamViewModel.Scale = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Gets the value of the second rotation.
        /// </summary>
        /// <value>Always <b>NaN</b>; setting the value is not supported.</value>
        public override double SecondValueRotation
        {
            // Unused like the first rotation slot: it reads NaN and throws on write.
            get
            {
                return double.NaN;
            }

            set
            {
                // Not Supported!
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the second two coordinate values of rotation origin.
        /// </summary>
        /// <value>The second two coordinate values of rotation origin.</value>
        public override double SecondValueRotationOrigin
        {
            // Returns the component not shown first, so the first and second slots together cover
            // both E and N in either order.
            get
            {
                if (CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return this.transformationParamViewModel.OriginN;
                }

                return this.transformationParamViewModel.OriginE;
            }

            // Mirrors the FirstValueRotationOrigin setter with the axes swapped: OriginE under
            // NorthingEasting, OriginN under EastingNorthing, and nothing for any other order.
            set
            {
                if (CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    if (!object.Equals(this.transformationParamViewModel.OriginE, value))
                    {
                        this.transformationParamViewModel.OriginE = value;
                        this.NotifyOfPropertyChange("TransformationParameters");
                    }

                    return;
                }

                if (CoordinateOrder == CoordinateOrder.EastingNorthing && !object.Equals(this.transformationParamViewModel.OriginN, value))
                {
                    this.transformationParamViewModel.OriginN = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Gets the second two coordinate values of shift.
        /// </summary>
        /// <value>The second two coordinate values of shift.</value>
        public override double SecondValueShift
        {
            // Returns the shift component not shown first; with E=10 and N=-3 under
            // EastingNorthing, this reads -3.
            get
            {
                if (CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return this.transformationParamViewModel.ShiftN;
                }

                return this.transformationParamViewModel.ShiftE;
            }

            // Writes ShiftE under NorthingEasting and ShiftN under EastingNorthing, raising a
            // notification only when the stored value differs.
            set
            {
                if (CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    if (!object.Equals(this.transformationParamViewModel.ShiftE, value))
                    {
                        this.transformationParamViewModel.ShiftE = value;
                        this.NotifyOfPropertyChange("TransformationParameters");
                    }

                    return;
                }

                if (CoordinateOrder == CoordinateOrder.EastingNorthing && !object.Equals(this.transformationParamViewModel.ShiftN, value))
                {
                    this.transformationParamViewModel.ShiftN = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Gets the standard deviation of first value rotation.
        /// </summary>
        /// <value>The standard deviation of first value rotation.</value>
        public override double StandardDeviationFirstValueRotation
        {
            // An unused rotation slot has no deviation, so NaN is returned.
            get
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation of first value of shift.
        /// </summary>
        /// <value>The standard deviation of first value of shift.</value>
        public override double StandardDeviationFirstValueShift
        {
            // Picks a component of StandardDeviationShift by coordinate order: Y under
            // EastingNorthing and X otherwise. The second-slot getter picks the other component.
            get
            {
                if (CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return this.transformationParamViewModel.StandardDeviationShift.Y;
                }

                return this.transformationParamViewModel.StandardDeviationShift.X;
            }
        }

        /// <summary>
        /// Gets the standard deviation of scale.
        /// </summary>
        /// <value>The standard deviation of scale.</value>
        public override double StandardDeviationScale
        {
            get
            {
                return this.transformationParamViewModel.StandardDeviationScale;
            }
        }

        /// <summary>
        /// Gets the standard deviation of second value rotation.
        /// </summary>
        /// <value>The standard deviation of second value rotation.</value>
        public override double StandardDeviationSecondValueRotation
        {
            get
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation of second value of shift.
        /// </summary>
        /// <value>The standard deviation of second value of shift.</value>
        public override double StandardDeviationSecondValueShift
        {
            // Returns the opposite component to StandardDeviationFirstValueShift for the same
            // order, so the two slots together expose both X and Y.
            get
            {
                if (CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return this.transformationParamViewModel.StandardDeviationShift.X;
                }

                return this.transformationParamViewModel.StandardDeviationShift.Y;
            }
        }

        /// <summary>
        /// Gets the standard deviation of third value rotation.
        /// </summary>
        /// <value>The standard deviation of third value rotation.</value>
        public override double StandardDeviationThirdValueRotation
        {
            // Reported in the third slot, matching where ThirdValueRotation exposes the angle
            // itself.
            get
            {
                return this.transformationParamViewModel.StandardDeviationRotation;
            }
        }

        /// <summary>
        /// Gets the standard deviation of thirds value of shift.
        /// </summary>
        /// <value>The standard deviation of thirds value of shift.</value>
        public override double StandardDeviationThirdValueShift
        {
            // The height shift deviation sits in the third slot alongside the HeightShift value.
            get
            {
                return this.transformationParamViewModel.StandardDeviationHeightShift;
            }
        }

        /// <summary>
        /// Gets or sets the value of the third rotation.
        /// </summary>
        /// <value>The third rotation.</value>
        public override double ThirdValueRotation
        {
            // This is the only editable rotation slot, backed by the model's single Rotation
            // value.
            get
            {
                return this.transformationParamViewModel.Rotation;
            }

            set
            {
                if (!object.Equals(this.transformationParamViewModel.Rotation, value))
                {
                    this.transformationParamViewModel.Rotation = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Gets or sets the third two coordinate values of rotation origin.
        /// </summary>
        /// <value>The third value of rotation origin.</value>
        public override double ThirdValueRotationOrigin
        {
            // The rotation origin has only two components, so the third component reads NaN and
            // rejects writes.
            get
            {
                return double.NaN;
            }

            set
            {
                // Not Supported!
                throw new NotSupportedException();
            }
        }

        /// <summary>Gets or sets the thirds value of the shift.</summary>
        /// <value>The thirds value of the shift.</value>
        public override double ThirdValueShift
        {
            // The third shift slot carries the height shift, independent of coordinate order.
            get
            {
                return this.transformationParamViewModel.HeightShift;
            }

            set
            {
                if (!object.Equals(this.transformationParamViewModel.HeightShift, value))
                {
                    this.transformationParamViewModel.HeightShift = value;
                    this.NotifyOfPropertyChange("TransformationParameters");
                }
            }
        }

        /// <summary>
        /// Resets the transformation parameters depending on how the result is to be produced.
        /// </summary>
        /// <param name="shiftRotateScaleKind">A ShiftRotateScaleKind value indicating how result is to be produced.</param>
        internal override void ResetTransformationParameters(ShiftRotateScaleKind shiftRotateScaleKind)
        {
            // Manual entry replaces only NaN values with defaults (zero shift, rotation and
            // origin; unit scale), so values already entered or computed are kept. For example, a
            // shift of (NaN, 4, NaN) becomes (0, 4, 0).
            if (shiftRotateScaleKind == ShiftRotateScaleKind.Manual)
            {
                if (double.IsNaN(this.FirstValueShift))
                {
                    this.FirstValueShift = 0;
                }

                if (double.IsNaN(this.SecondValueShift))
                {
                    this.SecondValueShift = 0;
                }

                if (double.IsNaN(this.ThirdValueShift))
                {
                    this.ThirdValueShift = 0;
                }

                // Rotation and scale are assigned on the model directly and skip the per-value
                // notification that the setters raise; Refresh runs after all assignments.
                if (double.IsNaN(this.transformationParamViewModel.Rotation))
                {
                    this.transformationParamViewModel.Rotation = 0;
                }

                if (double.IsNaN(this.Scale))
                {
                    // The scale default is 1.0, whereas the other defaults are 0.
                    this.transformationParamViewModel.Scale = 1.0;
                }

                // Both origin components are filled through the order-mapped slots, so E and N are
                // covered whatever the current order.
                if (double.IsNaN(this.FirstValueRotationOrigin))
                {
                    this.FirstValueRotationOrigin = 0;
                }

                if (double.IsNaN(this.SecondValueRotationOrigin))
                {
                    this.SecondValueRotationOrigin = 0;
                }

                // The return keeps Manual from reaching the point-pair branch below.
                this.Refresh();
                return;
            }

            // Point-pair mode sets every parameter to NaN, discarding any manually entered values.
            if (shiftRotateScaleKind == ShiftRotateScaleKind.PointPairs)
            {
                this.transformationParamViewModel.Shift = Vector2D.NaN;
                this.transformationParamViewModel.HeightShift = double.NaN;
                this.transformationParamViewModel.Rotation = double.NaN;
                this.transformationParamViewModel.RotationOrigin = Vector2D.NaN;
                this.transformationParamViewModel.Scale = double.NaN;
                this.Refresh();
            }
        }

        /// <summary>
        /// Adjusts rotation state and the EnableParametersComputation flag to the chosen
        /// computation kind. None fixes rotation at 0 about a zero origin and clears the flag.
        /// Manual with no origin point and an IsPartialNaN origin sets the origin wholly to NaN and
        /// returns with the flag unchanged. Every other path sets the flag, and PointPairs first
        /// sets rotation and origin to NaN.
        /// </summary>
        internal override void UpdateByRotationComputationKind(
            ParameterComputationKind parameterComputationKind,
            ShiftRotateScaleKind shiftRotateScaleKind,
            ITechnicalPoint rotationOrigin)
        {
            if (parameterComputationKind == ParameterComputationKind.None)
            {
                this.transformationParamViewModel.Rotation = 0;
                this.transformationParamViewModel.RotationOrigin = Vector2D.Zero;
                // &= ~ clears only this bit and leaves any other calculation options as they were.
                this.TransformationCalculationOptions &= ~TransformationCalculationOptions.EnableParametersComputation;
                this.Refresh();
                return;
            }

            if (parameterComputationKind == ParameterComputationKind.Manual && rotationOrigin == null)
            {
                var vector = this.transformationParamViewModel.RotationOrigin;
                // When IsPartialNaN holds, the origin is replaced by Vector2D.NaN and the method
                // returns before the flag is set.
                if (vector.IsPartialNaN)
                {
                    this.transformationParamViewModel.RotationOrigin = Vector2D.NaN;
                    this.Refresh();
                    return;
                }
            }

            if (shiftRotateScaleKind == ShiftRotateScaleKind.PointPairs)
            {
                this.transformationParamViewModel.Rotation = double.NaN;
                this.transformationParamViewModel.RotationOrigin = Vector2D.NaN;
            }

            // |= sets only this bit; this is reached for Manual with an origin point or a vector
            // that does not hold IsPartialNaN, and for the remaining kinds other than None.
            this.TransformationCalculationOptions |= TransformationCalculationOptions.EnableParametersComputation;
            this.Refresh();
        }

        /// <summary>
        /// Updates the results.
        /// </summary>
        internal override void UpdateResults()
        {
            // The ?. access plus the as-cast make the method return quietly when the model is
            // missing or its boxed object is not a HelmertXYH, leaving earlier results as they
            // were.
            var parameters = this.transformationParamViewModel?.BoxedObject as HelmertXYH;
            if (parameters == null)
            {
                return;
            }

            // If either origin component is NaN and the rotation is 0 or NaN, a new HelmertXYH
            // built from the parameters gets a zero origin and zero rotation; the object held by
            // the model is not changed. A nonzero rotation with a NaN origin passes on unchanged.
            if (double.IsNaN(parameters.RotationOrigin.X) || double.IsNaN(parameters.RotationOrigin.Y))
            {
                if (parameters.Rotation == 0 || double.IsNaN(parameters.Rotation))
                {
                    var helmertXYH = new HelmertXYH(parameters)
                        {
                            RotationOrigin = Vector2D.Zero,
                            Rotation = 0
                        };
                    parameters = helmertXYH;
                }
            }

            // The stored result is the possibly substituted object, the same one that the
            // evaluator below receives.
            this.ShiftRotateScaleResult.TransformationParameters = parameters;

            // The evaluator is disposed once every entity has been processed.
            using (var helmertEvaluator = new HelmertXYHEvaluator(parameters))
            {
                // Clearing first means each call rebuilds the point results from scratch instead
                // of appending to them.
                this.ShiftRotateScaleResult.TechnicalPoints.Clear();
                foreach (var entity in this.ShiftRotateScaleWizardContext.Entities)
                {
                    var technicalPoint = entity as ITechnicalPoint;
                    if (technicalPoint == null)
                    {
                        continue;
                    }

                    // The transform writes into a clone; the result pairs the original point, as
                    // key, with its transformed clone.
                    var result = entity.Clone() as ITechnicalPoint;
                    if (result == null)
                    {
                        continue;
                    }

                    var position = result.Position;
                    // Only positions on a local grid with orthometric height are transformed; any
                    // other entity is left out of the results.
                    if (!position.IsLocalGrid() || !position.IsHeightOrthometric())
                    {
                        continue;
                    }

                    double resultX = 0, resultY = 0, resultZ = 0;
                    // ApplyForward maps X, Y and Z in one call, and the outputs are written into
                    // the position taken from the clone.
                    helmertEvaluator.ApplyForward(position.X, position.Y, position.Z, out resultX, out resultY, out resultZ);
                    position.X = resultX;
                    position.Y = resultY;
                    position.Z = resultZ;
                    this.ShiftRotateScaleResult.TechnicalPoints.Add(technicalPoint, result);
                }
            }
        }

        /// <summary>
        /// A null flyout is ignored; otherwise the rotation goes through ThirdValueRotation, so the
        /// equality check and notification apply.
        /// </summary>
        internal override void UpdateRotation(ComputeRotationFlyoutViewModel computeRotationFlyoutViewModel)
        {
            if (computeRotationFlyoutViewModel == null)
            {
                return;
            }

            this.ThirdValueRotation = computeRotationFlyoutViewModel.Rotation;
        }

        /// <summary>
        /// A null point leaves the origin as it was.
        /// </summary>
        internal override void UpdateRotationOrigin(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return;
            }

            // Uses the point's local-grid position under the current Perspective, and returns
            // without change when there is none or it lacks XY.
            IPosition position = new ExtendedPosition(technicalPoint, this.Perspective).LocalGridPosition;

            if (position == null || !position.HasXY())
            {
                return;
            }

            // X and Y are taken directly from the local-grid position, without the order mapping
            // used by the origin slots.
            this.transformationParamViewModel.RotationOrigin = new Vector2D(position.X, position.Y);
            this.NotifyOfPropertyChange("TransformationParameters");
            this.NotifyOfPropertyChange("TransformationParameters");
        }

        /// <summary>
        /// A null flyout is ignored; otherwise the scale goes through the Scale setter and its
        /// change check.
        /// </summary>
        internal override void UpdateScale(ComputeScaleFlyoutViewModel computeScaleFlyoutViewModel)
        {
            if (computeScaleFlyoutViewModel == null)
            {
                return;
            }

            this.Scale = computeScaleFlyoutViewModel.Scale;
        }

        /// <summary>
        /// A null flyout is ignored, leaving the shift unchanged.
        /// </summary>
        internal override void UpdateShift(ComputeShiftFlyoutViewModel computeShiftFlyoutViewModel)
        {
            if (computeShiftFlyoutViewModel == null)
            {
                return;
            }

            // The first and second values go through the order-mapped setters, so they land on E
            // or N according to the current CoordinateOrder, while DeltaHeight becomes the height
            // shift.
            this.FirstValueShift = computeShiftFlyoutViewModel.FirstValueShift;
            this.SecondValueShift = computeShiftFlyoutViewModel.SecondValueShift;
            this.ThirdValueShift = computeShiftFlyoutViewModel.DeltaHeight;
        }
    }
}
