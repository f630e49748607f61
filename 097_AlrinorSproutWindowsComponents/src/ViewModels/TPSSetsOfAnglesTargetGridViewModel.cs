/*
 * Grid-row view model that exposes one sets-of-angles target's reduced measurement: distances,
 * angles, their standard deviations, height difference, azimuth, angle right and the target's
 * three position ordinates. Both constructors and every domain-object replacement go through
 * Update, which copies the values from the target's Reduced measurement into backing fields, or
 * resets them all to NaN when there is no target or no reduced measurement. The object reference
 * and the position are both lazy, built on first read rather than during Update. The reference is
 * an expression that reads the target at targetIndex from the instrument setup's sets-of-angles
 * application.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class TPSSetsOfAnglesTargetGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Replaced with a new lazy on every Update, so a replaced target or setup never reuses a
        /// reference built for the old one.
        /// </summary>
        FastLazy<IObjectReference> objectReference;
        TPSInstrumentSetup instrumentSetup;
        /// <summary>
        /// Subtracted from the reduced horizontal angle in Update; NaN means the raw reduced angle
        /// is shown.
        /// </summary>
        double reducedOrientation;
        ITPSSetsOfAnglesTarget setsOfAnglesTarget;
        /// <summary>
        /// Read through a field access on this inside the compiled reference expression, so the
        /// delegate picks up the index current at each call, not the value when it was compiled.
        /// </summary>
        int targetIndex;
        /// <summary>
        /// Null whenever there is no reduced measurement, which makes the three ordinate getters
        /// return NaN instead of building a position.
        /// </summary>
        FastLazy<ExtendedPosition> extendedPosition;
        double heightDifference;
        double sdVerticalAngle;
        double horizontalDistance;
        double sdHorizontalDistance;
        double slopeDistance;
        double sdSlopeDistance;
        double angleRight;
        double verticalAngle;
        double horizontalAngle;
        double azimuth;
        double sdHorizontalAngle;

        /// <summary>
        /// Runs Update immediately, so all displayed values are filled before the object is used.
        /// </summary>
        public TPSSetsOfAnglesTargetGridViewModel(DomainItemViewModelContext context, ITPSSetsOfAnglesTarget setsOfAnglesTarget, double reducedOrientation)
            : base(context, (IDomainObject)setsOfAnglesTarget)
        {
            this.setsOfAnglesTarget = setsOfAnglesTarget;
            this.reducedOrientation = reducedOrientation;

            Update();
        }

        /// <summary>
        /// Update has already run in the chained constructor before the setup and index are
        /// assigned here. This works only because the reference is lazy: CreateObjectRef reads
        /// instrumentSetup when ERef is first read, not when Update runs.
        /// </summary>
        public TPSSetsOfAnglesTargetGridViewModel(DomainItemViewModelContext context, ITPSSetsOfAnglesTarget setsOfAnglesTarget, double reducedOrientation, TPSInstrumentSetup instrumentSetup, int targetIndex)
            : this(context, setsOfAnglesTarget, reducedOrientation)
        {
            this.instrumentSetup = instrumentSetup;
            this.targetIndex = targetIndex;
        }

        public double AngleRight
        {
            get { return angleRight; }
            private set
            {
                angleRight = value;
            }
        }

        public double Azimuth
        {
            get { return azimuth; }
            private set
            {
                azimuth = value;
            }
        }

        /// <summary>
        /// Forces the lazy reference; this is null when the row has no instrument setup.
        /// </summary>
        public override IObjectReference ERef
        {
            get { return objectReference.Value; }
        }

        /// <summary>
        /// The first read of any ordinate builds the position from the target's technical point in
        /// the document's current perspective.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                if (extendedPosition == null)
                    return double.NaN;
                return extendedPosition.Value.FirstValue;
            }
        }

        public double HeightDifference
        {
            get { return heightDifference; }
            private set
            {
                heightDifference = value;
            }
        }

        public double HorizontalAngle
        {
            get { return horizontalAngle; }
            private set
            {
                horizontalAngle = value;
            }
        }

        public double HorizontalDistance
        {
            get { return horizontalDistance; }
            private set
            {
                horizontalDistance = value;
            }
        }

        public double SecondOrdinate
        {
            get
            {
                if (extendedPosition == null)
                    return double.NaN;
                return extendedPosition.Value.SecondValue;
            }
        }

        public double SdHorizontalAngle
        {
            get { return sdHorizontalAngle; }
            private set
            {
                sdHorizontalAngle = value;
            }
        }

        public double SdHorizontalDistance
        {
            get { return sdHorizontalDistance; }
            private set
            {
                sdHorizontalDistance = value;
            }
        }

        public double SdSlopeDistance
        {
            get { return sdSlopeDistance; }
            private set
            {
                sdSlopeDistance = value;
            }
        }

        public double SdVerticalAngle
        {
            get { return sdVerticalAngle; }
            private set
            {
                sdVerticalAngle = value;
            }
        }

        public double SlopeDistance
        {
            get { return slopeDistance; }
            private set
            {
                slopeDistance = value;
            }
        }

        public double ThirdOrdinate
        {
            get
            {
                if (extendedPosition == null)
                    return double.NaN;
                return extendedPosition.Value.ThirdValue;
            }
        }

        /// <summary>
        /// Read live from the target's IsActive flag rather than cached by Update; false when there
        /// is no target.
        /// </summary>
        public bool Use
        {
            get
            {
                if (setsOfAnglesTarget != null)
                    return setsOfAnglesTarget.IsActive;
                return false;
            }
        }

        public double VerticalAngle
        {
            get { return verticalAngle; }
            private set
            {
                verticalAngle = value;
            }
        }

        /// <summary>
        /// The orientation is stored before replacing the domain object because
        /// OnReplaceDomainObject recomputes every value through Update, which reads it.
        /// </summary>
        public void UpdateSetsOfAnglesTarget(TPSSetsOfAnglesTarget setsOfAnglesTarget, double reducedOrientation)
        {
            this.reducedOrientation = reducedOrientation;
            ReplaceDomainObject(setsOfAnglesTarget, setsOfAnglesTarget.Representation());
        }

        /// <summary>
        /// Setup and index are stored first so the reference created by the following Update uses
        /// the new values.
        /// </summary>
        public void UpdateSetsOfAnglesTarget(TPSSetsOfAnglesTarget setsOfAnglesTarget, double reducedOrientation, TPSInstrumentSetup instrumentSetup, int targetIndex)
        {
            this.instrumentSetup = instrumentSetup;
            this.targetIndex = targetIndex;

            UpdateSetsOfAnglesTarget(setsOfAnglesTarget, reducedOrientation);
        }

        /// <summary>
        /// The new object must implement ITPSSetsOfAnglesTarget, or the cast throws. Values are
        /// recomputed before the base implementation runs.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            setsOfAnglesTarget = (ITPSSetsOfAnglesTarget) newObject;
            Update();
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Returns null without a setup, so rows built with the three-argument constructor have no
        /// reference.
        /// </summary>
        IObjectReference CreateObjectRef()
        {
            if (instrumentSetup == null)
                return null;

            // Builds p => p.SetsOfAnglesApplication.Targets[targetIndex] by hand. The getter
            // lookups include non-public members, and the index is read from this view model's
            // field rather than baked in as a constant.
            var p = Expression.Parameter(typeof(TPSInstrumentSetup), "p");
            return ObjectReference.Create(instrumentSetup,
                Expression.Lambda<Func<TPSInstrumentSetup, ITPSSetsOfAnglesTarget>>(
                    Expression.Call(
                        Expression.Property(
                            Expression.Property(
                                p,
                                typeof(TPSInstrumentSetup).GetMethod("get_SetsOfAnglesApplication",
                                    System.Reflection.BindingFlags.NonPublic
                                        | System.Reflection.BindingFlags.Instance
                                        | System.Reflection.BindingFlags.Public,
                                    null, new Type[] { }, null)),
                            typeof(ITPSSetsOfAnglesApplication).GetMethod("get_Targets",
                                    System.Reflection.BindingFlags.NonPublic
                                        | System.Reflection.BindingFlags.Instance
                                        | System.Reflection.BindingFlags.Public,
                                    null, new Type[] { }, null)),
                        typeof(List<ITPSSetsOfAnglesTarget>).GetMethod("get_Item", new Type[] { typeof(int) }),
                    Expression.Field(Expression.Constant(this, typeof(TPSSetsOfAnglesTargetGridViewModel)), typeof(TPSSetsOfAnglesTargetGridViewModel).GetField("targetIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))), p).Compile()
                );
        }

        void Update()
        {
            // Only the factory is stored here; CreateObjectRef runs later, on the first read of
            // ERef.
            objectReference = new FastLazy<IObjectReference>(CreateObjectRef);

            if (setsOfAnglesTarget != null)
            {
                ITPSReducedMeasurement reduced = setsOfAnglesTarget.Reduced;
                if (reduced != null)
                {
                    // The lambda reads setsOfAnglesTarget.Reduced again when first evaluated
                    // instead of using the local, so it reflects whatever target the field holds
                    // at that moment.
                    extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(setsOfAnglesTarget.Reduced.TargetTechnicalPoint(), this.Context.DocumentContext.Perspective));

                    SlopeDistance = reduced.SlopeDistance;
                    HorizontalDistance = reduced.HorizontalDistance;
                    HeightDifference = reduced.HeightDifference();
                    // A NaN orientation keeps the reduced horizontal angle unchanged; any other
                    // orientation is removed with Angle.Subtract, which the code relies on for
                    // angle arithmetic.
                    if (double.IsNaN(reducedOrientation))
                        HorizontalAngle = reduced.HorizontalAngle;
                    else
                        HorizontalAngle = Angle.Subtract(reduced.HorizontalAngle, reducedOrientation);
                    VerticalAngle = reduced.VerticalAngle;
                    // Azimuth, angle right and height difference are computed by methods on the
                    // reduced measurement, while the other values are plain property reads.
                    Azimuth = reduced.Azimuth();
                    AngleRight = reduced.AngleRight();
                    SdSlopeDistance = reduced.SdSlopeDistance;
                    SdHorizontalAngle = reduced.SdHorizontalAngle;
                    SdVerticalAngle = reduced.SdVerticalAngle;
                    SdHorizontalDistance = reduced.SdHorizontalDistance;
                    // Leaving here skips the NaN reset below, which is only for rows without data.
                    return;
                }
            }

            // Reached when the target or its reduced measurement is null. Every value becomes NaN,
            // and the ordinates also read as NaN because the position is null.
            extendedPosition = null;
            SlopeDistance = double.NaN;
            HorizontalDistance = double.NaN;
            HeightDifference = double.NaN;
            HorizontalAngle = double.NaN;
            VerticalAngle = double.NaN;
            Azimuth = double.NaN;
            AngleRight = double.NaN;
            SdSlopeDistance = double.NaN;
            SdHorizontalAngle = double.NaN;
            SdVerticalAngle = double.NaN;
            SdHorizontalDistance = double.NaN;
        }
    }
}
