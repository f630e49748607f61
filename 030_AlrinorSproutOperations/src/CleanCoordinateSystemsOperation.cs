/*
 * Normalizes the coordinate-system entities of a document in one operation that cannot be undone
 * or redone. A first pass converts one-step and two-step transformation sets whose projected
 * transformation still holds a Hybrid3D parameter into Onestep or Twostep parameters that embed
 * the projection, and for two-step sets the Helmert3D datum. The standalone entities that are now
 * embedded are removed afterwards. With batch queries ignored, ellipsoids, projections and
 * transformations are then cleaned in that order: value-equal duplicates are merged, clashing
 * names are numbered, and copies of predefined entities are swapped for the predefined one, with
 * every referencing transformation set re-pointed. Finally, transformation set names are made
 * unique, the maintenance flags are saved, and the operation cancels itself when nothing changed.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dom;
    using Dom.CoordinateSystems;
    using Dom.CoordinateSystems.Projections;
    using Dom.CoordinateSystems.Transformations;
    using Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using JetBrains.Annotations;
    using Model;
    using Operations;
    using Resources = Alrinor.Sprout.Workspace.Properties.Resources;
    using Utility;
    using Workspace;
    using Workspace.Cache;

    /// <summary>
    /// Resolve custom copies of predefined entities and eliminates name conflicts caused 
    /// by storing custom and predefined entities for non-clonable entities in the same document.
    /// </summary>
    [Serializable]
    public sealed class CleanCoordinateSystemsOperation : Operation
    {
        #region Fields

        /// <summary>
        /// Receives the cleaned flags and is saved at the end of Execute. It is marked
        /// NonSerialized, so it is left out when the operation is serialized.
        /// </summary>
        [NonSerialized]
        private readonly MaintenanceManager maintenanceManager;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CleanCoordinateSystemsOperation"/> class.
        /// </summary>
        /// <param name="maintenanceManager">The maintenance manager.</param>
        public CleanCoordinateSystemsOperation(MaintenanceManager maintenanceManager)
        {
            // The manager is required because Execute always writes flags to it and saves it, even
            // when no entity changed.
            if (maintenanceManager == null)
            {
                throw new ArgumentNullException("maintenanceManager");
            }

            this.maintenanceManager = maintenanceManager;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the audit log entry kind.
        /// </summary>
        /// <value>The audit log entry kind.</value>
        [CanBeNull]
        public override string AuditLogEntryKind
        {
            // The fixed "Internal" kind is the only value this property returns.
            get
            {
                // should not be logged, because the actions can cause problems to be sent to Composer
                return "Internal";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CleanCoordinateSystemsOperation"/> can be redone.
        /// </summary>
        /// <value><c>true</c> if this instance can redo; otherwise, <c>false</c>.</value>
        public override bool CanRedo
        {
            // Both CanRedo and CanUndo return false, so the renames, merges and removals made here
            // can't be reverted through the operation history.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CleanCoordinateSystemsOperation"/> can be undone.
        /// </summary>
        /// <value><c>true</c> if this instance can undo; otherwise, <c>false</c>.</value>
        public override bool CanUndo
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The execute.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                // The framework should take care of this. This is for safety.
                throw new ArgumentNullException("operationUnit");
            }

            // The concrete QueryCache is needed for IgnoreBatchQuery and the
            // entity-to-transformation-set lookups used below. Any other cache type makes this
            // cast throw InvalidCastException.
            var cache = (QueryCache)operationUnit.QueryCache;

            // The caller's setting is kept here so the finally block can restore it after this
            // method forces it to true.
            var ignoreBatchQuery = cache.IgnoreBatchQuery;

            // Collects the projections and datum transformations that become embedded in Onestep
            // or Twostep parameters. They are removed in one step after all sets have been
            // converted, because the conversion still reads their names and parameters.
            var obsoleteEntities = new EntitySet<Entity>();

            // Only one-step and two-step sets are considered. Select is lazy, so each set is
            // cloned writable only as the loop reaches it.
            var transformationSets = cache.TransformationSets
                .Where(transformationSet => transformationSet.TransformationSetKind == TransformationSetKind.OneStep
                    || transformationSet.TransformationSetKind == TransformationSetKind.TwoStep)
                .Select(operationUnit.GetWritableClone);

            foreach (var transformationSet in transformationSets)
            {
                var transformationSetKind = transformationSet.TransformationSetKind;
                // The Where filter guarantees that exactly one of these two flags is true for each
                // set.
                var firstRun = transformationSetKind == TransformationSetKind.OneStep;
                var secondRun = transformationSetKind == TransformationSetKind.TwoStep;

                if (firstRun)
                {
                    FixOnestep(operationUnit, transformationSet, obsoleteEntities);
                }
                else if (secondRun)
                {
                    FixTwostep(operationUnit, transformationSet, obsoleteEntities);
                }
            }

            // Note: these are not project obsolate entities.
            obsoleteEntities.ForEach(operationUnit.Remove);

            // Ends the conversion phase before the name cleanup starts, so the cleanup runs on a
            // flushed unit.
            operationUnit.FlushAndClear();

            try
            {
                // Stays true for all the cleanup phases; the finally block restores the saved
                // value even if a phase throws.
                cache.IgnoreBatchQuery = true;

                // These maps are keyed by the entity under a parameter comparer, so a lookup finds
                // the predefined entity with matching values whatever its name. ToDictionary
                // throws ArgumentException if two predefined entries compare equal.
                var predefinedEllipsoids = EllipsoidManager.Instance.PredefinedEntities.Values.ToDictionary(e => (IEllipsoid)e, EllipsoidComparer.Instance);
                var predefinedProjections = ProjectionManager.Instance.PredefinedEntities.Values.ToDictionary(p => (IProjection)p, ProjectionParamComparer.Instance);
                var predefinedTransformations = TransformationManager.Instance.PredefinedEntities.Values.ToDictionary(t => (ITransformation)t, TransformationParamComparer.Instance);

                // Maps each name to the ellipsoid accepted under it so far in this pass. The
                // cache's enumeration order decides which copy keeps a contested name.
                var existingEllipsoids = new Dictionary<string, Ellipsoid>();
                foreach (var ellipsoid in cache.Ellipsoids.Select(operationUnit.GetWritableClone))
                {
                    this.CleanEllipsoid(operationUnit, cache, predefinedEllipsoids, existingEllipsoids, ellipsoid);
                }

                // Ellipsoid changes are flushed before projections are processed. Projections are
                // flushed in the same way before transformations.
                operationUnit.FlushAndClear();

                var existingProjections = new Dictionary<string, Projection>();
                foreach (var projection in cache.Projections.Select(operationUnit.GetWritableClone))
                {
                    this.CleanProjection(operationUnit, cache, predefinedProjections, existingProjections, projection);
                }

                operationUnit.FlushAndClear();

                var existingTransformations = new Dictionary<string, Transformation>();
                foreach (var transformation in cache.Transformations.Select(operationUnit.GetWritableClone))
                {
                    this.CleanTransformation(operationUnit, cache, predefinedTransformations, existingTransformations, transformation);
                }

                operationUnit.FlushAndClear();

                // The last phase checks each transformation set's name against every set currently
                // in the cache.
                foreach (var transformationSet in cache.TransformationSets.Select(operationUnit.GetWritableClone))
                {
                    var originalName = transformationSet.Name;

                    var transformationSet2 = (ITransformationSet)transformationSet;
                    // The list is rebuilt from the cache on every iteration instead of once before
                    // the loop.
                    var transformationSets1 = cache.TransformationSets.Cast<ITransformationSet>().ToList();

                    transformationSet2.EnsureUniqueNames(transformationSets1);
                    // An unchanged name skips Put, so no modification is recorded and hasChanges
                    // is not raised by this phase.
                    if (string.Equals(originalName, transformationSet.Name))
                    {
                        continue;
                    }

                    operationUnit.Put(transformationSet);
                }
            }
            finally
            {
                cache.IgnoreBatchQuery = ignoreBatchQuery;
            }

            // Changes are counted as any entity removed, added or modified in any phase, including
            // the conversion pass.
            var hasChanges = operationUnit.RemovedEntities.Any();

            if (operationUnit.NewOrModifiedEntities.Any())
            {
                hasChanges = true;
            }

            // Set a flag to reduce the time for the maintenance cycle
            // Note that this is done independent of whether the project has been modified. Otherwise unused entities would be persisted every single time
            // due to the provisional saving at the start of the application. 
            this.maintenanceManager.CoordinateSystemsCleaned = true;
            this.maintenanceManager.EllipsoidsCleaned = true;

            // Save runs on every execution, including ones that later cancel because nothing
            // changed.
            this.maintenanceManager.Save();

            // When nothing changed, the unit is flushed and the operation cancelled, so no refresh
            // cycle is triggered.
            if (!hasChanges)
            {
                // No need to trigger a refresh cycle.
                operationUnit.Flush();

                Cancel();
            }
        }

        #endregion

        /// <summary>
        /// Replaces a one-step set's Hybrid3D projected parameter with an Onestep that carries the
        /// same position and height transformations plus the projection parameters. The set's own
        /// ellipsoid and projection references are then dropped. Any missing piece returns early
        /// and leaves the set unchanged.
        /// </summary>
        private static void FixOnestep(
            [NotNull] OperationUnit operationUnit,

            [NotNull] TransformationSet transformationSet,

            [NotNull] EntitySet<Entity> obsoleteEntities)
        {
            // Execute only calls this method for OneStep sets; the check enforces that
            // precondition for other callers.
            if (transformationSet.TransformationSetKind != TransformationSetKind.OneStep)
            {
                throw new ArgumentException(@"TransformationSetKind should be onestep", "transformationSet");
            }

            if (transformationSet.ProjectedTransformation == null)
            {
                return;
            }

            var param = transformationSet.ProjectedTransformation.TransformationParam;
            // A parameter that is already Onestep means the set was converted on an earlier run,
            // which makes repeated runs harmless.
            if (param is Onestep)
            {
                return;
            }

            // Only Hybrid3D parameters are converted; every other parameter type is left alone.
            var hybrid = param as Hybrid3D;
            if (hybrid == null)
            {
                return;
            }

            // Without both a projection and its parameters there is nothing to embed, so the set
            // is left unconverted and the projection is not marked obsolete.
            if (transformationSet.Projection == null)
            {
                return;
            }

            var projectionParam = transformationSet.Projection.ProjectionParam;
            if (projectionParam == null)
            {
                return;
            }

            // The projection's parameters are copied into the Onestep below, so the standalone
            // entity is queued for removal after the loop in Execute.
            obsoleteEntities.Add((Projection)transformationSet.Projection);

            // OriginalProjectionName keeps the removed projection's name inside the parameter. It
            // is read here, before the reference is cleared a few lines down.
            transformationSet.ProjectedTransformation.TransformationParam = new Onestep
            {
                PositionTransformation = hybrid.PositionTransformation,
                HeightTransformation = hybrid.HeightTransformation,
                HeightKind = hybrid.HeightKind,
                Projection = projectionParam,
                OriginalProjectionName = transformationSet.Projection.Name,
            };

            // Both references are cleared. The ellipsoid is dropped even though the Onestep does
            // not copy it.
            transformationSet.Ellipsoid = null;
            transformationSet.Projection = null;

            // Put is reached only after a successful conversion; the early-return paths record no
            // change.
            operationUnit.Put(transformationSet);
        }

        /// <summary>
        /// Two-step counterpart of FixOnestep. It requires a Hybrid3D projected parameter, a
        /// Helmert3D datum transformation, and a projection with parameters. All of these are
        /// folded into one Twostep parameter.
        /// </summary>
        private static void FixTwostep(
            [NotNull] OperationUnit operationUnit,

            [NotNull] TransformationSet transformationSet,

            [NotNull] EntitySet<Entity> obsoleteEntities)
        {
            if (transformationSet.TransformationSetKind != TransformationSetKind.TwoStep)
            {
                throw new ArgumentException(@"TransformationSetKind should be onestep", "transformationSet");
            }

            if (transformationSet.ProjectedTransformation == null)
            {
                return;
            }

            var param = transformationSet.ProjectedTransformation.TransformationParam;
            // A parameter that is already Twostep means the set was converted before, so nothing
            // is done.
            if (param is Twostep)
            {
                return;
            }

            var hybrid = param as Hybrid3D;
            if (hybrid == null)
            {
                return;
            }

            if (transformationSet.DatumTransformation == null)
            {
                return;
            }

            // The datum must carry Helmert3D parameters. Any other datum type leaves the set
            // untouched, and nothing is queued for removal.
            var datumTransformation = transformationSet.DatumTransformation.TransformationParam as Helmert3D;
            if (datumTransformation == null)
            {
                return;
            }

            if (transformationSet.Projection == null)
            {
                return;
            }

            var projectionParam = transformationSet.Projection.ProjectionParam;
            if (projectionParam == null)
            {
                return;
            }

            // Both the datum transformation and the projection become embedded, so both are
            // queued. The set's ellipsoid is kept.
            obsoleteEntities.Add((Transformation)transformationSet.DatumTransformation);
            obsoleteEntities.Add((Projection)transformationSet.Projection);

            // Unlike Onestep, this parameter also references the set's ellipsoid and records the
            // original datum transformation name next to the projection name.
            transformationSet.ProjectedTransformation.TransformationParam = new Twostep
            {
                Ellipsoid = transformationSet.Ellipsoid,
                DatumTransformation = datumTransformation,
                OriginalDatumTransformationName = transformationSet.DatumTransformation.Name,
                PositionTransformation = hybrid.PositionTransformation,
                HeightTransformation = hybrid.HeightTransformation,
                HeightKind = hybrid.HeightKind,
                Projection = projectionParam,
                OriginalProjectionName = transformationSet.Projection.Name,
            };

            // Ellipsoid stays assigned on the set here, in contrast to FixOnestep, which clears
            // it.
            transformationSet.DatumTransformation = null;
            transformationSet.Projection = null;

            operationUnit.Put(transformationSet);
        }

        /// <summary>
        /// Decides the fate of one ellipsoid. Branches are checked in this order: empty name, name
        /// already accepted in this pass, name of a predefined ellipsoid, parameters of a
        /// predefined ellipsoid, and otherwise accept as is. Every branch that keeps an ellipsoid
        /// registers it in existingEllipsoids, so later calls see it.
        /// </summary>
        private void CleanEllipsoid(OperationUnit operationUnit, QueryCache queryCache, IReadOnlyDictionary<IEllipsoid, Ellipsoid> predefinedEllipsoids, Dictionary<string, Ellipsoid> existingEllipsoids, Ellipsoid ellipsoid)
        {
            Ellipsoid existingEllipsoid;
            // Materialized because the empty-name branch needs the count, and the same list is
            // later handed to SetEllipsoid.
            var transformationSets = queryCache.EllipsoidToTransformationSets[ellipsoid].ToList();

            if (string.IsNullOrEmpty(ellipsoid.Name))
            {
                // this ellipsoame is not used by any transformation set, remove it from project
                if (transformationSets.Count == 0)
                {
                    // An unnamed ellipsoid that no set references is dropped outright and not
                    // registered.
                    operationUnit.Remove(ellipsoid);

                    return;
                }

                // first ellipsoid with empty name
                var existingNames = existingEllipsoids.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();

                // The new name starts from the resource's default ellipsoid name and gets a number
                // appended only if that name is among the accepted names. Predefined names are not
                // checked in this branch.
                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(Resources.New_Ellipsoid_Name, existingNames);

                existingEllipsoids.Add(ellipsoid.Name, ellipsoid);
                operationUnit.Put(ellipsoid);

                return;
            }

            // there exists already an ellipsoid with the same name
            if (existingEllipsoids.TryGetValue(ellipsoid.Name, out existingEllipsoid))
            {
                // they could be semantically the same ellipsoid
                if (Equals(ellipsoid, existingEllipsoid))
                {
                    // use the existing one and set all the Transformation sets to use this

                    operationUnit.Remove(ellipsoid);
                    // The duplicate is removed and every set that used it is re-pointed to the
                    // copy accepted earlier.
                    SetEllipsoid(operationUnit, transformationSets, existingEllipsoid);

                    return;
                }

                // there are different ellipsoids with same names
                // rename the first one occured
                var existingNames = existingEllipsoids.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();

                // The later of the two differently-valued ellipsoids is renamed against the names
                // accepted so far; the earlier one keeps the name.
                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(ellipsoid.Name, existingNames);

                existingEllipsoids.Add(ellipsoid.Name, ellipsoid);

                operationUnit.Put(ellipsoid);

                return;
            }

            // there doesn't exist an ellipsoid with the same name

            // check the predefined ellipsoids for the name
            Ellipsoid predefinedNameAndValuesMatchingEllipsoid;
            // The name matches a predefined ellipsoid. Equal values keep the entity as is, while
            // different values force a rename so the custom entity no longer shadows the
            // predefined one.
            if (EllipsoidManager.Instance.PredefinedEntities.TryGetValue(ellipsoid.Name, out predefinedNameAndValuesMatchingEllipsoid))
            {
                if (Equals(ellipsoid, predefinedNameAndValuesMatchingEllipsoid))
                {
                    existingEllipsoids.Add(ellipsoid.Name, ellipsoid);
                    return;
                }

                // The rename candidates are checked against both the predefined names and the
                // names accepted in this pass, so the new name collides with neither.
                var existingNames = EllipsoidManager.Instance.PredefinedEntities.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                existingNames.AddRange(existingEllipsoids.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name));

                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(ellipsoid.Name, existingNames);

                existingEllipsoids.Add(ellipsoid.Name, ellipsoid);
                operationUnit.Put(ellipsoid);

                return;
            }

            Ellipsoid predefinedParameterMatchedEllipsoid;
            // This is reached only when the name is unknown. It matches by parameters through the
            // comparer, so a renamed copy of a predefined ellipsoid is still recognised.
            if (predefinedEllipsoids.TryGetValue(ellipsoid, out predefinedParameterMatchedEllipsoid))
            {
                // predefined parameters exists, reuse it

                if (existingEllipsoids.TryGetValue(predefinedParameterMatchedEllipsoid.Name, out existingEllipsoid))
                {
                    // Another set already brought this predefined ellipsoid in during this pass,
                    // so that accepted instance is reused.
                    SetEllipsoid(operationUnit, transformationSets, existingEllipsoid);
                }
                else
                {
                    // This is the first use of this predefined ellipsoid. It is put into the
                    // document and registered, so later matches reuse it.
                    SetEllipsoid(operationUnit, transformationSets, predefinedParameterMatchedEllipsoid);

                    existingEllipsoids.Add(predefinedParameterMatchedEllipsoid.Name, predefinedParameterMatchedEllipsoid);

                    operationUnit.Put(predefinedParameterMatchedEllipsoid);
                }

                // In both branches the custom copy is removed after its sets have been moved to
                // the replacement.
                operationUnit.Remove(ellipsoid);

                return;
            }

            // if nothing special found, add it to the project regardless
            existingEllipsoids.Add(ellipsoid.Name, ellipsoid);
        }

        /// <summary>
        /// Applies the same decision order as CleanEllipsoid to projections, but has no branch for
        /// an empty name. The lookups use projection.Name directly.
        /// </summary>
        private void CleanProjection(
            OperationUnit operationUnit,
            QueryCache queryCache,
            IReadOnlyDictionary<IProjection, Projection> predefinedProjections,
            Dictionary<string, Projection> existingProjections,
            Projection projection)
        {
            // Not materialized. The sequence is enumerated only inside SetProjection, which clones
            // and updates each referencing set.
            var transformationSets = queryCache.ProjectionToTransformationSets[projection];

            // Check whether there is already an existing projection with the same name
            Projection existingProjection;
            if (existingProjections.TryGetValue(projection.Name, out existingProjection))
            {
                // Equal values: the later duplicate is removed, and the sets that used it are
                // pointed at the projection accepted earlier.
                if (Equals(projection, existingProjection))
                {
                    // They are semantically the same, remove the predefined one
                    // and use the existing custom one in the datum transformations
                    operationUnit.Remove(projection);
                    SetProjection(operationUnit, transformationSets, existingProjection);

                    return;
                }

                // there are different projections with same names
                // rename the first one occured
                var existingNames = existingProjections.Values.Where(p => p != null && !string.IsNullOrEmpty(p.Name)).Select(e => e.Name).ToHashSet();

                // The renamed projection is written back and registered under its new name, so a
                // third same-named projection is numbered against it as well.
                projection.Name = NumberedNameBuilder.AppendNumberIfNameExits(projection.Name, existingNames);
                operationUnit.Put(projection);

                existingProjections.Add(projection.Name, projection);

                return;
            }

            // check the predefined projections for the name
            Projection predefinedNameAndValuesMatchingProjection;
            // A same-named predefined projection with equal values is accepted unchanged.
            // Different values are renamed against the predefined names and the accepted names
            // together.
            if (ProjectionManager.Instance.PredefinedEntities.TryGetValue(projection.Name, out predefinedNameAndValuesMatchingProjection))
            {
                if (Equals(projection, predefinedNameAndValuesMatchingProjection))
                {
                    existingProjections.Add(projection.Name, projection);
                    return;
                }

                var existingNames = ProjectionManager.Instance.PredefinedEntities.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                existingNames.AddRange(existingProjections.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name));

                projection.Name = NumberedNameBuilder.AppendNumberIfNameExits(projection.Name, existingNames);

                existingProjections.Add(projection.Name, projection);
                operationUnit.Put(projection);

                return;
            }

            // Check the predefined projection parameters
            Projection predefinedProjection;
            // A parameter match replaces the custom projection with the predefined one, or with
            // the instance already accepted under that predefined name. The custom copy is then
            // removed.
            if (predefinedProjections.TryGetValue(projection, out predefinedProjection))
            {
                if (existingProjections.TryGetValue(predefinedProjection.Name, out existingProjection))
                {
                    SetProjection(operationUnit, transformationSets, existingProjection);
                }
                else
                {
                    SetProjection(operationUnit, transformationSets, predefinedProjection);

                    existingProjections.Add(predefinedProjection.Name, predefinedProjection);

                    operationUnit.Put(predefinedProjection);
                }

                operationUnit.Remove(projection);

                return;
            }

            existingProjections.Add(projection.Name, projection);
        }

        // ReSharper disable once FunctionComplexityOverflow
        private void CleanTransformation(
            OperationUnit operationUnit,
            QueryCache queryCache,
            IReadOnlyDictionary<ITransformation, Transformation> predefinedTransformations,
            Dictionary<string, Transformation> existingTransformations,
            Transformation transformation)
        {
            // One transformation can serve a set as its datum, projected or local transformation.
            // All three reference lists are fetched, so a merge or replacement re-points every
            // role.
            var datumTransformationSets = queryCache.DatumTransformationToTransformationSets[transformation];
            var projectedTransformationSes = queryCache.ProjectedTransformationToTransformationSets[transformation];
            var localTransformationSets = queryCache.LocalTransformationToTransformationSets[transformation];

            // Check whether there is already an existing transformation with the same name
            Transformation existingTransformation;
            if (existingTransformations.TryGetValue(transformation.Name, out existingTransformation))
            {
                // Equal values: the later duplicate is removed, and all three roles in the
                // referencing sets switch to the transformation accepted earlier.
                if (Equals(transformation, existingTransformation))
                {
                    // They are semantically the same, remove the predefined one
                    // and use the existing custom one in the datum transformations

                    operationUnit.Remove(transformation);

                    SetDatumTransformation(operationUnit, datumTransformationSets, existingTransformation);
                    SetProjectedTransformation(operationUnit, projectedTransformationSes, existingTransformation);
                    SetLocalTransformation(operationUnit, localTransformationSets, existingTransformation);

                    return;
                }

                // there are different transformations with same names
                // rename the first one occured
                var existingNames = existingTransformations.Values.Where(t => t != null && !string.IsNullOrEmpty(t.Name)).Select(e => e.Name).ToHashSet();

                // Different values under one name: the later transformation gets a numbered name
                // that is unique among those accepted so far, and it is registered under that
                // name.
                transformation.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformation.Name, existingNames);
                operationUnit.Put(transformation);

                existingTransformations.Add(transformation.Name, transformation);

                return;
            }

            // check the predefined transformations for the name
            Transformation predefinedNameAndValuesMatchingTransformation;
            // The name matches a predefined transformation. Equal values are accepted as is;
            // otherwise the transformation is renamed clear of both the predefined and the
            // accepted names.
            if (TransformationManager.Instance.PredefinedEntities.TryGetValue(transformation.Name, out predefinedNameAndValuesMatchingTransformation))
            {
                if (Equals(transformation, predefinedNameAndValuesMatchingTransformation))
                {
                    existingTransformations.Add(transformation.Name, transformation);
                    return;
                }

                var existingNames = TransformationManager.Instance.PredefinedEntities.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                existingNames.AddRange(existingTransformations.Values.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name));

                transformation.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformation.Name, existingNames);

                existingTransformations.Add(transformation.Name, transformation);
                operationUnit.Put(transformation);

                return;
            }

            // Check the predefined transformation parameters
            Transformation predefinedTransformation;
            // Parameter lookup through TransformationParamComparer. It finds a predefined
            // transformation with the same parameters even when the custom copy carries another
            // name.
            if (predefinedTransformations.TryGetValue(transformation, out predefinedTransformation))
            {
                // The three Set calls are repeated in both branches, so the replacement always
                // covers datum, projected and local references alike.
                if (existingTransformations.TryGetValue(predefinedTransformation.Name, out existingTransformation))
                {
                    SetDatumTransformation(operationUnit, datumTransformationSets, existingTransformation);
                    SetProjectedTransformation(operationUnit, projectedTransformationSes, existingTransformation);
                    SetLocalTransformation(operationUnit, localTransformationSets, existingTransformation);
                }
                else
                {
                    SetDatumTransformation(operationUnit, datumTransformationSets, predefinedTransformation);
                    SetProjectedTransformation(operationUnit, projectedTransformationSes, predefinedTransformation);
                    SetLocalTransformation(operationUnit, localTransformationSets, predefinedTransformation);

                    existingTransformations.Add(predefinedTransformation.Name, predefinedTransformation);

                    operationUnit.Put(predefinedTransformation);
                }

                // The custom copy is removed only after every referencing set has been re-pointed
                // to the replacement.
                operationUnit.Remove(transformation);

                return;
            }

            existingTransformations.Add(transformation.Name, transformation);
        }

        /// <summary>
        /// Each referencing set is cloned writable, given the new datum transformation and put
        /// back, so each one is recorded as modified.
        /// </summary>
        private void SetDatumTransformation(
            [NotNull] OperationUnit operationUnit,
            [NotNull] IEnumerable<TransformationSet> transformationSets,
            [NotNull] ITransformation transformation)
        {
            foreach (var transformationSet in transformationSets.Select(operationUnit.GetWritableClone))
            {
                transformationSet.DatumTransformation = transformation;

                operationUnit.Put(transformationSet);
            }
        }

        /// <summary>
        /// Points each given set at the replacement ellipsoid through a writable clone. An empty
        /// sequence changes nothing.
        /// </summary>
        private void SetEllipsoid(
            [NotNull] OperationUnit operationUnit,
            [NotNull] IEnumerable<TransformationSet> transformationSets,
            [NotNull] IEllipsoid ellipsoid)
        {
            foreach (var transformationSet in transformationSets.Select(operationUnit.GetWritableClone))
            {
                transformationSet.Ellipsoid = ellipsoid;

                operationUnit.Put(transformationSet);
            }
        }

        /// <summary>
        /// Same clone-assign-put pattern as the other Set methods, applied to the local
        /// transformation role.
        /// </summary>
        private void SetLocalTransformation(
          [NotNull] OperationUnit operationUnit,

          [NotNull] IEnumerable<TransformationSet> transformationSets,

          [NotNull] ITransformation transformation)
        {
            foreach (var transformationSet in transformationSets.Select(operationUnit.GetWritableClone))
            {
                transformationSet.LocalTransformation = transformation;

                operationUnit.Put(transformationSet);
            }
        }

        /// <summary>
        /// Re-points the projected transformation role. It is used by CleanTransformation in both
        /// the merge branch and the predefined-replacement branch.
        /// </summary>
        private void SetProjectedTransformation(
            [NotNull] OperationUnit operationUnit,
            [NotNull] IEnumerable<TransformationSet> transformationSets,
            [NotNull] ITransformation transformation)
        {
            foreach (var transformationSet in transformationSets.Select(operationUnit.GetWritableClone))
            {
                transformationSet.ProjectedTransformation = transformation;

                operationUnit.Put(transformationSet);
            }
        }

        /// <summary>
        /// Re-points projection references. The sequence comes straight from the query cache lookup
        /// and is enumerated only here.
        /// </summary>
        private void SetProjection(
            [NotNull] OperationUnit operationUnit,

            [NotNull] IEnumerable<TransformationSet> transformationSets,

            [NotNull] IProjection projection)
        {
            foreach (var transformationSet in transformationSets.Select(operationUnit.GetWritableClone))
            {
                transformationSet.Projection = projection;

                operationUnit.Put(transformationSet);
            }
        }
    }
}
