/*
 * When a TPS correction's atmospheric PPM or curvature and refraction settings change, recomputes
 * the slope, horizontal and vertical distances of each TPS measurement that references that
 * correction, and writes the changed ones back through the operation unit. Execute and
 * EstablishAffectedEntities both call TryUpdate, so the distances written and the shifts handed to
 * the actor come from the same calculation. Prepare asks the ShiftMeasurementTargetActor for
 * feedback only when the curvature correction differs, and Finalize has it transform and update.
 * The actor calls EstablishAffectedEntities to turn each changed measurement into a height and
 * easting/northing shift of its target's technical point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Represents an operation to modify curvature and refraction on a TPS correction.
    /// </summary>
    [Serializable]
    internal sealed class ModifyTPSCorrectionOperation :
        GenericModifiedTypeOperation<ITPSCorrection>
    {
        #region Fields
        /// <summary>
        /// Not serialized, so Initialize rebuilds it both from the constructor and after
        /// deserialization; without that, Prepare and Finalize would find it null.
        /// </summary>
        [NonSerialized]
        private ShiftMeasurementTargetActor actor;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyTPSCorrectionOperation"/> class.
        /// </summary>
        /// <param name="modifiedType">The <see cref="ModifiedType"/>.</param>
        /// <param name="context">The <see cref="OperationContext"/>.</param>
        public ModifyTPSCorrectionOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
        {
            Initialize();
        }
        #endregion

        #region Methods

        /// <summary>
        /// The Execute handler.
        /// </summary>
        /// <param name="operationUnit">The <see cref="OperationUnit"/>.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (null == operationUnit)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            base.Execute(operationUnit);

            string correctionId = this.EntityId;
            // The query is lazy and is enumerated once, by the loop below; measurements with no
            // correction are skipped rather than dereferenced.
            var tpsMeasurements = QueryCache.TPSMeasurements.Where(m => null != m.Correction && m.Correction.IsIdentical(correctionId));

            // These scale factors let TryUpdate remove the old atmospheric scaling from a slope
            // distance and apply the new one.
            double oldScale = Alrinor.Sprout.Math.PPM.PPMToScale(this.OldValue.AtmosphericPPM);
            double newScale = Alrinor.Sprout.Math.PPM.PPMToScale(this.NewValue.AtmosphericPPM);

            // The comparison uses a tolerance, so slope distances are rescaled only when the PPM
            // really differs.
            bool isAtmosphericPPMModified = !this.OldValue.AtmosphericPPM.AlmostEqual(this.NewValue.AtmosphericPPM);

            // Clones are collected first and put in a second pass, so the operation unit is
            // written only after the lazy query over the cache has been fully enumerated.
            var writableTpsMeasurements = new List<TPSMeasurement>();
            using (var enumerator = tpsMeasurements.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var tpsMeasurement = enumerator.Current;
                    double newSlopeDistance = default(double);
                    double newHorizontalDistance = default(double);
                    double newVerticalDistance = default(double);

                    // A false result means no distance changed, so no writable clone is made for
                    // that measurement.
                    if (this.TryUpdate(tpsMeasurement, isAtmosphericPPMModified, oldScale, newScale, out newSlopeDistance, out newHorizontalDistance, out newVerticalDistance))
                    {
                        var measurement = operationUnit.GetWritableClone<TPSMeasurement>(tpsMeasurement);
                        measurement.SlopeDistance = newSlopeDistance;
                        measurement.HorizontalDistance = newHorizontalDistance;
                        measurement.VerticalDistance = newVerticalDistance;
                        writableTpsMeasurements.Add(measurement);
                    }
                };
            }

            using (var enumerator = writableTpsMeasurements.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var measurement = enumerator.Current;
                    operationUnit.Put(measurement, true);
                };
            }
        }

        /// <summary>
        /// The Finalize handler.
        /// </summary>
        /// <param name="operationUnit">The <see cref="OperationUnit"/>.</param>
        protected override void Finalize(OperationUnit operationUnit)
        {
            // The actor built in Initialize does the work here, using EstablishAffectedEntities to
            // find what moves.
            actor.TransformAndUpdate(operationUnit);
        }

        /// <summary>
        /// The Prepare handler.
        /// </summary>
        /// <param name="operationUnit">The <see cref="OperationUnit"/>.</param>
        protected override void Prepare(OperationUnit operationUnit)
        {
            // Feedback is published only when the curvature correction of the old and new values
            // differs by this check.
            if (TPSCorrection.AreCurvatureCorrectionEqual(this.OldValue, this.NewValue))
            {
                return;
            }

            this.PublishFeedback(this.actor.EstablishFeedback(operationUnit));
        }

        /// <summary>
        /// The Reset handler.
        /// </summary>
        /// <param name="operationUnit">The <see cref="OperationUnit"/>.</param>
        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);

            // Measurements and setups are batch-queried, since
            // both Execute and the affected-entity walk read them from the cache.
            this.QueryCache.AppendBatchQueryTypes(typeof(TPSMeasurement), typeof(TPSInstrumentSetup));
        }

        /// <summary>
        /// Callback given to the actor; for each measurement whose distances change, it works out
        /// how its target moves and adds a subtree for that target's technical point under the
        /// actor root.
        /// </summary>
        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            string correctionId = this.EntityId;

            var tpsMeasurements = QueryCache.TPSMeasurements.Where(tpsMeasurement => null != tpsMeasurement.Correction && tpsMeasurement.Correction.IsIdentical(correctionId));
            var builderContext = new ActorTreeBuilderContext(this.Context, operationUnit, actor);

            double oldScale = Alrinor.Sprout.Math.PPM.PPMToScale(this.OldValue.AtmosphericPPM);
            double newScale = Alrinor.Sprout.Math.PPM.PPMToScale(this.NewValue.AtmosphericPPM);

            bool isAtmosphericPPMModified = !this.OldValue.AtmosphericPPM.AlmostEqual(this.NewValue.AtmosphericPPM);

            using (var enumerator = tpsMeasurements.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var tpsMeasurement = enumerator.Current;

                    double newSlopeDistance = default(double);
                    double newHorizontalDistance = default(double);
                    double newVerticalDistance = default(double);

                    if (!this.TryUpdate(tpsMeasurement, isAtmosphericPPMModified, oldScale, newScale, out newSlopeDistance, out newHorizontalDistance, out newVerticalDistance))
                    {
                        continue;
                    }

                    var shiftAndRotateSetup = new ShiftAndRotateSetup();

                    // Example: old vertical distance 12.000 and new 12.004 give a height shift of
                    // +0.004.
                    if (!Operation.AreEqual(newVerticalDistance, tpsMeasurement.VerticalDistance))
                    {
                        var heightShift = PositionDifference.FromDeltaHeight(newVerticalDistance - tpsMeasurement.VerticalDistance);
                        shiftAndRotateSetup.Add(heightShift);
                    }

                    // The horizontal shift is the change in the easting/northing offset between
                    // the stored measurement and a copy holding the new distances.
                    double oldDeltaEasting = default(double);
                    double oldDeltaNorthing = default(double);
                    tpsMeasurement.DeltaEN(out oldDeltaEasting, out oldDeltaNorthing);

                    // The initializer sets the distances on the new instance, so the cached
                    // measurement keeps its values.
                    var newMeasurement = new TPSMeasurement(tpsMeasurement)
                    {
                        SlopeDistance = newSlopeDistance,
                        HorizontalDistance = newHorizontalDistance,
                        VerticalDistance = newVerticalDistance,
                    };

                    double newDeltaEasting = default(double);
                    double newDeltaNorthing = default(double);
                    newMeasurement.DeltaEN(out newDeltaEasting, out newDeltaNorthing);

                    // Example: old offsets (10.000, 5.000) and new (10.003, 5.001) give a shift of
                    // (0.003, 0.001).
                    var shift = PositionDifference.FromDeltaEN(newDeltaEasting - oldDeltaEasting, newDeltaNorthing - oldDeltaNorthing);
                    if (!shift.IsUndefinedOrZero())
                    {
                        shiftAndRotateSetup.Add(shift);
                    }

                    // When neither the height nor the plan position moves, the target needs no
                    // update, so no node is added.
                    if (shiftAndRotateSetup.Shift.IsUndefinedOrZero())
                    {
                        continue;
                    }

                    // A missing target or technical point yields null and the measurement is
                    // skipped.
                    var technicalPoint = (TechnicalPoint)((MeasurementEntity)tpsMeasurement).Target?.TechnicalPoint;
                    if (null == technicalPoint)
                    {
                        continue;
                    }

                    var node = new TreeNode<ActorNode>(new ActorNode(shiftAndRotateSetup));
                    actor.Root.AddChild(node);
                    // Entities that depend on the technical point are added beneath the new node,
                    // which carries this measurement's shift.
                    ActorTreeBuilder.BuildForTechnicalPoint(builderContext, node, technicalPoint);
                };
            }
        }

        /// <summary>
        /// Runs as the deserialization callback; the default context lets the constructor call it
        /// with no argument.
        /// </summary>
        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            // No overall setup is supplied here; each shift travels on the node built in
            // EstablishAffectedEntities.
            this.actor = new ShiftMeasurementTargetActor(this.Context, establishShiftAndRotateSetup: (operationUnit) => null, establishAffectedEntities: this.EstablishAffectedEntities);
        }

        /// <summary>
        /// Outputs start as the stored values, so anything not recomputed comes back unchanged;
        /// returns true only if PPM was rescaled or a distance moved beyond tolerance.
        /// </summary>
        private bool TryUpdate(ITPSMeasurement tpsMeasurement, bool isAtmosphericPPMModified, double oldScale, double newScale, out double slopeDistance, out double horizontalDistance, out double verticalDistance)
        {
            bool updated = false;

            slopeDistance = tpsMeasurement.SlopeDistance;
            horizontalDistance = tpsMeasurement.HorizontalDistance;
            verticalDistance = tpsMeasurement.VerticalDistance;

            if (isAtmosphericPPMModified)
            {
                var reflectorConstant = tpsMeasurement.ReflectorConstant();
                // The reflector constant is taken off before unscaling and added back after.
                // Example: slope 100.030, constant 0.030, old scale 1.00001 and new scale 1.00002
                // give raw 99.999 and new slope about 100.031.
                var rawSlopeDistance = (slopeDistance - reflectorConstant) / oldScale;
                slopeDistance = rawSlopeDistance * newScale + reflectorConstant;
                updated = true;
            }

            double signedHorizontalDistance = default(double);

            // Horizontal and vertical distances are derived from the possibly rescaled slope
            // distance using the new correction, the applied horizontal scale, the reflector and
            // the vertical angle.
            if (tpsMeasurement.CalculateSignedHorizontalAndVerticalDistance(this.NewValue, tpsMeasurement.AppliedHorizontalDistanceScale(), (ITPSReflector)tpsMeasurement.Reflector(), tpsMeasurement.VerticalAngle, slopeDistance, out signedHorizontalDistance, out verticalDistance))
            {
                // The calculation returns a signed horizontal distance; only its size is kept, so
                // -45.200 becomes 45.200.
                horizontalDistance = System.Math.Abs(signedHorizontalDistance);

                // Changes inside the AlmostEqual tolerance do not count as an update.
                if (!horizontalDistance.AlmostEqual(tpsMeasurement.HorizontalDistance) || !verticalDistance.AlmostEqual(tpsMeasurement.VerticalDistance))
                {
                    updated = true;
                }
            }

            return updated;
        }
        #endregion
    }
}
