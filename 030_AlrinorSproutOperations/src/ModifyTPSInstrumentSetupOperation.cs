/*
 * Applies an edit of a TPS instrument setup and carries its consequences to dependent data. A
 * ShiftAndRotateSetupEntityActor is built at construction and again after deserialization. Its
 * transform comes from the old-versus-new differences in position, instrument height, orientation
 * and distance scale, and its affected entities are built by EstablishAffectedEntities. Prepare
 * checks a changed technical point and establishes the actor's feedback. Execute collects reduced
 * measurements made obsolete by changed applications, rescales distances, detaches observations
 * and deletes those measurements before the base step runs. Finalize applies the transforms that
 * Prepare set up. The static helpers recalculate a batch of setups in date order and push each
 * resulting rotation onto other setups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;
using Resources = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// The actors and predicates are NonSerialized, so after deserialization the predicates are
    /// null and only the actor is rebuilt, by Initialize.
    /// </summary>
    [Serializable]
    public sealed class ModifyTPSInstrumentSetupOperation : GenericModifiedTypeOperation<ITPSInstrumentSetup>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Main actor, created by Initialize, that moves everything hanging off this setup by the
        /// transform EstablishShiftAndRotateSetup computes.
        /// </summary>
        [NonSerialized]
        private ShiftAndRotateSetupEntityActor actor;

        /// <summary>
        /// Passed to ActorTreeBuilder.BuildForSetup and checked in IsAffectedSetup; null accepts
        /// every setup.
        /// </summary>
        [NonSerialized]
        private Predicate<ISetup> independentRootPredicate;

        /// <summary>
        /// Filter on which setups the actor trees include; null accepts every setup, as
        /// IsAffectedSetup shows.
        /// </summary>
        [NonSerialized]
        private Predicate<ISetup> setupPredicate;

        /// <summary>
        /// Set only in EstablishAffectedEntities, when the stored position of the station point
        /// differs from the new one; it shifts the other setups on that point.
        /// </summary>
        [NonSerialized]
        private ShiftAndRotateSetupEntityActor sourceActor;

        #region Constructors

        public ModifyTPSInstrumentSetupOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
        {
            // The same initialization runs through the OnDeserialized hook, so both paths end with
            // a usable actor.
            Initialize();
        }

        #endregion

        #region Properties

        public Predicate<ISetup> IndependentRootPredicate
        {
            get { return independentRootPredicate; }
            set { independentRootPredicate = value; }
        }

        public Predicate<ISetup> SetupPredicate
        {
            get { return setupPredicate; }
            set { setupPredicate = value; }
        }

        /// <summary>
        /// True for the Unknown, Known and KnownBacksight methods, and for Resection only when
        /// neither the Position nor the Orientation calculation option is set; every other method
        /// gives false.
        /// </summary>
        private bool ApplyDeltaInstrumentHeight
        {
            get
            {
                var method = NewValue.SetupApplicationMethod();
                var options = NewValue.SetupApplicationCalculationOptions();
                if (method == TPSSetupMethod.Unknown || method == TPSSetupMethod.Known || method == TPSSetupMethod.KnownBacksight)
                    return true;
                if (method != TPSSetupMethod.Resection)
                    return false;

                return (options & (SetupCalculationOptions.Position | SetupCalculationOptions.Orientation)) == 0;
            }
        }

        /// <summary>
        /// A root shift that exists but is undefined or zero means no explicit update is needed.
        /// Otherwise the old position, or the old source position when that is null, is compared
        /// with the new one. A null shift falls through to this comparison.
        /// </summary>
        private bool RequiresExplicitPositionUpdate
        {
            get
            {
                var shift = actor.Root.Value.ShiftAndRotateSetup?.Shift;
                if (shift != null && shift.IsUndefinedOrZero())
                    return false;
                return !Operation.AreEqual(OldValue.Position() ?? OldValue.SourcePosition(), NewValue.Position());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Flattens the targets of every foresight application into their Reduced values; OfType
        /// drops nulls and other measurement types.
        /// </summary>
        internal static void AddReducedMeasurement(IEnumerable<ITPSMeasureForesightApplication> applications, EntitySet<TPSReducedMeasurement> reducedMeasurements)
        {
            foreach (var reducedMeasurement in applications.Select(a => a.MeasureForesightTargets()))
                reducedMeasurements.AddRange(reducedMeasurement.Select(t => t.Reduced).OfType<TPSReducedMeasurement>());
        }

        internal static void AddReducedMeasurement(ITPSSetsOfAnglesApplication application, EntitySet<TPSReducedMeasurement> reducedMeasurements)
        {
            reducedMeasurements.AddRange(application.Targets.Select(t => t.Reduced).OfType<TPSReducedMeasurement>());
        }

        /// <summary>
        /// An undefined or zero transform does nothing. Otherwise a one-off actor gets a tree
        /// rooted at the given setup, filtered by the predicate, and feedback is established before
        /// the transform is applied, the same order Prepare and Finalize keep.
        /// </summary>
        internal static void ApplyShiftAndRotateSetup(OperationContext operationContext, OperationUnit operationUnit, SetupEntity setup, Predicate<ISetup> predicate, ShiftAndRotateSetup shiftAndRotateSetup)
        {
            if (operationContext == null)
                throw new ArgumentNullException(nameof(operationContext));
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));
            if (setup == null)
                throw new ArgumentNullException(nameof(setup));
            if (shiftAndRotateSetup == null)
                throw new ArgumentNullException(nameof(shiftAndRotateSetup));

            if (!shiftAndRotateSetup.IsUndefinedOrZero())
            {
                var actor = new ShiftAndRotateSetupEntityActor(operationContext, u => shiftAndRotateSetup, (u, a) => ActorTreeBuilder.BuildForSetup(new ActorTreeBuilderContext(operationContext, u, a), a.Root, setup.Id, predicate, null));
                actor.EstablishFeedback(operationUnit);
                actor.TransformAndUpdate(operationUnit);
            }
        }

        /// <summary>
        /// Rebuilds each setup with a StationSetup, measures how much its orientation azimuth
        /// moves, and rotates dependent data by that amount. Only setups that were actually changed
        /// are returned. When technicalPoints is null a local dictionary is used, which the caller
        /// never sees.
        /// </summary>
        internal static EntitySet<TPSInstrumentSetup> RecalculateSetups(OperationContext operationContext, OperationUnit operationUnit, EntitySet<TPSInstrumentSetup> tpsInstrumentSetups, EntityDictionary<ITechnicalPoint> technicalPoints)
        {
            if (technicalPoints != null)
                technicalPoints.ReplaceRange(new EntityDictionary<ITechnicalPoint>(operationUnit.ModifiedEntities.OfType<TechnicalPoint>()));
            else
                technicalPoints = new EntityDictionary<ITechnicalPoint>(operationUnit.ModifiedEntities.OfType<TechnicalPoint>());

            var result = new EntitySet<TPSInstrumentSetup>();
            // Date order matters because each rotation can move points used by setups processed
            // later.
            foreach (var tpsInstrumentSetup in tpsInstrumentSetups.OrderBy(s => s.DateTime))
            {
                // The calculation runs on a clone, so tpsInstrumentSetup keeps its old azimuth for
                // the rotation computed below.
                var stationSetup = new StationSetup(operationUnit.TransformationSetProvider, tpsInstrumentSetup.Clone(), double.MaxValue, double.MaxValue, double.MaxValue);

                ITechnicalPoint station;
                // A station point already modified in this unit supplies the position; otherwise
                // the setup's own point is converted to local grid if it is not already there.
                if (technicalPoints.TryGetValue(tpsInstrumentSetup.TechnicalPoint.Id(), out station))
                    stationSetup.TPSInstrumentSetup.TechnicalPoint.Position = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, station.DataSource, station.Position);
                else
                {
                    var technicalPoint = stationSetup.TPSInstrumentSetup.TechnicalPoint;
                    if (!technicalPoint.Position.IsLocalGrid())
                        technicalPoint.Position = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, technicalPoint.DataSource, technicalPoint.Position);
                }

                // Each observation target is swapped for its modified version when one exists,
                // cloned if read-only, and then converted to local grid so the calculation works
                // in a single frame.
                foreach (var observation in stationSetup.TPSInstrumentSetup.SetupApplicationObservations())
                {
                    var target = observation.TargetSource;
                    if (target != null)
                    {
                        ITechnicalPoint clone;
                        if (technicalPoints.TryGetValue(target.Id(), out clone))
                            target = observation.TargetSource = clone.CloneIfReadOnly();

                        target.Position = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, target.DataSource, target.Position);
                    }
                }

                // A setup that fails to calculate is left untouched and is not in the result.
                if (!stationSetup.TryCalculate())
                    continue;

                // The rotation is the signed difference between the stored azimuth and the
                // recalculated one. A difference that is almost zero means nothing needs updating.
                var shiftAndRotateSetup = new ShiftAndRotateSetup { Rotation = Angle.RelativeDifferenceWithSign(tpsInstrumentSetup.OrientationAzimuth, stationSetup.OrientationAzimuth)};
                if (MathPrecision.AlmostZero(shiftAndRotateSetup.Rotation))
                    continue;

                shiftAndRotateSetup.RotationOrigin = stationSetup.TPSInstrumentSetup;

                // The rotation origin is the recalculated setup; a transform that is not in local
                // grid is logged and skipped.
                if (!shiftAndRotateSetup.IsLocalGrid())
                {
                    Logger.Warn("The recalculated StationSetup {0} does not operate in local grid space with RotationOrigin in local grid space.", stationSetup.TPSInstrumentSetup.PointId());
                    continue;
                }

                var updatedInstrumentSetup = operationUnit.GetWritableClone(tpsInstrumentSetup);
                updatedInstrumentSetup.UpdateFromStationSetup(stationSetup);
                operationUnit.Put(updatedInstrumentSetup, true);
                // Setups in the input batch are excluded from the rotation because each of them is
                // recalculated in its own turn.
                ApplyShiftAndRotateSetup(operationContext, operationUnit, updatedInstrumentSetup, s => !tpsInstrumentSetups.Contains<SetupEntity>((SetupEntity)s), shiftAndRotateSetup);
                // Refreshing the dictionary lets later setups in the loop see the points that this
                // rotation moved.
                technicalPoints.ReplaceRange(new EntityDictionary<ITechnicalPoint>(operationUnit.ModifiedEntities.OfType<TechnicalPoint>()));
                result.Add(updatedInstrumentSetup);
            }

            return result;
        }

        /// <summary>
        /// Only persisted (non-transient) reduced measurements are removed from the candidate set;
        /// transient ones stay in it.
        /// </summary>
        internal static void RemoveReducedMeasurement(IEnumerable<ITPSMeasureForesightApplication> applications, EntitySet<TPSReducedMeasurement> reducedMeasurements)
        {
            foreach (var reducedMeasurement in applications.Select(a => a.MeasureForesightTargets()))
                reducedMeasurements.RemoveRange(reducedMeasurement.Select(t => t.Reduced).OfType<TPSReducedMeasurement>().Where(r => !r.IsTransient()));
        }

        internal static void RemoveReducedMeasurement(ITPSSetsOfAnglesApplication application, EntitySet<TPSReducedMeasurement> reducedMeasurements)
        {
            reducedMeasurements.RemoveRange(application.Targets.Select(t => t.Reduced).OfType<TPSReducedMeasurement>().Where(r => !r.IsTransient()));
        }

        /// <summary>
        /// Refuses separate handling for a change of the setup's TechnicalPoint or of a technical
        /// point's Position; every other property is permitted.
        /// </summary>
        internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            if (TypeMetadataProvider.Instance.GetProperty((ISetup s) => s.TechnicalPoint) == modifiedProperty.Property)
                return false;
            return TypeMetadataProvider.Instance.GetProperty((ITechnicalPoint p) => p.Position) != modifiedProperty.Property;
        }

        /// <summary>
        /// reducedMeasurements gathers the reduced measurements referenced by the old applications,
        /// minus those still referenced by the new ones. What is left is deleted below.
        /// </summary>
        protected override void Execute(OperationUnit operationUnit)
        {
            var reducedMeasurements = new EntitySet<TPSReducedMeasurement>();

            // Only counted when SetsOfAnglesApplication is really among the modified properties,
            // not just present on the old value.
            if (OldValue.SetsOfAnglesApplication != null && this.GetFirstOrDefaultModifiedProperty((ITPSInstrumentSetup x) => x.SetsOfAnglesApplication) != null)
            {
                AddReducedMeasurement(OldValue.SetsOfAnglesApplication, reducedMeasurements);
                if (NewValue.SetsOfAnglesApplication != null)
                    RemoveReducedMeasurement(NewValue.SetsOfAnglesApplication, reducedMeasurements);
            }

            if (OldValue.MeasureForesightApplications != null)
            {
                // Foresights are discarded when the setup application changed and either of two
                // cases holds. First, the old application had exactly one observation and the new
                // one has a different count or targets a different point. Second, the new method
                // is neither Known nor KnownBacksight. For example, a Known setup switched to
                // Resection loses its foresights. The loss is then recorded as a change of
                // MeasureForesightApplications to null.
                var discardMeasureForesight = false;
                if (OldValue.SetupApplication != null && this.GetFirstOrDefaultModifiedProperty((ITPSInstrumentSetup x) => x.SetupApplication) != null)
                {
                    var oldObservations = OldValue.SetupApplicationObservations();
                    var newObservations = NewValue.SetupApplicationObservations();
                    if (oldObservations != null && oldObservations.Count == 1)
                    {
                        var oldTarget = oldObservations[0].TargetTechnicalPoint();
                        discardMeasureForesight = newObservations == null || newObservations.Count != 1 || (oldTarget != null && !oldTarget.IsIdentical(newObservations[0].TargetTechnicalPoint()));
                    }

                    if (!discardMeasureForesight)
                    {
                        var method = NewValue.SetupApplicationMethod();
                        discardMeasureForesight = method != TPSSetupMethod.KnownBacksight && method != TPSSetupMethod.Known;
                    }

                    if (discardMeasureForesight)
                    {
                        AddReducedMeasurement(OldValue.MeasureForesightApplications, reducedMeasurements);
                        this.AddOrUpdateModifiedProperty((ITPSInstrumentSetup x) => x.MeasureForesightApplications, OldValue.MeasureForesightApplications, null);
                    }
                }

                // When foresights are kept but their applications were edited, the old-minus-new
                // difference is taken, as for sets of angles.
                if (!discardMeasureForesight && this.GetFirstOrDefaultModifiedProperty((ITPSInstrumentSetup x) => x.MeasureForesightApplications) != null)
                {
                    AddReducedMeasurement(OldValue.MeasureForesightApplications, reducedMeasurements);
                    if (NewValue.MeasureForesightApplications != null)
                        RemoveReducedMeasurement(NewValue.MeasureForesightApplications, reducedMeasurements);
                }
            }

            // Scale is NaN without a root transform, and a value almost equal to 1 is ignored. For
            // example, a scale of 1.0002 turns a horizontal distance of 100 into 100.02.
            var rootShiftAndRotateSetup = actor.Root.Value.ShiftAndRotateSetup;
            var scale = rootShiftAndRotateSetup != null ? rootShiftAndRotateSetup.Scale : double.NaN;
            if (!double.IsNaN(scale) && !MathPrecision.AlmostEqual(scale, 1d))
            {
                // The measurements come from the new setup's observations and from every
                // measurement the query cache links to the setup, as writable clones. A set holds
                // an instance only once, so an instance found through both sources is scaled once.
                var measurements = new HashSet<TPSMeasurement>();
                var observations = NewValue.SetupApplicationObservations();
                if (observations != null)
                    measurements.AddRange(observations.Select(o => o.Measurement).OfType<TPSMeasurement>());
                measurements.AddRange(QueryCache.SetupToMeasurement[NewValue].OfType<TPSMeasurement>().Select(m => operationUnit.GetWritableClone(m)));

                foreach (var measurement in measurements)
                {
                    // Each measurement is rebound to NewValue before it is written back to the
                    // unit.
                    measurement.Source = NewValue;
                    measurement.HorizontalDistance = measurement.HorizontalDistance * scale;
                    operationUnit.Put(measurement, true);
                }
            }

            if (reducedMeasurements.Count > 0)
            {
                var observations = NewValue.SetupApplicationObservations();
                if (observations != null)
                {
                    // Deleting a measurement that a remaining observation still uses would leave a
                    // dangling reference, so this case fails.
                    if (observations.Any(o => o.Measurement != null && reducedMeasurements.Contains<ITPSMeasurement>(o.Measurement)))
                        throw new InvalidOperationException("A reduced measurement to be deleted is still used by a setup observation.");

                    // Observations that target a point of a deleted reduced measurement, with role
                    // TPSMeasuredReduced, are reverted to their measured target. Observations that
                    // use such a point as scale source lose it. Points that no observation uses
                    // are skipped.
                    var revertToMeasuredTargetCount = 0;
                    foreach (var target in reducedMeasurements.Select(m => m.TargetTechnicalPoint()).WhereNotNull())
                    {
                        if (!observations.Any(o => o.TargetSource.IsIdentical(target)) && !observations.Any(o => o.ScaleSource.IsIdentical(target)))
                            continue;

                        observations.Where(o => o.TargetSource.IsIdentical(target)).ForEach(o =>
                        {
                            if (o.TargetSource.PointRole != PointRole.TPSMeasuredReduced)
                                return;
                            o.RevertToMeasuredTarget();
                            revertToMeasuredTargetCount++;
                        });
                        observations.Where(o => o.ScaleSource.IsIdentical(target)).ForEach(o => o.ScaleSource = null);
                    }

                    // A revert changes the setup application in place, so it is recorded as
                    // modified when no such entry exists yet.
                    if (revertToMeasuredTargetCount > 0 && this.GetFirstOrDefaultModifiedProperty((ITPSInstrumentSetup x) => x.SetupApplication) == null)
                        this.AddOrUpdateModifiedProperty((ITPSInstrumentSetup x) => x.SetupApplication, OldValue.SetupApplication, NewValue.SetupApplication);
                }

                // Makes the cloned instance of NewValue carry every modified property's new value
                // before the deletion below reads it.
                operationUnit.CloningContext.CloneMap.AddOrUpdate(NewValue, NewValue, (key, obj) =>
                {
                    foreach (var modifiedProperty in Context.ModifiedProperties)
                        modifiedProperty.Property.Update(obj, modifiedProperty.NewValue);
                    return obj;
                });
                // The deletion works against a fresh snapshot of the query cache, which reflects
                // the changes made above.
                DeleteMeasurementEntityOperation.Delete(operationUnit, operationUnit.CreateQueryCacheSnapshot(), reducedMeasurements);

                // When the new setup has no sets-of-angles application but the recorded change
                // still holds a non-null new value, that change is reset to null.
                if (OldValue.SetsOfAnglesApplication != null && NewValue.SetsOfAnglesApplication == null)
                {
                    var setsOfAnglesApplication = this.GetFirstOrDefaultModifiedProperty((ITPSInstrumentSetup x) => x.SetsOfAnglesApplication);
                    if (setsOfAnglesApplication != null && setsOfAnglesApplication.NewValue != null)
                        this.AddOrUpdateModifiedProperty((ITPSInstrumentSetup x) => x.SetsOfAnglesApplication, setsOfAnglesApplication.OldValue, null);
                }
            }

            // The base handling runs only after measurements have been rescaled, detached and
            // deleted.
            base.Execute(operationUnit);
        }

        /// <summary>
        /// The main actor is applied first, then the actor for setups sharing the station point if
        /// it exists. The station point entity is updated explicitly when the shift alone does not
        /// carry the position change.
        /// </summary>
        protected override void Finalize(OperationUnit operationUnit)
        {
            actor.TransformAndUpdate(operationUnit);
            if (sourceActor != null)
                sourceActor.TransformAndUpdate(operationUnit);
            if (RequiresExplicitPositionUpdate)
                operationUnit.Update<IEntity>(NewValue.TechnicalPoint.Entity());
        }

        /// <summary>
        /// A replacement by a persisted point that already has a measurement sourced from this
        /// setup is rejected. This error is both logged and thrown.
        /// </summary>
        protected override void Prepare(OperationUnit operationUnit)
        {
            if (!OldValue.TechnicalPoint.IsIdentical(NewValue.TechnicalPoint))
            {
                if (!NewValue.TechnicalPoint.IsTransient())
                {
                    var setupId = EntityId;
                    if (QueryCache.TechnicalPointToMeasurement[NewValue.TechnicalPoint].Any(m => m.Source != null && Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(m.Source, setupId)))
                    {
                        Logger.Warn(() => string.Format(CultureInfo.InvariantCulture, Resources.OperationTPSInstrumentSetupPointNotFound, NewValue.TechnicalPoint, setupId));
                        throw new OperationException(string.Format(CultureInfo.InvariantCulture, Resources.OperationTPSInstrumentSetupPointNotFound, NewValue.TechnicalPoint, setupId));
                    }
                }
            }
            else if (!string.Equals(OldValue.PointId(), NewValue.PointId()))
            {
                var pointNewVal = NewValue.AbstractPoint();
                if (!pointNewVal.IsTransient() && pointNewVal.IsEntity())
                {
                    var pointIdNewVal = NewValue.PointId();
                    var newPoint = QueryCache.AbstractPoints.FirstOrDefault(ap => string.Equals(ap.PointId, pointIdNewVal));
                    if (newPoint != null)
                        NewValue.TechnicalPoint.AbstractPoint = newPoint;
                }
            }

            // Establishing feedback here lets Finalize later apply the transform to the entities
            // this step collected.
            PublishFeedback(actor.EstablishFeedback(operationUnit));
        }

        /// <summary>
        /// Registers the types for batch queries. The reduced-measurement, observation and target
        /// types are added only when the old setup has sets-of-angles or foresight applications,
        /// the only case in which Execute reads them.
        /// </summary>
        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);

            QueryCache.AppendBatchQueryTypes(new Type[] { typeof(ITPSMeasurement), typeof(IMeasurement), typeof(TPSSetupMethod), typeof(TPSMeasurement), typeof(TechnicalPoint) });
            if (OldValue.SetsOfAnglesApplication == null && OldValue.MeasureForesightApplications == null)
                return;

            QueryCache.AppendBatchQueryTypes(new Type[] { typeof(TPSReducedMeasurement), typeof(ITPSReducedMeasurement), typeof(ITPSSetupObservation), typeof(ITPSMeasureForesightTarget), typeof(ITPSSetsOfAnglesTarget) });
        }

        /// <summary>
        /// Builds the main tree for this setup. A transient or uncached station point ends the
        /// method here. Otherwise the stored and new point positions are compared in local grid,
        /// and a difference above 5E-07 creates sourceActor with that difference as a pure shift.
        /// </summary>
        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            var context = new ActorTreeBuilderContext(Context, operationUnit, actor);
            ActorTreeBuilder.BuildForSetup(context, actor.Root, EntityId, SetupPredicate, IndependentRootPredicate);

            if (NewValue.TechnicalPoint.IsTransient())
                return;

            var queryCache = operationUnit.QueryCache;
            var technicalPoint = queryCache.TechnicalPoints.Find(NewValue.TechnicalPoint.Id());
            if (technicalPoint == null)
                return;

            PositionDifference positionDifference;
            if (OperationMath.ComputePositionDifference(CoordinateReferenceSystem.LocalGrid, operationUnit.TransformationSetProvider, technicalPoint, NewValue.TechnicalPoint, out positionDifference) && !positionDifference.IsUndefinedOrAlmostZero(5E-07))
            {
                // The lambda captures positionDifference and builds one subtree for each other
                // setup on the same point that passes IsAffectedSetup.
                sourceActor = new ShiftAndRotateSetupEntityActor(Context, u => new ShiftAndRotateSetup { Shift = positionDifference }, (u, a) =>
                {
                    foreach (var setup in queryCache.TechnicalPointToSetup[NewValue.TechnicalPoint].Where(IsAffectedSetup))
                        ActorTreeBuilder.BuildForSetup(new ActorTreeBuilderContext(context, a), a.Root, setup.Id, SetupPredicate, IndependentRootPredicate);
                });
                sourceActor.EstablishFeedback(operationUnit);
            }
        }

        /// <summary>
        /// Rejects this setup itself, which the main actor already covers, then applies
        /// SetupPredicate and IndependentRootPredicate; a null predicate lets the setup pass.
        /// </summary>
        private bool IsAffectedSetup(SetupEntity setup)
        {
            if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(setup, EntityId))
                return false;
            if (SetupPredicate != null && !SetupPredicate(setup))
                return false;
            return IndependentRootPredicate == null || IndependentRootPredicate(setup);
        }

        /// <summary>
        /// Returns null when the position difference cannot be computed. Otherwise it adds shift,
        /// height, rotation and scale components only for the values that differ.
        /// </summary>
        private ShiftAndRotateSetup EstablishShiftAndRotateSetup(OperationUnit operationUnit)
        {
            var shiftAndRotateSetup = new ShiftAndRotateSetup();
            var setupApplicationModified = this.GetFirstOrDefaultModifiedProperty((ITPSInstrumentSetup x) => x.SetupApplication) != null;

            if (!Operation.AreEqual(OldValue.Position() ?? OldValue.SourcePosition(), NewValue.Position()))
            {
                PositionDifference positionDifference;
                if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.LocalGrid, operationUnit.TransformationSetProvider, OldValue, NewValue, out positionDifference))
                    return null;

                // StationDifference is a separate copy, so later additions to Shift, such as the
                // height delta, do not change it.
                shiftAndRotateSetup.Shift = positionDifference;
                shiftAndRotateSetup.StationDifference = new PositionDifference(positionDifference);
            }

            // A height change from 1.50 to 1.60 gives a delta of 0.10. When the delta is applied,
            // the shift gains 0.10 of height. Otherwise, in the cases of the next branch, the
            // station Z is lowered in place, for example from 100.00 to 99.90.
            if (!Operation.AreEqual(OldValue.InstrumentHeight, NewValue.InstrumentHeight))
            {
                shiftAndRotateSetup.DeltaInstrumentHeight = NewValue.InstrumentHeight - OldValue.InstrumentHeight;

                if (ApplyDeltaInstrumentHeight)
                    shiftAndRotateSetup.Add(PositionDifference.FromDeltaHeight(shiftAndRotateSetup.DeltaInstrumentHeight));
                else if (NewValue.SetupApplicationMethod() == TPSSetupMethod.Unknown || shiftAndRotateSetup.Shift == null ||
                         !(MathPrecision.AlmostZero(shiftAndRotateSetup.Shift.HeightDifference - OldValue.InstrumentHeight + NewValue.InstrumentHeight) || setupApplicationModified))
                {
                    var point = NewValue.TechnicalPoint.Position;
                    // Z can only be adjusted on a local-grid point that has a height; anything
                    // else throws.
                    if (!point.IsLocalGrid())
                        throw new OperationException(string.Format(CultureInfo.InvariantCulture, Resources.OperationModifyTPSInstrumentSetupWith0Crs, point.CRS));
                    if (!point.HasZ())
                        throw new OperationException(string.Format(CultureInfo.InvariantCulture, "The station position has no height (dimension {0}).", point.GetDimension()));

                    point.Z -= shiftAndRotateSetup.DeltaInstrumentHeight;
                }
                else if (setupApplicationModified)
                    shiftAndRotateSetup.Add(PositionDifference.FromDeltaHeight(shiftAndRotateSetup.DeltaInstrumentHeight));
            }

            if (!Operation.AreEqual(OldValue.OrientationAzimuth, NewValue.OrientationAzimuth))
            {
                // The rotation is taken about the old setup's position converted to local grid.
                shiftAndRotateSetup.Rotation = Angle.RelativeDifferenceWithSign(OldValue.OrientationAzimuth, NewValue.OrientationAzimuth);
                shiftAndRotateSetup.RotationOrigin = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, OldValue);
            }

            if (Operation.AreEqual(OldValue.AppliedHorizontalDistanceScale, NewValue.AppliedHorizontalDistanceScale))
                return shiftAndRotateSetup;

            // The scale is a ratio, so an applied scale going from 1.0 to 1.0002 gives 1.0002.
            // When there is no rotation, the old setup position still serves as the center.
            shiftAndRotateSetup.Scale = NewValue.AppliedHorizontalDistanceScale / OldValue.AppliedHorizontalDistanceScale;
            if (shiftAndRotateSetup.RotationOrigin == null)
                shiftAndRotateSetup.RotationOrigin = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, OldValue);

            return shiftAndRotateSetup;
        }

        /// <summary>
        /// Because it is an OnDeserialized hook, the NonSerialized actor is rebuilt after
        /// deserialization; the constructor calls it with the default context.
        /// </summary>
        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            actor = new ShiftAndRotateSetupEntityActor(Context, EstablishShiftAndRotateSetup, EstablishAffectedEntities);
        }

        #endregion
    }
}
