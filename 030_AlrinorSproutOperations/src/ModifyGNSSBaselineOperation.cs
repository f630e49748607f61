/*
 * Applies an edit to a GNSS baseline and works out how the connected setups must move as a result.
 * PermitModifiedPropertyOperation keeps endpoint, technical-point, position, abstract-point and
 * point-id changes out of ordinary property handling. When the target point id changes, Execute
 * embeds a nested operation that re-links the target technical point's abstract point. Prepare and
 * Finalize both go through a ShiftAndRotateSetupEntityActor. That actor calls back into
 * EstablishShiftAndRotateSetup for the shift and EstablishAffectedEntities for the affected entity
 * tree. The actor is not serialized, so Initialize rebuilds it in the constructor and again after
 * deserialization.
 */
namespace Alrinor.Sprout.Operations
{
    #region References

    using System;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using System.Linq.Expressions;

    #endregion

    /// <summary>
    /// Baseline-specific modify operation; the generic base supplies OldValue, NewValue, Context
    /// and EntityId used throughout.
    /// </summary>
    [Serializable]
    internal sealed class ModifyGNSSBaselineOperation : GenericModifiedTypeOperation<IGNSSBaseline>
    {
        /// <summary>
        /// Excluded from serialization because it holds callbacks into this instance; Prepare and
        /// Finalize dereference it, so Initialize must have run first.
        /// </summary>
        [NonSerialized]
        private ShiftAndRotateSetupEntityActor actor;

        public ModifyGNSSBaselineOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            // Called with the default StreamingContext, so construction and deserialization share
            // one setup path.
            Initialize();
        }

        /// <summary>
        /// Returns false for the six listed properties, which blocks them as separate property
        /// operations, and true for every other property. Matching compares the metadata objects
        /// from TypeMetadataProvider.
        /// </summary>
        internal override Boolean PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            TypeMetadataProvider properties = TypeMetadataProvider.Instance;

            if (properties.GetProperty((IGNSSBaseline target) => target.Source) == modifiedProperty.Property)
                return false;

            if (properties.GetProperty((IGNSSBaseline target) => target.Target) == modifiedProperty.Property)
                return false;

            if (properties.GetProperty((ISetup target) => target.TechnicalPoint) == modifiedProperty.Property)
                return false;

            if (properties.GetProperty((ITechnicalPoint target) => target.Position) == modifiedProperty.Property)
                return false;

            if (properties.GetProperty((ITechnicalPoint target) => target.AbstractPoint) == modifiedProperty.Property)
                return false;

            // Inverted test: false only when the property is PointId, true for everything else.
            return properties.GetProperty((IAbstractPoint target) => target.PointId) != modifiedProperty.Property;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            // The inherited execution runs before the reference handling below.
            base.Execute(operationUnit);

            #region TechnicalPointAbstractPointReferences

            // The ids are compared as strings, and two null ids count as equal. For example, "A1"
            // to "A1" stops here, while "A1" to "A2" goes on to re-link the abstract point.
            if (String.Equals((String)OldValue.TargetPointId(), (String)NewValue.TargetPointId()))
            {
                return;
            }

            var oldTechnicalPoint = OldValue.TargetTechnicalPoint();
            var newTechnicalPoint = NewValue.TargetTechnicalPoint();

            var provider = TypeMetadataProvider.Instance;
            // Either side is null when the matching baseline has no target technical point.
            var modifiedProperty = new ModifiedProperty(provider.GetProperty((ITechnicalPoint target) => target.AbstractPoint),
                                                        oldTechnicalPoint != null ? oldTechnicalPoint.AbstractPoint : null,
                                                        newTechnicalPoint != null ? newTechnicalPoint.AbstractPoint : null);

            // The nested operation is keyed by the id of the old target technical point, read with
            // IdNoThrow.
            Embed(operationUnit,
                  new ModifyTechnicalPointAbstractPointOperation((String)((IMetadataProvider)OldValue.TargetTechnicalPoint()).IdNoThrow(),
                                                                 modifiedProperty,
                                                                 Context));
            // This assignment uses modifiedProperty.NewValue, which may differ from the value
            // captured above. It is skipped when there is no new technical point.
            if (newTechnicalPoint != null)
                newTechnicalPoint.AbstractPoint = (IAbstractPoint)modifiedProperty.NewValue;
            #endregion
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            // Completion is delegated entirely to the actor, which uses the shift built by
            // EstablishShiftAndRotateSetup.
            actor.TransformAndUpdate(operationUnit);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            // Feedback from the actor is published before the operation is finalized.
            PublishFeedback(actor.EstablishFeedback(operationUnit));
        }

        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);

            // After the base reset, these four entity types are added to the batch query types
            // used by the cache.
            QueryCache.AppendBatchQueryTypes(new Type[]
            {
                typeof(IAbstractPoint),
                typeof(IGNSSInstrumentSetup),
                typeof(IGroup),
                typeof(ITechnicalPoint)
            });
        }

        /// <summary>
        /// Also runs as the OnDeserialized callback; the defaulted parameter lets the constructor
        /// call it with no argument. It wires both callbacks into a new actor.
        /// </summary>
        [OnDeserialized]
        private void Initialize(StreamingContext context = new StreamingContext())
        {
            this.actor = new ShiftAndRotateSetupEntityActor(Context, EstablishShiftAndRotateSetup, EstablishAffectedEntities);
        }

        /// <summary>
        /// First tries the difference between the old and new source technical points in WGS84
        /// Cartesian. If that fails, it derives the difference from the new target setup and the
        /// reversed vector. Returns false with a null result only when both attempts fail.
        /// </summary>
        private static Boolean ComputePositionDifference(OperationUnit operationUnit, IGNSSMeasurement oldMeasurement, IGNSSMeasurement newMeasurement, out PositionDifference positionDifference)
        {
            if (OperationMath.ComputePositionDifference(
                CoordinateReferenceSystem.WGS84Cartesian,
                operationUnit.TransformationSetProvider,
                oldMeasurement.Source.TechnicalPoint, newMeasurement.Source.TechnicalPoint,
                out positionDifference))
            {
                return true;
            }

            // The vector is negated to point from target back to source. For example, DX, DY, DZ
            // of 10, -5, 2 are passed as -10, 5, -2.
            if (!OperationMath.ComputePositionDifference(
                CoordinateReferenceSystem.WGS84Cartesian,
                operationUnit.TransformationSetProvider,
                (ISetup)newMeasurement.TargetGNSSInstrumentSetup(), new Vector3D(-newMeasurement.DX, -newMeasurement.DY, -newMeasurement.DZ), newMeasurement.Source,
                out positionDifference))
            {
                positionDifference = null;
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the actor's tree, starting at its root, with entities reached from the measurement
        /// identified by EntityId.
        /// </summary>
        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            ActorTreeBuilder.BuildForMeasurement(new ActorTreeBuilderContext(Context, operationUnit, actor), actor.Root, EntityId);
        }

        /// <summary>
        /// Returns null when a position difference cannot be computed. Throws OperationException
        /// with the source id when a position cannot be converted to WGS84 Cartesian, or when a
        /// shift is left over outside the antenna-referenced vector path.
        /// </summary>
        private ShiftAndRotateSetup EstablishShiftAndRotateSetup(OperationUnit operationUnit)
        {
            ShiftAndRotateSetup shiftAndRotateSetup = new ShiftAndRotateSetup();

            IGNSSInstrumentSetup oldSourceInstrumentSetup = (IGNSSInstrumentSetup)OldValue.Source;
            IGNSSInstrumentSetup newSourceInstrumentSetup = (IGNSSInstrumentSetup)NewValue.Source;
            IGNSSInstrumentSetup oldTargetInstrumentSetup = OldValue.TargetGNSSInstrumentSetup();
            IGNSSInstrumentSetup newTargetInstrumentSetup = NewValue.TargetGNSSInstrumentSetup();
            ITechnicalPoint oldTargetTechnicalPoint = OldValue.Target.TechnicalPoint;
            ITechnicalPoint newTargetTechnicalPoint = NewValue.Target.TechnicalPoint;

            // A station difference is computed only when the source position changed. It is stored
            // here but added to the shift only at the end, outside the vector path.
            if (!AreEqual(OldValue.Source.TechnicalPoint.Position, NewValue.Source.TechnicalPoint.Position))
            {
                PositionDifference stationDifference;
                if (!ComputePositionDifference(operationUnit, OldValue, NewValue, out stationDifference))
                    return null;

                shiftAndRotateSetup.StationDifference = stationDifference;
            }

            // Source antenna height changed: shift by the height difference at the new source position
            Double oldTrueVerticalAntennaHeight = oldSourceInstrumentSetup.TrueVerticalAntennaHeight(Double.NaN);
            // NaN is the fallback when an antenna height cannot be determined.
            Double newTrueVerticalAntennaHeight = newSourceInstrumentSetup.TrueVerticalAntennaHeight(Double.NaN);

            if (!AreEqual(oldTrueVerticalAntennaHeight, newTrueVerticalAntennaHeight))
            {
                IPosition sourcePosition = Extensions.ToCRS(operationUnit.TransformationSetProvider,
                    ((IGroupable)((ISetup)newSourceInstrumentSetup).TechnicalPoint).DataSource,
                    newSourceInstrumentSetup.Position(),
                    CoordinateReferenceSystem.WGS84Cartesian,
                    false);
                if (sourcePosition == null)
                    throw new OperationException(OldValue.Source.Id());

                // The delta is new minus old; for example, 1.50 to 1.65 gives 0.15.
                shiftAndRotateSetup.DeltaInstrumentHeight = newTrueVerticalAntennaHeight -
                                                            oldTrueVerticalAntennaHeight;

                // The height delta is applied at the new source position in WGS84 Cartesian.
                PositionDifference sourcePositionDifference =
                    PositionDifference.FromDeltaHeightWGS84Cartesian(sourcePosition,
                        shiftAndRotateSetup.DeltaInstrumentHeight);

                shiftAndRotateSetup.Add(sourcePositionDifference);
            }

            // Target antenna height changed
            Double oldTargetTrueVerticalAntennaHeight = oldTargetInstrumentSetup.TrueVerticalAntennaHeight(Double.NaN);
            // Same NaN fallback for the target setup's antenna height.
            Double newTargetTrueVerticalAntennaHeight = newTargetInstrumentSetup.TrueVerticalAntennaHeight(Double.NaN);

            if (!AreEqual(oldTargetTrueVerticalAntennaHeight, newTargetTrueVerticalAntennaHeight))
            {
                // For tilt-compensated setups, position and velocity are recomputed from the old
                // baseline and the height delta. If that calculation fails, no target shift is
                // added.
                if (oldTargetInstrumentSetup.IsTiltCompensated)
                {
                    IPosition calculatedPosition = null;
                    IGNSSVelocity calculatedVelocity = null;
                    if (Numerics.TryCalculatePositionAndVelocity(operationUnit.TransformationSetProvider.Value, OldValue,
                            newTargetTrueVerticalAntennaHeight - oldTargetTrueVerticalAntennaHeight,
                            out calculatedPosition, out calculatedVelocity))
                    {
                        PositionDifference targetPositionDifference;
                        if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian,
                                operationUnit.TransformationSetProvider,
                                oldTargetTechnicalPoint, ((IGroupable)newTargetTechnicalPoint).DataSource, calculatedPosition,
                                out targetPositionDifference))
                        {
                            // A failed difference aborts with null and no shift.
                            return null;
                        }

                        shiftAndRotateSetup.Add(targetPositionDifference);
                        // The recomputed velocity is recorded as a modification of the baseline's
                        // Velocity.
                        this.AddOrUpdateModifiedProperty((IGNSSBaseline target) => target.Velocity, OldValue.Velocity, calculatedVelocity);
                    }
                }
                else
                {
                    IPosition targetPosition = Extensions.ToCRS(operationUnit.TransformationSetProvider,
                        ((IGroupable)newTargetTechnicalPoint).DataSource,
                        newTargetTechnicalPoint.Position,
                        CoordinateReferenceSystem.WGS84Cartesian,
                        false);
                    if (targetPosition == null)
                        throw new OperationException(OldValue.Source.Id());

                    // Here the sign is old minus new; for example, 1.80 to 2.00 gives -0.20.
                    PositionDifference targetPositionDifference =
                        PositionDifference.FromDeltaHeightWGS84Cartesian(targetPosition,
                            oldTargetTrueVerticalAntennaHeight - newTargetTrueVerticalAntennaHeight);

                    shiftAndRotateSetup.Add(targetPositionDifference);
                }
            }

            // All setups referenced to the antenna and a fully defined vector: shift the target by the vector
            if (oldSourceInstrumentSetup.PositionReferenceKind == PositionReferenceKind.AntennaReferencePoint &&
                newSourceInstrumentSetup.PositionReferenceKind == PositionReferenceKind.AntennaReferencePoint &&
                oldTargetInstrumentSetup.PositionReferenceKind == PositionReferenceKind.AntennaReferencePoint &&
                newTargetInstrumentSetup.PositionReferenceKind == PositionReferenceKind.AntennaReferencePoint &&
                !Double.IsNaN(NewValue.DX) &&
                !Double.IsNaN(NewValue.DY) &&
                !Double.IsNaN(NewValue.DZ))
            {
                // The target is rebuilt from this source position plus the vector, so a conversion
                // failure throws rather than returning null.
                IPosition newSourcePosition = Extensions.ToCRS(operationUnit.TransformationSetProvider,
                    ((IGroupable)((ISetup)newSourceInstrumentSetup).TechnicalPoint).DataSource,
                    newSourceInstrumentSetup.Position(),
                    CoordinateReferenceSystem.WGS84Cartesian,
                    false);
                if (newSourcePosition == null)
                    throw new OperationException(OldValue.Source.Id());

                // Starts from the new vector components.
                Double OutDX = NewValue.DX;
                Double OutDY = NewValue.DY;
                Double OutDZ = NewValue.DZ;

                // Any height shift accumulated above is folded into the vector, and DX, DY, DZ are
                // recorded as modified. For example, DX 100.00 plus shift DX 0.15 gives 100.15.
                if (!shiftAndRotateSetup.Shift.IsUndefinedOrZero())
                {
                    OutDX += shiftAndRotateSetup.Shift.DX;
                    OutDY += shiftAndRotateSetup.Shift.DY;
                    OutDZ += shiftAndRotateSetup.Shift.DZ;

                    this.AddOrUpdateModifiedProperty((IGNSSBaseline target) => target.DX, NewValue.DX, OutDX);
                    this.AddOrUpdateModifiedProperty((IGNSSBaseline target) => target.DY, NewValue.DY, OutDY);
                    this.AddOrUpdateModifiedProperty((IGNSSBaseline target) => target.DZ, NewValue.DZ, OutDZ);
                }

                // This changes the position object returned by ToCRS into the computed target
                // location.
                newSourcePosition.X = newSourcePosition.X + OutDX;
                newSourcePosition.Y = newSourcePosition.Y + OutDY;
                newSourcePosition.Z = newSourcePosition.Z + OutDZ;

                PositionDifference shift = null;
                // The shift becomes the difference from the old target technical point to the
                // computed target.
                if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian,
                        operationUnit.TransformationSetProvider,
                        oldTargetTechnicalPoint, ((IGroupable)newTargetTechnicalPoint).DataSource, newSourcePosition,
                        out shift))
                {
                    return null;
                }

                // Replaces the accumulated shift entirely; in this path the station difference is
                // not added.
                shiftAndRotateSetup.Shift = shift;

                return shiftAndRotateSetup;
            }

            // Outside the vector path, any nonzero shift left from antenna height changes raises
            // an exception.
            if (!shiftAndRotateSetup.Shift.IsUndefinedOrZero())
                throw new OperationException(OldValue.Source.Id());

            // The source-position difference is applied only in this non-vector path.
            if (shiftAndRotateSetup.StationDifference != null)
                shiftAndRotateSetup.Add(shiftAndRotateSetup.StationDifference);

            return shiftAndRotateSetup;
        }
    }
}
