/*
 * Turns a modification of a GNSS instrument setup into shifts of the setup and of the model
 * entities that depend on it. Initialize gives the main actor EstablishShiftAndRotateSetup, which
 * derives the shift, and EstablishAffectedEntities, which builds the tree of affected entities.
 * EstablishShiftAndRotateSetup also stores the antenna-height part of the shift in
 * baselineDifference, together with any baseline or PPP technical point it re-derives. Prepare
 * checks the technical point assignment and publishes the main actor's feedback. Execute uses
 * baselineDifference to adjust baselines, chains and PPP technical points, creating extra actors
 * where needed. Finalize runs TransformAndUpdate on the main actor and on each extra actor that
 * was created.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Workspace.Cache;
    using NLog;

    /// <summary>
    /// Archetypical implementation of a modification operation.
    /// </summary>
    [Serializable]
    public sealed class ModifyGNSSInstrumentSetupOperation : GenericModifiedTypeOperation<IGNSSInstrumentSetup>
    {
        /// <summary>
        /// Logging framework.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The actor shifting the modified setup and its dependents.
        /// </summary>
        [NonSerialized]
        private ShiftAndRotateSetupEntityActor actor;

        /// <summary>
        /// Shift caused by the antenna height change, assigned only in
        /// EstablishShiftAndRotateSetup. Execute reads it to choose its branch, adds it to outgoing
        /// baselines and chain positions, subtracts it from incoming baselines and applies its
        /// negation to PPP technical points. Unlike the actors, it is serialized, so Execute still
        /// sees it after deserialization.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "bd")]
        private PositionDifference baselineDifference;

        /// <summary>
        /// Predicate used to search for independent roots.
        /// </summary>
        [NonSerialized]
        private Predicate<ISetup> independentRootPredicate;

        /// <summary>
        /// Modified GNSSBaseline entity.
        /// </summary>
        [NonSerialized]
        private GNSSBaseline modifiedGNSSBaseline;

        /// <summary>
        /// Modified GNSS PPP technical point.
        /// </summary>
        [NonSerialized]
        private TechnicalPoint modifiedGNSSPppTechnicalPoint;

        /// <summary>
        /// Predicate used to filter setups.
        /// </summary>
        [NonSerialized]
        private Predicate<ISetup> setupPredicate;

        /// <summary>
        /// Shift source Actor.
        /// </summary>
        [NonSerialized]
        private ShiftAndRotateSetupEntityActor shiftSourceActor;

        /// <summary>
        /// Shift target Actor.
        /// </summary>
        [NonSerialized]
        private ShiftMeasurementTargetActor shiftTargetActor;

        /// <summary>
        /// Shift GNSS PPP technical point Actor.
        /// </summary>
        [NonSerialized]
        private ShiftTechnicalPointActor shiftGNSSPppTechnicalPointActor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyGNSSInstrumentSetupOperation"/> class.
        /// </summary>
        /// <param name="modifiedType">The modified type.</param>
        /// <param name="context">Operation context.</param>
        public ModifyGNSSInstrumentSetupOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            // The actors are not serialized, so the same method also runs as the OnDeserialized
            // hook to rebuild the main actor.
            this.Initialize();
        }

        /// <summary>
        /// Gets or sets the predicate used to search for independent roots.
        /// </summary>
        public Predicate<ISetup> IndependentRootPredicate
        {
            // Read by EstablishAffectedEntities for the main tree and again when choosing sibling
            // setups to move along. There, null lets every setup pass.
            get
            {
                return this.independentRootPredicate;
            }

            set
            {
                this.independentRootPredicate = value;
            }
        }

        /// <summary>
        /// Gets or sets the predicate used to filter setups.
        /// </summary>
        public Predicate<ISetup> SetupPredicate
        {
            // A null predicate skips this filter when EstablishAffectedEntities selects sibling
            // setups on the previous technical point.
            get
            {
                return this.setupPredicate;
            }

            set
            {
                this.setupPredicate = value;
            }
        }

        /// <summary>
        /// Applies the specified shift and rotate setup.
        /// </summary>
        /// <param name="operationContext">The operation context.</param>
        /// <param name="operationUnit">The operation unit of work.</param>
        /// <param name="setup">The setup.</param>
        /// <param name="shiftAndRotateSetup">The shift and rotate setup.</param>
        internal static void ApplyShiftAndRotateSetup(OperationContext operationContext, OperationUnit operationUnit, SetupEntity setup, ShiftAndRotateSetup shiftAndRotateSetup)
        {
            // All four arguments are required, because each is captured by the actor or used right
            // away below.
            if (operationContext == null)
            {
                throw new ArgumentNullException("operationContext");
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (setup == null)
            {
                throw new ArgumentNullException("setup");
            }

            if (shiftAndRotateSetup == null)
            {
                throw new ArgumentNullException("shiftAndRotateSetup");
            }

            // An undefined or zero shift leaves the model untouched, and no actor is built for it.
            if (!shiftAndRotateSetup.IsUndefinedOrZero())
            {
                // The actor returns the caller's shift unchanged and builds its tree from the
                // given setup. Feedback and transformation then run back to back, unlike this
                // class's own actors, whose TransformAndUpdate is deferred to Finalize.
                ShiftAndRotateSetupEntityActor actor = new ShiftAndRotateSetupEntityActor(operationContext, (ou) => shiftAndRotateSetup, (u, a) =>
                {
                    ActorTreeBuilder.BuildForSetup(new ActorTreeBuilderContext(operationContext, u, a), a.Root, setup.Id);
                });

                actor.EstablishFeedback(operationUnit);
                actor.TransformAndUpdate(operationUnit);
            }
        }

        internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            // Changes to the setup's technical point and to a technical point's position are
            // declined here. Every other modified property returns true.
            if (modifiedProperty.Property == TypeMetadataProvider.Instance.GetProperty<ISetup, ITechnicalPoint>(ISetup => ISetup.TechnicalPoint))
            {
                return false;
            }

            if (modifiedProperty.Property == TypeMetadataProvider.Instance.GetProperty<ITechnicalPoint, IPosition>(ISetup => ISetup.Position))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The actual combination operation called by the base class.
        /// </summary>
        /// <param name="operationUnit">The operation unit of work.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            // A non-zero baselineDifference means the antenna height moved the measured antenna
            // reference point, so the related GNSS measurements must move with it. Otherwise only
            // a change of carrier or height offset needs copying into the PPP measurement info.
            if (!this.baselineDifference.IsUndefinedOrZero())
            {
                // The shift is only meaningful when both the old and the new setup position refer
                // to the antenna reference point.
                if (this.OldValue.PositionReferenceKind != PositionReferenceKind.AntennaReferencePoint || this.NewValue.PositionReferenceKind != PositionReferenceKind.AntennaReferencePoint)
                {
                    throw new OperationException("The position of the GNSS instrument setup is not referenced by a baseline.");
                }

                foreach (GNSSBaseline baseline in this.QueryCache.SetupToGNSSBaseline[(ISetup)this.NewValue])
                {
                    IGNSSInstrumentSetup targetSetup = baseline.TargetGNSSInstrumentSetup();
                    // A baseline without an antenna-reference target setup, or with any NaN
                    // component, cannot be shifted consistently, so the whole operation fails
                    // instead of shifting some baselines and not others.
                    if (targetSetup == null || targetSetup.PositionReferenceKind != PositionReferenceKind.AntennaReferencePoint
                        || double.IsNaN(baseline.DX) || double.IsNaN(baseline.DY) || double.IsNaN(baseline.DZ))
                    {
                        throw new OperationException("The baseline cannot be shifted.");
                    }

                    GNSSBaseline modifiedBaseline = operationUnit.GetWritableClone(baseline);
                    // Outgoing baselines gain the shift. For example, a baseline difference of (0,
                    // 0, 0.1) turns DZ = 12.3 into 12.4.
                    modifiedBaseline.DX += this.baselineDifference.DX;
                    modifiedBaseline.DY += this.baselineDifference.DY;
                    modifiedBaseline.DZ += this.baselineDifference.DZ;
                    operationUnit.Put(modifiedBaseline, true);
                }

                // Baselines ending at this setup are handled by a deferred actor. Their target
                // setups have to move, which needs its own actor tree.
                ISet<GNSSBaseline> baselines = this.QueryCache.TargetSetupToGNSSBaseline[(ISetup)this.NewValue];
                if (baselines.Count > 0)
                {
                    // Create a shift target context for the GNSS baselines ending at this setup.
                    this.shiftTargetActor = new ShiftMeasurementTargetActor(this.Context, u => null, (u, a) =>
                    {
                        ActorTreeBuilderContext builderContext = new ActorTreeBuilderContext(this.Context, u, a);
                        foreach (GNSSBaseline targetBaseline in baselines)
                        {
                            GNSSBaseline modifiedTargetBaseline = u.GetWritableClone(targetBaseline);
                            // Incoming baselines lose the shift, the opposite sign of the outgoing
                            // ones above. With (0, 0, 0.1), DZ = 5.0 becomes 4.9.
                            modifiedTargetBaseline.DX -= this.baselineDifference.DX;
                            modifiedTargetBaseline.DY -= this.baselineDifference.DY;
                            modifiedTargetBaseline.DZ -= this.baselineDifference.DZ;
                            u.Put(modifiedTargetBaseline, true);

                            ISetup sourceSetup = (ISetup)modifiedTargetBaseline.Source;
                            ISetup targetSetup = (ISetup)modifiedTargetBaseline.Target;

                            // The target position is rebuilt from the source position in WGS84
                            // Cartesian, so the source must be transformable. A baseline whose
                            // source cannot be transformed is skipped.
                            IPosition sourcePosition = Extensions.ToCRS(u.TransformationSetProvider, ((IGroupable)sourceSetup.TechnicalPoint).DataSource, sourceSetup.Position(), CoordinateReferenceSystem.WGS84Cartesian, false);
                            if (sourcePosition == null)
                            {
                                continue;
                            }

                            // Source position plus the corrected baseline vector gives the target
                            // position the baseline now implies. For example, source X = 100.0
                            // with DX = 4.9 gives X = 104.9.
                            Position targetPosition = new Position(CoordinateReferenceSystem.WGS84Cartesian, sourcePosition.X + modifiedTargetBaseline.DX, sourcePosition.Y + modifiedTargetBaseline.DY, sourcePosition.Z + modifiedTargetBaseline.DZ, DimensionKind.XYZ);

                            PositionDifference difference;
                            // This difference moves the target's technical point onto the implied
                            // position. Targets where no difference can be computed, or where it
                            // is zero, are skipped without error.
                            if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian, u.TransformationSetProvider, targetSetup.TechnicalPoint, ((IGroupable)targetSetup.TechnicalPoint).DataSource, targetPosition, out difference))
                            {
                                continue;
                            }

                            if (difference.IsUndefinedOrZero())
                            {
                                continue;
                            }

                            TechnicalPoint targetTechnicalPoint = (TechnicalPoint)targetSetup.TechnicalPoint;
                            if (targetTechnicalPoint == null)
                            {
                                continue;
                            }

                            // Each target gets its own shift node under the actor root. Its
                            // technical point and dependents are built beneath that node, so the
                            // targets move independently.
                            ShiftAndRotateSetup shift = new ShiftAndRotateSetup();
                            shift.Shift = difference;
                            TreeNode<ActorNode> shiftRoot = new TreeNode<ActorNode>(new ActorNode(shift));
                            a.Root.AddChild(shiftRoot);
                            ActorTreeBuilder.BuildForTechnicalPoint(builderContext, shiftRoot, targetTechnicalPoint);
                        }
                    });

                    // Only feedback is established here. The transformation for this actor runs in
                    // Finalize.
                    this.shiftTargetActor.EstablishFeedback(operationUnit);
                }

                // Chains with no positions are skipped. Each remaining chain is cloned into the
                // unit before its positions are changed, so the stored chain is not modified in
                // place.
                ISet<GNSSChain> chains = this.QueryCache.SetupToGNSSChain[(ISetup)this.NewValue];
                foreach (GNSSChain chain in chains.Where(_ => _.Positions.Count > 0).Select(operationUnit.GetWritableClone<GNSSChain>))
                {
                    foreach (IGNSSMeasurement position in chain.Positions)
                    {
                        // Each chain position gets the same shift as an outgoing baseline.
                        position.DX += this.baselineDifference.DX;
                        position.DY += this.baselineDifference.DY;
                        position.DZ += this.baselineDifference.DZ;
                    }

                    operationUnit.Put(chain, true);
                }

                // PPP technical points recorded by this setup are moved by the negated shift
                // through their own deferred actor.
                ISet<TechnicalPoint> gnssPppTechnicalPoints = this.QueryCache.GNSSInstrumentSetupToGNSSPppTechnicalPoints[this.NewValue];
                if (gnssPppTechnicalPoints.Count > 0)
                {
                    this.shiftGNSSPppTechnicalPointActor = new ShiftTechnicalPointActor(this.Context, u => null, (u, a) =>
                    {
                        ActorTreeBuilderContext builderContext = new ActorTreeBuilderContext(this.Context, u, a);
                        foreach (TechnicalPoint gnssPppTechnicalPoint in gnssPppTechnicalPoints)
                        {
                            // Points whose measurement info already has the setup's true vertical
                            // antenna height are left alone. This keeps a point from being shifted
                            // twice.
                            if (Operation.AreEqual(gnssPppTechnicalPoint.GNSSPppMeasurementInfo.TrueVerticalAntennaHeight(double.NaN), this.NewValue.TrueVerticalAntennaHeight(double.NaN)))
                            {
                                continue;
                            }

                            TechnicalPoint modifiedTechnicalPoint = u.GetWritableClone(gnssPppTechnicalPoint);

                            ShiftAndRotateSetup shift = new ShiftAndRotateSetup();
                            // The negated shift moves the point against the antenna displacement.
                            // For example, a difference of (0, 0, 0.1) gives a shift node of (0,
                            // 0, -0.1).
                            shift.Shift = -this.baselineDifference;
                            TreeNode<ActorNode> shiftRoot = new TreeNode<ActorNode>(new ActorNode(shift));
                            a.Root.AddChild(shiftRoot);

                            IGNSSPppMeasurementInfo info = modifiedTechnicalPoint.GNSSPppMeasurementInfo;
                            // The clone takes over the setup's antenna height and offsets. Its
                            // true vertical antenna height then matches the setup and the check
                            // above skips it next time.
                            info.AntennaHeight = this.NewValue.AntennaHeight;
                            info.AntennaCarrierOffset = this.NewValue.AntennaCarrierOffset;
                            info.AntennaHeightOffset = this.NewValue.AntennaHeightOffset;

                            ActorTreeBuilder.BuildForTechnicalPoint(builderContext, shiftRoot, modifiedTechnicalPoint);
                        }
                    });

                    this.shiftGNSSPppTechnicalPointActor.EstablishFeedback(operationUnit);
                }

                // Set only by the tilt-compensated path of EstablishShiftAndRotateSetup, and
                // carries the recomputed velocity.
                if (this.modifiedGNSSBaseline != null)
                {
                    operationUnit.Put(this.modifiedGNSSBaseline, true);
                }

                // Set only when that path fell back to the single PPP technical point of the
                // setup.
                if (this.modifiedGNSSPppTechnicalPoint != null)
                {
                    operationUnit.Put(this.modifiedGNSSPppTechnicalPoint, true);
                }
            }
            else if (!Operation.AreEqual(this.OldValue.AntennaCarrierOffset, this.NewValue.AntennaCarrierOffset) || !Operation.AreEqual(this.OldValue.AntennaHeightOffset, this.NewValue.AntennaHeightOffset))
            {
                ISet<TechnicalPoint> gnssPppTechnicalPoints = this.QueryCache.GNSSInstrumentSetupToGNSSPppTechnicalPoints[this.NewValue];
                foreach (TechnicalPoint gnssPppTechnicalPoint in gnssPppTechnicalPoints)
                {
                    // The clone is created only when an offset actually differs, so points whose
                    // info already matches are neither cloned nor put.
                    Lazy<TechnicalPoint> modifiedTechnicalPoint = new Lazy<TechnicalPoint>(() => operationUnit.GetWritableClone(gnssPppTechnicalPoint));
                    IGNSSPppMeasurementInfo info = gnssPppTechnicalPoint.GNSSPppMeasurementInfo;

                    if (!Operation.AreEqual(this.NewValue.AntennaCarrierOffset, info.AntennaCarrierOffset))
                    {
                        modifiedTechnicalPoint.Value.GNSSPppMeasurementInfo.AntennaCarrierOffset = this.NewValue.AntennaCarrierOffset;
                    }

                    if (!Operation.AreEqual(this.NewValue.AntennaHeightOffset, info.AntennaHeightOffset))
                    {
                        modifiedTechnicalPoint.Value.GNSSPppMeasurementInfo.AntennaHeightOffset = this.NewValue.AntennaHeightOffset;
                    }

                    // IsValueCreated is true only if one of the assignments above touched Value,
                    // which means there is a change to store.
                    if (modifiedTechnicalPoint.IsValueCreated)
                    {
                        operationUnit.Put(modifiedTechnicalPoint.Value, true);
                    }
                }
            }

            // The base class still runs after both branches, so the setup's own modified
            // properties are applied in either case.
            base.Execute(operationUnit);
        }

        /// <summary>
        /// Applies state finalization.
        /// </summary>
        /// <param name="operationUnit">The operation unit of work.</param>
        protected override void Finalize(OperationUnit operationUnit)
        {
            // The main actor is created in Initialize and is never null here. The other actors
            // exist only on the paths that created them, hence the null checks.
            this.actor.TransformAndUpdate(operationUnit);

            {
                // Each optional actor is copied into a local first and only transformed if it was
                // created.
                ShiftAndRotateSetupEntityActor shiftSourceActor = this.shiftSourceActor;
                if (shiftSourceActor != null)
                {
                    shiftSourceActor.TransformAndUpdate(operationUnit);
                }
            }

            {
                ShiftMeasurementTargetActor shiftTargetActor = this.shiftTargetActor;
                if (shiftTargetActor != null)
                {
                    shiftTargetActor.TransformAndUpdate(operationUnit);
                }
            }

            {
                ShiftTechnicalPointActor shiftPppTechnicalPointActor = this.shiftGNSSPppTechnicalPointActor;
                if (shiftPppTechnicalPointActor != null)
                {
                    shiftPppTechnicalPointActor.TransformAndUpdate(operationUnit);
                }
            }
        }

        /// <summary>
        /// Applies state transition calculation. The actual state is the operation object. This method applies all changes to
        /// the work unit objects and therefore changes the operation state to an simulated or a done state.
        /// </summary>
        /// <param name="operationUnit">The operation unit of work.</param>
        protected override void Prepare(OperationUnit operationUnit)
        {
            // The check applies only when the setup moves to a different, persisted technical
            // point. A transient point has no stored measurements to conflict with.
            if (!Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(((ISetup)this.OldValue).TechnicalPoint, ((ISetup)this.NewValue).TechnicalPoint) && !((ISetup)this.NewValue).TechnicalPoint.IsTransient())
            {
                string setupId = this.EntityId;

                // A measurement stored on the new technical point whose source is this setup would
                // make the setup measure its own point, so the assignment is refused.
                if (this.QueryCache.TechnicalPointToMeasurement[((ISetup)this.NewValue).TechnicalPoint].Any(m => m.Source != null && Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(m.Source, setupId)))
                {
                    Logger.Warn(() => string.Format(CultureInfo.InvariantCulture, "The technical point {0} cannot be assigned to setup {1}.", ((ISetup)this.NewValue).TechnicalPoint, setupId));
                    throw new OperationException(string.Format(CultureInfo.InvariantCulture, "The technical point {0} cannot be assigned to setup {1}.", ((ISetup)this.NewValue).TechnicalPoint, setupId));
                }
            }

            // Establishing feedback is where the main actor is handed the shift and tree
            // callbacks. Its transformation waits until Finalize.
            this.PublishFeedback(this.actor.EstablishFeedback(operationUnit));
        }

        protected override void Reset(OperationUnit operationUnit)
        {
            // The cast requires the concrete QueryCache. These types are added to its batch
            // queries after the base reset.
            base.Reset(operationUnit);
            ((QueryCache)this.QueryCache).AppendBatchQueryTypes(typeof(Setup), typeof(TechnicalPoint), typeof(GNSSMeasurement), typeof(Alrinor.Sprout.Dom.Level.LevelMeasurement));
        }

        /// <summary>
        /// The direct comparison of the two setups is tried first. Baselines are a fallback, used
        /// only when that comparison fails.
        /// </summary>
        private static bool ComputePositionDifference(OperationUnit operationUnit, IQueryCache queryCache, ISetup startSetup, ISetup endSetup, out PositionDifference positionDifference)
        {
            // Returns true with a defined difference, or false. When the baselines disagree, the
            // out value is set to null.
            if (OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian, operationUnit.TransformationSetProvider, startSetup, endSetup, out positionDifference))
            {
                return true;
            }

            // All baselines ending at the end setup have to yield the same position difference.
            foreach (GNSSBaseline g in queryCache.SetupToGNSSBaseline[endSetup])
            {
                PositionDifference d;
                // Reversing the baseline vector locates the end setup as seen from the baseline's
                // other setup. Baselines where this cannot be computed are ignored.
                if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian, operationUnit.TransformationSetProvider, (ISetup)g.TargetGNSSInstrumentSetup(), new Vector3D(-g.DX, -g.DY, -g.DZ), endSetup, out d))
                {
                    continue;
                }

                // The first usable baseline sets the reference that every later baseline is
                // compared against. This check relies on the failed direct attempt having left the
                // out value null.
                if (positionDifference == null)
                {
                    positionDifference = d;
                    continue;
                }

                // Each axis must agree within 1e-05. For example, DZ values of 0.100000 and
                // 0.100004 agree, while 0.1 and 0.1001 differ by 1e-04 and reject the whole
                // result.
                if (!MathPrecision.AlmostEqual(d.DX, positionDifference.DX, 1e-05) || !MathPrecision.AlmostEqual(d.DY, positionDifference.DY, 1e-05)
                    || !MathPrecision.AlmostEqual(d.DZ, positionDifference.DZ, 1e-05))
                {
                    positionDifference = null;
                    return false;
                }
            }

            // This returns false when no baseline yields a difference, so callers never receive
            // an undefined result.
            return positionDifference != null;
        }

        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            ActorTreeBuilderContext context = new ActorTreeBuilderContext(this.Context, operationUnit, actor);
            // The main tree always covers this setup. What follows only adds a second actor for
            // the other setups on the previous technical point.
            ActorTreeBuilder.BuildForSetup(context, actor.Root, this.EntityId, this.SetupPredicate, this.IndependentRootPredicate);

            // A transient technical point has no stored counterpart whose setups could follow.
            if (((ISetup)this.NewValue).TechnicalPoint.IsTransient())
            {
                return;
            }

            QueryCache queryCache = (QueryCache)operationUnit.QueryCache;
            TechnicalPoint storedTechnicalPoint = queryCache.TechnicalPoints.Find(((ISetup)this.NewValue).TechnicalPoint.Id());
            if (storedTechnicalPoint == null)
            {
                return;
            }

            PositionDifference shift;
            // The shift is measured in the local grid, from the stored technical point to the
            // modified one. If it cannot be computed, or is below 5e-07, no second actor is
            // created.
            if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.LocalGrid, operationUnit.TransformationSetProvider, storedTechnicalPoint, ((ISetup)this.NewValue).TechnicalPoint, out shift))
            {
                return;
            }

            if (shift.IsUndefinedOrAlmostZero(5e-07))
            {
                return;
            }

            // The other setups on the previous technical point follow the shift of this setup.
            this.shiftSourceActor = new ShiftAndRotateSetupEntityActor(
                this.Context,
                (_) =>
                {
                    ShiftAndRotateSetup shiftAndRotateSetup = new ShiftAndRotateSetup();
                    // Only the shift of the main actor's root is reused, read when this function
                    // runs. Rotation and instrument height are not carried over.
                    shiftAndRotateSetup.Shift = actor.Root.Value.ShiftAndRotateSetup.Shift;
                    return shiftAndRotateSetup;
                },
                (u, a) =>
                {
                    // The technical point is looked up in the query cache by setup id, which
                    // yields the setup's stored, not modified, technical point.
                    ITechnicalPoint technicalPoint = queryCache.Setups.Find(this.EntityId).TechnicalPoint;
                    IEnumerable<SetupEntity> setups = queryCache.TechnicalPointToSetup[technicalPoint].Where(s =>
                    {
                        // The modified setup itself is excluded because the main tree already
                        // handles it. The remaining setups must pass both predicates.
                        if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(s, this.EntityId))
                        {
                            return false;
                        }

                        if (this.SetupPredicate != null && !this.SetupPredicate(s))
                        {
                            return false;
                        }

                        return this.IndependentRootPredicate == null || this.IndependentRootPredicate(s);
                    });

                    foreach (SetupEntity setup in setups)
                    {
                        ActorTreeBuilder.BuildForSetup(new ActorTreeBuilderContext(context, a), a.Root, setup.Id, this.SetupPredicate, this.IndependentRootPredicate);
                    }
                });

            // Feedback is established now. TransformAndUpdate runs in Finalize with the other
            // optional actors.
            this.shiftSourceActor.EstablishFeedback(operationUnit);
        }

        private ShiftAndRotateSetup EstablishShiftAndRotateSetup(OperationUnit operationUnit)
        {
            ShiftAndRotateSetup result = new ShiftAndRotateSetup();

            // A missing old position falls back to the source position, so a setup without a
            // stored position can still be compared.
            IPosition oldPosition = ((ISetup)this.OldValue).Position() ?? ((ISetup)this.OldValue).SourcePosition();
            if (!Operation.AreEqual(oldPosition, ((ISetup)this.NewValue).Position()))
            {
                PositionDifference positionDifference;
                // A position change that cannot be resolved, either directly or through baselines,
                // makes the whole result null.
                if (!ComputePositionDifference(operationUnit, this.QueryCache, this.OldValue, this.NewValue, out positionDifference))
                {
                    return null;
                }

                result.Shift = positionDifference;
                // StationDifference gets a separate instance, so the Add at the end changes only
                // Shift.
                result.StationDifference = new PositionDifference(positionDifference);
            }

            double oldAntennaHeight = this.OldValue.TrueVerticalAntennaHeight(double.NaN);
            double newAntennaHeight = this.NewValue.TrueVerticalAntennaHeight(double.NaN);
            // When the true vertical antenna height is unchanged, the result holds at most the
            // position shift, and baselineDifference is left untouched.
            if (Operation.AreEqual(oldAntennaHeight, newAntennaHeight))
            {
                return result;
            }

            if (this.OldValue.IsTiltCompensated)
            {
                // A tilt-compensated setup takes its height change from re-solving a measurement.
                // This uses the single baseline ending at the setup, or otherwise the setup's
                // single PPP technical point.
                List<GNSSBaseline> baselines = operationUnit.QueryCache.TargetSetupToGNSSBaseline[(ISetup)this.OldValue].ToList();
                if (baselines.Count == 1)
                {
                    GNSSBaseline baseline = baselines[0];
                    IPosition position = null;
                    IGNSSVelocity velocity = null;
                    // The baseline is re-solved with the height delta, new minus old. For example,
                    // heights 1.500 and 1.650 give 0.150.
                    if (Geomatics.Math.Numerics.TryCalculatePositionAndVelocity(operationUnit.TransformationSetProvider.Value, (IGNSSBaseline)baseline, newAntennaHeight - oldAntennaHeight, out position, out velocity))
                    {
                        PositionDifference difference;
                        if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian, operationUnit.TransformationSetProvider, ((ISetup)this.OldValue).TechnicalPoint, ((IGroupable)((ISetup)this.NewValue).TechnicalPoint).DataSource, position, out difference))
                        {
                            return null;
                        }

                        this.baselineDifference = difference;
                        // The cloned baseline carries the new velocity and is put into the unit by
                        // Execute.
                        this.modifiedGNSSBaseline = operationUnit.GetWritableClone(baseline);
                        this.modifiedGNSSBaseline.Velocity = velocity;
                    }
                }
                else
                {
                    ISet<TechnicalPoint> gnssPppTechnicalPoints = this.QueryCache.GNSSInstrumentSetupToGNSSPppTechnicalPoints[this.OldValue];
                    // Without exactly one PPP technical point there is no measurement to re-solve,
                    // which is treated as an invalid state.
                    if (gnssPppTechnicalPoints.Count != 1)
                    {
                        throw new InvalidOperationException();
                    }

                    TechnicalPoint gnssPppTechnicalPoint = gnssPppTechnicalPoints.FirstOrDefault();
                    IPosition position = null;
                    IGNSSVelocity velocity = null;
                    if (gnssPppTechnicalPoint != null && Geomatics.Math.Numerics.TryCalculatePositionAndVelocity(operationUnit.TransformationSetProvider.Value, (ITechnicalPoint)gnssPppTechnicalPoint, newAntennaHeight - oldAntennaHeight, out position, out velocity))
                    {
                        PositionDifference difference;
                        if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian, operationUnit.TransformationSetProvider, (ITechnicalPoint)gnssPppTechnicalPoint, (IDataSource)gnssPppTechnicalPoint.DataSource, position, out difference))
                        {
                            return null;
                        }

                        this.baselineDifference = difference;
                        this.modifiedGNSSPppTechnicalPoint = operationUnit.GetWritableClone(gnssPppTechnicalPoint);
                        ((IGNSSPppMeasurementInfo)this.modifiedGNSSPppTechnicalPoint.GNSSPppMeasurementInfo).Velocity = velocity;
                    }
                }
            }
            else
            {
                // Without tilt compensation, the height change is applied as a pure delta at the
                // new position. That needs the position in WGS84 Cartesian, and an untransformable
                // position fails the operation.
                IPosition newPosition = Extensions.ToCRS(operationUnit.TransformationSetProvider, ((IGroupable)((ISetup)this.NewValue).TechnicalPoint).DataSource, ((ISetup)this.NewValue).Position(), CoordinateReferenceSystem.WGS84Cartesian, false);
                if (newPosition == null)
                {
                    throw new OperationException("The position of the GNSS instrument setup cannot be transformed.");
                }

                // For example, heights 1.500 and 1.650 give a DeltaInstrumentHeight of 0.150, from
                // which the Cartesian baselineDifference at the new position is derived.
                result.DeltaInstrumentHeight = newAntennaHeight - oldAntennaHeight;
                this.baselineDifference = PositionDifference.FromDeltaHeightWGS84Cartesian(newPosition, result.DeltaInstrumentHeight);
            }

            // The antenna-height shift is added on top of any position shift set above.
            result.Add(this.baselineDifference);
            return result;
        }

        /// <summary>
        /// Initializes the non-serialized state.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void Initialize(System.Runtime.Serialization.StreamingContext context = default(System.Runtime.Serialization.StreamingContext))
        {
            // The constructor calls this without a context, which the default parameter allows.
            // Deserialization calls it as the OnDeserialized hook, since the actor field is not
            // serialized. The other non-serialized fields are not rebuilt here.
            this.actor = new ShiftAndRotateSetupEntityActor(this.Context, this.EstablishShiftAndRotateSetup, this.EstablishAffectedEntities);
        }
    }
}
