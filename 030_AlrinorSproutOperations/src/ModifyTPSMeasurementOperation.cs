/*
 * Applies an edit to a TPS measurement inside an operation unit and repairs the entities that
 * depend on it. Execute reuses an equal correction, passes target point changes on through an
 * embedded operation, and fixes the target's point role when the reflector changes. When this
 * measurement is its setup's only observation, Execute also drops the setup's foresight
 * applications. Prepare and Finalize go through the shift-and-rotate actor, whose setup comes from
 * EstablishShiftAndRotateSetup. Finalize then cleans up the old setup and removes the correction
 * that UpdateTPSCorrection marked in removeTPSCorrection.
 */
namespace Alrinor.Sprout.Operations
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NLog;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Workspace.Cache;

	#region ModifyTPSMeasurementOperation

	[Serializable]
	internal sealed class ModifyTPSMeasurementOperation : GenericModifiedTypeOperation<ITPSMeasurement>
	{
		#region Fields

		/// <summary>
		/// Not serialized; Initialize rebuilds it both in the constructor and after
		/// deserialization, so it is never null once the object exists.
		/// </summary>
		[NonSerialized]
		private ShiftAndRotateSetupEntityActor actor;

		/// <summary>
		/// Set by UpdateTPSCorrection during Execute and removed from the unit in Finalize; null
		/// means no correction is removed.
		/// </summary>
		[NonSerialized]
		private TPSCorrection removeTPSCorrection;

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region Constructors

		public ModifyTPSMeasurementOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
		{
			this.Initialize();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns false for the source, the target, the setup's technical point, and the target
		/// point's position, abstract point and point id. These are handled by Execute and the
		/// actor. Every other property is permitted.
		/// </summary>
		internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
		{
			var typeMetadataProvider = TypeMetadataProvider.Instance;

			return
			(
				modifiedProperty.Property != typeMetadataProvider.GetProperty((ITPSMeasurement measurement) => measurement.Source) &&
				modifiedProperty.Property != typeMetadataProvider.GetProperty((ITPSMeasurement measurement) => measurement.Target) &&
				modifiedProperty.Property != typeMetadataProvider.GetProperty((ISetup setup) => setup.TechnicalPoint) &&
				modifiedProperty.Property != typeMetadataProvider.GetProperty((ITechnicalPoint targetTechnicalPoint) => targetTechnicalPoint.Position) &&
				modifiedProperty.Property != typeMetadataProvider.GetProperty((ITechnicalPoint targetTechnicalPoint) => targetTechnicalPoint.AbstractPoint) &&
				modifiedProperty.Property != typeMetadataProvider.GetProperty((IAbstractPoint targetPoint) => targetPoint.PointId)
			);
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			base.Execute(operationUnit);

			// Runs first, so the corrections are settled before any later step reads NewValue.
			this.UpdateTPSCorrection(operationUnit);

			// A changed target point id is carried over by an embedded operation on the old target
			// technical point. The new abstract point is then copied onto the new target technical
			// point so that both agree.
			if (!string.Equals(OldValue.TargetPointId(), NewValue.TargetPointId()))
			{
				var oldOrTransientTargetTechnicalPoint = OldValue.TargetTechnicalPoint();
				var newOrTransientTargetTechnicalPoint = NewValue.TargetTechnicalPoint();

				var modifiedProperty =
				(
					new ModifiedProperty
					(
						TypeMetadataProvider.Instance.GetProperty((ITechnicalPoint ttp) => ttp.AbstractPoint),
						oldOrTransientTargetTechnicalPoint != null ? oldOrTransientTargetTechnicalPoint.AbstractPoint : null,
						newOrTransientTargetTechnicalPoint != null ? newOrTransientTargetTechnicalPoint.AbstractPoint : null
					)
				);

				Embed(operationUnit, new ModifyTechnicalPointAbstractPointOperation((string)OldValue.TargetTechnicalPoint().IdNoThrow(), modifiedProperty, this.Context));

				if (newOrTransientTargetTechnicalPoint != null)
				{
					newOrTransientTargetTechnicalPoint.AbstractPoint = (IAbstractPoint)modifiedProperty.NewValue;
				}
			}

			// This applies only when both old and new targets are TPS targets, the new point is a
			// measured reflector or reflectorless point, and the reflector actually changed. The
			// point is cloned writable before its role is set. For example, switching to the
			// reflectorless reflector gives TPSMeasuredReflectorless, and any other reflector
			// gives TPSMeasuredReflector.
			var newTarget = NewValue.Target as ITPSTarget;

			if ((object)newTarget != null)
			{
				var oldTarget = OldValue.Target as ITPSTarget;

				if ((object)oldTarget != null)
				{
					if
					(
						(
							newTarget.TechnicalPoint.PointRole == PointRole.TPSMeasuredReflector ||
							newTarget.TechnicalPoint.PointRole == PointRole.TPSMeasuredReflectorless
						) &&
						!TPSReflectorComparer.Instance.Equals(oldTarget.Reflector, newTarget.Reflector)
					)
					{
						newTarget.TechnicalPoint = operationUnit.GetWritableClone(newTarget.TechnicalPoint);

						newTarget.TechnicalPoint.PointRole = TPSReflectorComparer.Instance.Equals(newTarget.Reflector, TPSReflector.Reflectorless) ? PointRole.TPSMeasuredReflectorless : PointRole.TPSMeasuredReflector;
					}
				}
			}

			var oldTargetTechnicalPoint = OldValue.TargetTechnicalPoint();
			var newTargetTechnicalPoint = NewValue.TargetTechnicalPoint();

			// The steps below run only when the target technical point was replaced by a different
			// one.
			if (oldTargetTechnicalPoint == null || oldTargetTechnicalPoint.IsIdentical(newTargetTechnicalPoint))
			{
				return;
			}

			if (NewValue.Source.MeasureForesightApplications() == null)
			{
				return;
			}

			var setupObservations = NewValue.Source.SetupApplicationObservations();

			// Foresight applications are dropped only when this measurement is the source setup's
			// single observation.
			if (setupObservations == null || setupObservations.Count != 1 || !NewValue.IsIdentical(setupObservations[0].Measurement))
			{
				return;
			}

			var instrumentSetup = operationUnit.GetWritableClone(NewValue.Source) as TPSInstrumentSetup;

			if (instrumentSetup == null)
			{
				return;
			}

			var reducedMeasurements = new EntitySet<TPSReducedMeasurement>();

			// Collects the reduced measurements of the foresight applications and then clears
			// them. The source is recorded as replaced by the writable clone so that the property
			// change matches the edited setup.
			ModifyTPSInstrumentSetupOperation.AddReducedMeasurement(instrumentSetup.MeasureForesightApplications, reducedMeasurements);

			instrumentSetup.MeasureForesightApplications = null;

			this.AddOrUpdateModifiedProperty<ITPSMeasurement, ISetup>(measurement => measurement.Source, NewValue.Source, instrumentSetup);

			// No remaining observation may point at a measurement that is about to be deleted;
			// otherwise the operation stops with InvalidOperationException before anything is
			// deleted.
			if (instrumentSetup.SetupApplicationObservations().Any(so => so.Measurement != null && Enumerable.Contains<ITPSMeasurement>(reducedMeasurements, so.Measurement)))
			{
				throw new InvalidOperationException();
			}

			DeleteMeasurementEntityOperation.Delete(operationUnit, operationUnit.CreateQueryCacheSnapshot(), reducedMeasurements);
		}

		protected override void Finalize(OperationUnit operationUnit)
		{
			// The actor's transformation runs before the old setup is edited.
			this.actor.TransformAndUpdate(operationUnit);

			// When the measurement moved to another setup and was the old setup's only
			// observation, the old setup is switched to manual setup method. Its observation of
			// this measurement is removed, and its foresight applications and their reduced
			// measurements are dropped in the same way as in Execute. The setup is then put back
			// into the unit.
			if (!OldValue.Source.IsIdentical(NewValue.Source))
			{
				var oldSetupObservations = OldValue.Source.SetupApplicationObservations();

				if (oldSetupObservations != null && oldSetupObservations.Count == 1 && OldValue.IsIdentical(oldSetupObservations[0].Measurement))
				{
					var oldSetup = (SetupEntity)operationUnit.GetWritableClone(OldValue.Source);

					((ITPSSetupApplication)oldSetup.SetupApplication()).SetupMethod = TPSSetupMethod.Manual;

					oldSetup.SetupApplicationObservations().RemoveWhere(so => so.Measurement.IsIdentical(OldValue));

					var instrumentSetup = oldSetup as TPSInstrumentSetup;

					if (instrumentSetup != null)
					{
						if (instrumentSetup.MeasureForesightApplications != null)
						{
							var reducedMeasurements = new EntitySet<TPSReducedMeasurement>();

							ModifyTPSInstrumentSetupOperation.AddReducedMeasurement(instrumentSetup.MeasureForesightApplications, reducedMeasurements);

							instrumentSetup.MeasureForesightApplications = null;

							if (instrumentSetup.SetupApplicationObservations().Any(so => so.Measurement != null && Enumerable.Contains<ITPSMeasurement>(reducedMeasurements, so.Measurement)))
							{
								throw new InvalidOperationException();
							}

							DeleteMeasurementEntityOperation.Delete(operationUnit, operationUnit.CreateQueryCacheSnapshot(), reducedMeasurements);
						}
					}

					operationUnit.Put(oldSetup, true);
				}
			}

			if (this.removeTPSCorrection != null)
			{
				operationUnit.Remove(this.removeTPSCorrection);
			}
		}

		protected override void Prepare(OperationUnit operationUnit)
		{ 
			// The actor's feedback is published unchanged.
			var actorFeedback = this.actor.EstablishFeedback(operationUnit);

			this.PublishFeedback(actorFeedback);
		}

		protected override void Reset(OperationUnit operationUnit)
		{
			base.Reset(operationUnit);

			// Batches loading of technical and abstract points. The instrument and reduced
			// measurement types are added only when the old source has foresight applications,
			// which are the cases where Execute or Finalize may delete reduced measurements.
			QueryCache.AppendBatchQueryTypes
			(
				typeof(TechnicalPoint),
				typeof(AbstractPoint)
			);

			if (OldValue.Source.MeasureForesightApplications() != null)
			{
				QueryCache.AppendBatchQueryTypes
				(
					typeof(TPSInstrumentMeasurement),
					typeof(TPSReducedMeasurement)
				);
			}
		}

		private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
		{
			// Lets ActorTreeBuilder collect the entities that depend on this measurement under the
			// actor's root.
			ActorTreeBuilder.BuildForMeasurement(new ActorTreeBuilderContext(this.Context, operationUnit, actor), actor.Root, this.EntityId);
		}

		/// <summary>
		/// Builds the shift, rotation and height change that the actor applies to dependent
		/// entities. Returns null if the station's position difference cannot be computed.
		/// </summary>
		private ShiftAndRotateSetup EstablishShiftAndRotateSetup(OperationUnit operationUnit)
		{
			var shiftAndRotateSetup = new ShiftAndRotateSetup();

			if (!Operation.AreEqual(OldValue.Source.TechnicalPoint.Position, NewValue.Source.TechnicalPoint.Position))
			{
				PositionDifference deltaShift = null;

				if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.LocalGrid, operationUnit.TransformationSetProvider, OldValue.Source.TechnicalPoint, NewValue.Source.TechnicalPoint, out deltaShift))
				{
					return null;
				}

				shiftAndRotateSetup.Shift = deltaShift;
				shiftAndRotateSetup.StationDifference = new PositionDifference(deltaShift);
			}

			ITPSTarget oldTarget = OldValue.Target as ITPSTarget;
			ITPSTarget newTarget = NewValue.Target as ITPSTarget;

			// The constant falls back to a default when the target is not a TPS target.
			double oldReflectorConstant = oldTarget.ReflectorConstantOrDefault();
			double newReflectorConstant = newTarget.ReflectorConstantOrDefault();

			ITPSCorrection oldCorrection = TPSMeasurementExtensions.Correction(OldValue);
			ITPSCorrection newCorrection = TPSMeasurementExtensions.Correction(NewValue);

			if
			(
				!Operation.AreEqual(OldValue.VerticalAngle, NewValue.VerticalAngle) ||
				!Operation.AreEqual(OldValue.SlopeDistance, NewValue.SlopeDistance) ||
				!TPSCorrection.AreCurvatureCorrectionEqual(oldCorrection, newCorrection) ||
				!Operation.AreEqual(oldReflectorConstant, newReflectorConstant)
			)
			{
				// Removes the old reflector constant and old atmospheric scale, then applies the
				// new ones. For example, with unchanged ppm, an old slope of 100.030 with constant
				// 0.030 and a new constant of 0 gives 100.000.
				if (!MathPrecision.AlmostEqual(oldCorrection.AtmosphericPPM, newCorrection.AtmosphericPPM) || !MathPrecision.AlmostEqual(oldReflectorConstant, newReflectorConstant))
				{
					double deltaSlopeDistance = (OldValue.SlopeDistance - oldReflectorConstant) / PPM.PPMToScale(oldCorrection.AtmosphericPPM);

					NewValue.SlopeDistance = (deltaSlopeDistance * PPM.PPMToScale(newCorrection.AtmosphericPPM)) + newReflectorConstant;

					this.AddOrUpdateModifiedProperty<ITPSMeasurement, double>(measurement => measurement.SlopeDistance, OldValue.SlopeDistance, NewValue.SlopeDistance);
				}

				double horizontalDistanceMeasured = 0.0;
				double verticalDistanceMeasured = 0.0;

				// Recomputes the horizontal and vertical distances from the new values. This must
				// happen before the distance comparisons further down, which then see these
				// updated values.
				if (TPSMeasurementExtensions.CalculateHorizontalAndVerticalDistance(NewValue, out horizontalDistanceMeasured, out verticalDistanceMeasured))
				{
					if (!MathPrecision.AlmostEqual(horizontalDistanceMeasured, NewValue.HorizontalDistance))
					{
						NewValue.HorizontalDistance = horizontalDistanceMeasured;

						this.AddOrUpdateModifiedProperty<ITPSMeasurement, double>(measurement => measurement.HorizontalDistance, OldValue.HorizontalDistance, NewValue.HorizontalDistance);
					}

					if (!MathPrecision.AlmostEqual(verticalDistanceMeasured, NewValue.VerticalDistance))
					{
						NewValue.VerticalDistance = verticalDistanceMeasured;

						this.AddOrUpdateModifiedProperty<ITPSMeasurement, double>(measurement => measurement.VerticalDistance, OldValue.VerticalDistance, NewValue.VerticalDistance);
					}
				}
			}

			var instrument = OldValue.Source as ITPSInstrumentSetup;

			if ((object)instrument != null)
			{
				var newInstrument = NewValue.Source as ITPSInstrumentSetup;

				if ((object)newInstrument != null)
				{
					// For example, an instrument height of 1.500 changed to 1.650 adds +0.150 to
					// the height shift.
					if (!Operation.AreEqual(instrument.InstrumentHeight, newInstrument.InstrumentHeight))
					{
						shiftAndRotateSetup.DeltaInstrumentHeight = newInstrument.InstrumentHeight - instrument.InstrumentHeight;

						shiftAndRotateSetup.Add(PositionDifference.FromDeltaHeight(shiftAndRotateSetup.DeltaInstrumentHeight));
					}

					if (!Operation.AreEqual(instrument.OrientationAzimuth, newInstrument.OrientationAzimuth))
					{
						// The orientation change becomes a rotation about the station converted to
						// the local grid.
						shiftAndRotateSetup.Rotation = Angle.RelativeDifferenceWithSign(instrument.OrientationAzimuth, newInstrument.OrientationAzimuth);

						shiftAndRotateSetup.RotationOrigin = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, (ISetup)instrument);
					}

					if (!Operation.AreEqual(OldValue.HorizontalAngle, NewValue.HorizontalAngle))
					{
						double deltaAngle = Angle.RelativeDifferenceWithSign(OldValue.HorizontalAngle, NewValue.HorizontalAngle);

						// A NaN rotation means none is set yet. Otherwise the horizontal angle
						// change is added to the orientation rotation.
						if (double.IsNaN(shiftAndRotateSetup.Rotation))
						{
							shiftAndRotateSetup.Rotation = deltaAngle;
						}
						else
						{
							shiftAndRotateSetup.Rotation += deltaAngle;
						}

						shiftAndRotateSetup.RotationOrigin = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, (ISetup)instrument);
					}

					if (!Operation.AreEqual(OldValue.HorizontalDistance, NewValue.HorizontalDistance))
					{
						double deltaEastOffset = 0.0;
						double deltaNorthOffset = 0.0;

						// The east and north offsets of the old and new values are computed
						// separately, and their difference becomes the plane shift.
						TPSMeasurementExtensions.DeltaEN(OldValue, out deltaEastOffset, out deltaNorthOffset);

						double deltaEastOffsetN = 0.0;
						double deltaNorthOffsetN = 0.0;

						TPSMeasurementExtensions.DeltaEN(NewValue, out deltaEastOffsetN, out deltaNorthOffsetN);

						shiftAndRotateSetup.Add(PositionDifference.FromDeltaEN(deltaEastOffsetN - deltaEastOffset, deltaNorthOffsetN - deltaNorthOffset));
					}
				}
			}

			if (!Operation.AreEqual(OldValue.VerticalDistance, NewValue.VerticalDistance))
			{
				shiftAndRotateSetup.Add(PositionDifference.FromDeltaHeight(NewValue.VerticalDistance - OldValue.VerticalDistance));
			}

			if (!Operation.AreEqual(OldValue.Offset, NewValue.Offset))
			{
				// Both offsets use NewValue's geometry, so only the change in offset amount
				// counts: the new one is added and the old one subtracted.
				var oldOffset = (PositionDifference)PositionDifference.FromOffset(NewValue, OldValue.Offset);
				var newOffset = (PositionDifference)PositionDifference.FromOffset(NewValue, NewValue.Offset);

				shiftAndRotateSetup.Add(newOffset);
				shiftAndRotateSetup.Add(-oldOffset);
			}

			// A missing target counts as height 0.
			double oldReflectorHeight = ((object)oldTarget == null ? 0.0 : oldTarget.ReflectorHeight);
			double newReflectorHeight = ((object)newTarget == null ? 0.0 : newTarget.ReflectorHeight);

			if (!Operation.AreEqual(oldReflectorHeight, newReflectorHeight))
			{
				// The subtraction is old minus new because a higher reflector means a lower
				// target. For example, 1.800 changed to 2.000 adds -0.200.
				shiftAndRotateSetup.Add(PositionDifference.FromDeltaHeight(oldReflectorHeight - newReflectorHeight));
			}

			return shiftAndRotateSetup;
		}

		[System.Runtime.Serialization.OnDeserialized]
		private void Initialize(System.Runtime.Serialization.StreamingContext context = default(System.Runtime.Serialization.StreamingContext))
		{
			// Connects the actor to this operation's shift computation and dependency lookup.
			// OnDeserialized makes this run again after deserialization.
			this.actor = new ShiftAndRotateSetupEntityActor(this.Context, this.EstablishShiftAndRotateSetup, this.EstablishAffectedEntities);
		}

		/// <summary>
		/// Replaces NewValue's correction with an equal one that already exists. It also marks a
		/// correction that is left unused for removal in Finalize.
		/// </summary>
		private void UpdateTPSCorrection(OperationUnit operationUnit)
		{
			if (TPSCorrectionComparer.Instance.Equals(OldValue.Correction, NewValue.Correction))
			{
				return;
			}

			var removedCorrections = operationUnit.RemovedEntities.OfType<ITPSCorrection>().ToEntitySet();

			// Corrections of all measurements in the unit and the query cache are gathered, with
			// each measurement counted once by id and removed corrections excluded. A correction
			// shared by several measurements appears once per measurement, so the counts below
			// give how many measurements use it.
			var candidates =
			(
				operationUnit.NewOrModifiedEntities.OfType<TPSMeasurement>().
				Concat(this.QueryCache.TPSMeasurements).
				Distinct(EntityIdComparer<TPSMeasurement>.Instance).
				Select(measurement => (ITPSCorrection)measurement.Correction).
				Where(c => c != null && !((HashSet<ITPSCorrection>)removedCorrections).Contains(c)).
				ToList()
			);

			// Finds an equal correction, comparing by value, among new or modified corrections and
			// the candidates.
			var correction =
			(
				operationUnit.NewOrModifiedEntities.OfType<ITPSCorrection>().
				Concat(candidates).
				Distinct(TPSCorrectionComparer.Instance).
				ToList().
				FirstOrDefault(c => TPSCorrectionComparer.Instance.Equals(c, NewValue.Correction))
			);

			if ((object)correction == null)
			{
				// No equal correction exists. If the old correction is used by more than one
				// measurement, the new correction is made transient.
				if (candidates.Count(c => c.IsIdentical(OldValue.Correction)) > 1)
				{
					NewValue.Correction.MakeTransient();

					Logger.Debug(() => string.Format( System.Globalization.CultureInfo.InvariantCulture, "A equal correction already exists - making the new one transient"));
				}

				return;
			}

			if (!correction.IsIdentical(NewValue.Correction))
			{
				// A persisted new correction used by at most one measurement becomes unused once
				// it is swapped out, so it is marked for removal.
				if
				(
					NewValue.Correction != null &&
					!NewValue.Correction.IsTransient() &&
					candidates.Count(c => c.IsIdentical(NewValue.Correction)) <= 1
				)
				{
					this.removeTPSCorrection = NewValue.Correction as TPSCorrection;

					Logger.Debug(() => string.Format( System.Globalization.CultureInfo.InvariantCulture, "New correction: \"{0}\" will keep the old one", this.removeTPSCorrection));
				}

				this.UpdateModifiedProperty<ITPSMeasurement, ITPSCorrection>(measurement => measurement.Correction, correction);

				Logger.Debug(() => string.Format( System.Globalization.CultureInfo.InvariantCulture, "Correction replaced by an equal existing correction"));
			}

			// The old correction is removed only when it differs from the chosen one and no other
			// measurement uses it. This assignment overwrites any earlier one, so Finalize removes
			// at most one correction.
			if (OldValue.Correction != null && !OldValue.Correction.IsIdentical(correction) && candidates.Count(c => c.IsIdentical(OldValue.Correction)) <= 1)
			{
				this.removeTPSCorrection = OldValue.Correction as TPSCorrection;

				Logger.Debug(() => string.Format( System.Globalization.CultureInfo.InvariantCulture, "New correction: \"{0}\" will keep the old one", this.removeTPSCorrection));
			}
		}

		#endregion
	}

	#endregion
}
