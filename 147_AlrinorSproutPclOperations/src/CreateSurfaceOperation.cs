namespace Alrinor.Sprout.Pcl.Operations {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Assertions;
    using Alrinor.Sprout.Utility.Collections;

    using NLog;

    /// <summary>
    ///     Creates a new surface from the specified contributors.
    /// </summary>
    [Serializable]
    public sealed class CreateSurfaceOperation : Operation {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        [NonSerialized]
        private readonly List<IArea> boundaries;
        [NonSerialized]
        private readonly List<ILine> breaklines;
        [NonSerialized]
        private readonly Dictionary<IShape, ISurfaceReference> contributors;
        [NonSerialized]
        private readonly List<IArea> exclusionAreas;
        [NonSerialized]
        private readonly Frustum frustum;

        /// <summary>
        /// All state is NonSerialized, so after deserialization these fields are null and
        /// ToAuditLogEntry and Execute cannot run on that copy.
        /// </summary>
        [NonSerialized]
        private readonly string newSurfaceId;

        [NonSerialized]
        private Surface surface;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CreateSurfaceOperation"/> class.
        /// </summary>
        /// <param name="newSurfaceId">
        ///     The new surface id.
        /// </param>
        /// <param name="contributors">
        ///     The contributors.
        /// </param>
        /// <param name="breaklines">
        ///     The breaklines.
        /// </param>
        /// <param name="exclusionAreas">
        ///     The exclusion areas.
        /// </param>
        /// <param name="boundaries">
        ///     The boundaries.
        /// </param>
        /// <param name="inclusionFrustum">
        ///     The inclusion frustum.
        /// </param>
        public CreateSurfaceOperation(
            string newSurfaceId, 
            IEnumerable<ISurfaceReference> contributors, 
            IEnumerable<ILine> breaklines, 
            IEnumerable<IArea> exclusionAreas, 
            IEnumerable<IArea> boundaries, 
            Frustum inclusionFrustum) {
            // ToDictionary throws ArgumentException if two references share a shape that
            // BaseGeometryEquality counts as equal, and it throws on a null shape key.
            this.contributors = contributors.ToDictionary(k => k.Shape, BaseGeometryEquality.Instance);
            this.breaklines = breaklines.ToList();
            // Null or vertex-free breaklines are dropped here, so later code can treat each
            // remaining breakline as having at least one vertex.
            this.breaklines.RemoveAll(b => b == null || b.VertexCount == 0);
            this.exclusionAreas = exclusionAreas.ToList();
            // Exclusion areas must not be open. Null, empty and open areas are dropped without an
            // error.
            this.exclusionAreas.RemoveAll(e => e == null || e.VertexCount == 0 || e.BoundaryKind == BoundaryKind.Open);
            this.boundaries = boundaries.ToList();
            // Boundaries are filtered like exclusion areas: open ones are dropped and the rest
            // are kept.
            this.boundaries.RemoveAll(b => b == null || b.VertexCount == 0 || b.BoundaryKind == BoundaryKind.Open);
            this.frustum = inclusionFrustum;
            this.newSurfaceId = newSurfaceId;
        }

        /// <inheritdoc/>
        public override string AuditLogEntryKind {
            get {
                return Constants.LogKinds.ProjectOperation;
            }
        }

        /// <inheritdoc/>
        public override AuditLogEntry ToAuditLogEntry() {
            // Only the new surface id, the serialized frustum and the kinds of the contributing
            // references are logged, not the shapes themselves.
            return new OperationAuditLogEntry(
                DateTime.UtcNow, "psid", this.newSurfaceId, "p", this.frustum.Serialize(), "refs", this.contributors.Values.Select(r => r.Kind).Serialize());
        }

        /// <summary>
        ///     Combines surface references.
        /// </summary>
        /// <param name="surface">
        ///     The surface.
        /// </param>
        /// <param name="contributors">
        ///     The contributors.
        /// </param>
        /// <returns>
        ///     The references collection.
        /// </returns>
        internal static List<ISurfaceReference> CombineReferences(
            ISurface surface, Dictionary<IShape, ISurfaceReference> contributors) {
            // With no existing surface, an empty one is used, so only the given contributors are
            // returned.
            surface = surface ?? new ReadonlySurface(new Surface());
            var existingRefs = surface.GetSurfaceReferences().ToDictionary(r => r.Shape, BaseGeometryEquality.Instance);
            foreach (var kv in existingRefs) {
                // An existing surface's reference replaces a passed-in contributor for an equal
                // shape. The caller's dictionary is changed in place.
                contributors[kv.Key] = kv.Value;
            }

            return GetReferences(contributors);
        }

        /// <summary>
        ///     Filters point cloud revisions.
        /// </summary>
        /// <param name="operationUnit">
        ///     The operation unit.
        /// </param>
        /// <param name="contributors">
        ///     The contributors.
        /// </param>
        /// <param name="frustum">
        ///     The frustum.
        /// </param>
        /// <param name="frustumKind">
        ///     The frustum kind.
        /// </param>
        internal static void FilterPointCloudRevisions(
            ICatalogOperationUnit operationUnit, 
            Dictionary<IShape, ISurfaceReference> contributors, 
            Frustum frustum, 
            FrustumKind frustumKind) {
            // The keys are copied to an array first because entries are removed or replaced while
            // looping, which would invalidate a live key enumerator.
            foreach (var key in contributors.Keys.ToArray()) {
                var cloud = key as PointCloud;
                if (cloud != null) {
                    var service = operationUnit.GetPointCloudRevisionQueryService(cloud);
                    var revisionKeys = service.QueryPointCloudRevisions(frustum, frustumKind).Select(r => r.Key).ToSet();
                    // A point cloud with no revisions inside the frustum has nothing to
                    // contribute, so it is dropped from the contributors.
                    if (revisionKeys.Count == 0) {
                        contributors.Remove(key);
                        continue;
                    }

                    var oldRef = contributors[key];
                    // The reference is rebuilt with the same transformation and extents. The
                    // revision keys queried above are used only for the empty check.
                    contributors[key] = new SurfaceReference(cloud, oldRef.TransformationXYZToXYZ, oldRef.MinimumPoint, oldRef.MaximumPoint);
                }
            }
        }

        /// <summary>
        ///     Gets a Dictionary of surface references given the list of all
        ///     geometries that act as contributors to a surface.
        /// </summary>
        /// <param name="surfaceReferences">
        ///     The surface references.
        /// </param>
        /// <returns>
        ///     The contributors.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///     If <paramref name="surfaceReferences"/> contains two
        ///     <see cref="ISurfaceReference"/> s with IDShape instances that are
        ///     equal.
        /// </exception>
        internal static Dictionary<IShape, ISurfaceReference> GetContributors(IEnumerable<ISurfaceReference> surfaceReferences) {
            // Equal shapes count as duplicates under BaseGeometryEquality and make ToDictionary
            // throw instead of overwriting.
            return surfaceReferences.ToDictionary(s => s.Shape, BaseGeometryEquality.Instance);
        }

        /// <summary>
        ///     Gets the references.
        /// </summary>
        /// <param name="contributors">
        ///     The contributors.
        /// </param>
        /// <returns>
        ///     The references.
        /// </returns>
        internal static List<ISurfaceReference> GetReferences(Dictionary<IShape, ISurfaceReference> contributors) {
            // A new SurfaceReference is built for each value, so the returned list does not share
            // reference objects with the dictionary.
            return contributors.Values.Select(s => new SurfaceReference(s.Shape, s.TransformationXYZToXYZ, s.MinimumPoint, s.MaximumPoint))
                .Cast<ISurfaceReference>()
                .ToList();
        }

        /// <summary>
        ///     Merges the contributing shapes from both the existing surface (if any)
        ///     and all the contributors specified for this operation into a single
        ///     source of truth history of the surface.
        /// </summary>
        /// <param name="surface">
        ///     The surface being created.  May be <c>null</c> but this only applies to
        ///     new surfaces.  Existing surfaces should always exist.
        /// </param>
        /// <param name="contributors">
        ///     The contributors.
        /// </param>
        /// <returns>
        ///     The contributing shapes.
        /// </returns>
        /// <exception cref="Alrinor.Sprout.Utility.Assertions.RequiresException">
        ///     The <paramref name="contributors"/> parameter is <c>null</c>.
        /// </exception>
        internal static IdentitySet<IShape> MergeContributingShapes(
            ISurface surface, Dictionary<IShape, ISurfaceReference> contributors) {
            Requires.NotNull(contributors, "contributors");

            // Shapes are merged by identity here, unlike the dictionaries, which use geometric
            // equality. Two equal but distinct shapes can both end up in the set.
            var mergedContributors = surface == null ? 
                    new IdentitySet<IShape>() : surface.GetSurfaceReferences().Select(s => s.Shape).ToIdentitySet();

            mergedContributors.UnionWith(contributors.Keys);

            return mergedContributors;
        }

        /// <summary>
        ///     Initializes the revision keys.
        /// </summary>
        /// <param name="surface">
        ///     The surface.
        /// </param>
        internal static void InitializePointCloudRevisions(ISurface surface) {
        }

        /// <inheritdoc/>
        protected override void Execute(ITrackingCatalogOperationUnit operationUnit) {
            var frustum = this.frustum;
            // The frustum kind follows the richest input present: point clouds choose Data;
            // otherwise breaklines choose Breaklines; otherwise Boundaries is used.
            var frustumKind =
                this.contributors.Values.Select(c => c.Shape).OfType<PointCloud>().Any() ?
                FrustumKind.Data : this.breaklines.Any() ? FrustumKind.Breaklines : FrustumKind.Boundaries;
            // The contributors are filtered before the surface is built, so point clouds with no
            // revisions inside the frustum are not part of the new surface. This also changes
            // this.contributors for later calls such as ToAuditLogEntry.
            FilterPointCloudRevisions(operationUnit, this.contributors, frustum, frustumKind);
            this.surface = operationUnit.CreateWriteableSurface(
                new Surface(this.newSurfaceId, this.contributors.Values, this.breaklines, this.exclusionAreas, this.boundaries));
        }
    }
}
