/*
 * Removes selected contributors, breaklines, exclusion areas and boundaries from an existing
 * surface, then rebuilds the surface's mesh. Execute resolves the surface through the operation
 * unit and edits a writable clone. GetRemainingShapes works out which referenced shapes survive,
 * trimming point cloud revisions with the region filter when it has a frustum. If any shapes
 * survive, the mesh is recreated and existing contours are regenerated; otherwise the surface is
 * emptied to a blank XYZ TIN mesh. The clone is stored in a field, which ToAuditLogEntry later
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility.Collections;
using NLog;

namespace Alrinor.Sprout.Operations.Pcl
{
    [Serializable]
    public sealed class RemoveFromSurfaceOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Reference to the target surface's root entity; Execute resolves the surface leaf from
        /// the entity it points to.
        /// </summary>
        [NonSerialized]
        private readonly IObjectReference er;
        [NonSerialized]
        private readonly List<ISurfaceReference> contributorsToRemove;

        /// <summary>
        /// The point cloud filter is the only instance field marked as a data member; every other
        /// field is NonSerialized.
        /// </summary>
        [DataMember(Name = "pcf")]
        private readonly Geometry.RegionFilter pointCloudFilter;
        [NonSerialized]
        private readonly EntitySet<IFeature> boundariesToRemove;
        [NonSerialized]
        private readonly EntitySet<ILine> breaklinesToRemove;
        [NonSerialized]
        private readonly EntitySet<IFeature> exclusionAreasToRemove;
        [NonSerialized]
        private Surface surface;

        /// <summary>
        /// Copies the inputs into a list and entity sets when the operation is constructed.
        /// Transient lines and features are dropped, and exclusion areas and boundaries without a
        /// closed boundary are dropped too, so they never reach the removal logic. Contributors are
        /// kept exactly as given, and a null surface reference throws.
        /// </summary>
        public RemoveFromSurfaceOperation(
            IObjectReference surface,
            IEnumerable<ISurfaceReference> contributorsToRemove,
            IEnumerable<ILine> breaklinesToRemove,
            IEnumerable<IFeature> exclusionAreasToRemove,
            IEnumerable<IFeature> boundariesToRemove,
            Geometry.RegionFilter pointCloudFilter)
        {
            this.er = surface ?? throw new ArgumentNullException(nameof(surface));
            this.contributorsToRemove = contributorsToRemove.ToList();
            this.breaklinesToRemove = breaklinesToRemove.Where(l => !l.IsTransient()).ToEntitySet();
            this.exclusionAreasToRemove = exclusionAreasToRemove.Where(a => !a.IsTransient() && a.HasClosedBoundary()).ToEntitySet();
            this.boundariesToRemove = boundariesToRemove.Where(a => !a.IsTransient() && a.HasClosedBoundary()).ToEntitySet();
            this.pointCloudFilter = pointCloudFilter;
        }

        public override string AuditLogEntryKind
        {
            get { return Messages.AuditLogEntryKind; }
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.UpdateSurfaces; }
        }

        public RegionFilter PointCloudFilter
        {
            get { return pointCloudFilter; }
        }

        /// <summary>
        /// Reads the surface field that Execute assigns, so the audit entry reports the id of the
        /// cloned surface that was edited.
        /// </summary>
        public override AuditLogEntry ToAuditLogEntry()
        {
            var entry = CreateAuditLogEntry();
            entry.Properties = new Dictionary<string, object>
            {
                [Messages.AuditLogEntryPropertyNameSurfaceId] = surface.Id()
            };
            return entry;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            var meshCalculation = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
            if (meshCalculation == null)
                throw new InvalidOperationException(Messages.ExceptionMessageMissingMeshCalculationService);

            // If the root entity can no longer be loaded, a stale-state exception is thrown that
            // includes the root id.
            var entity = operationUnit.Get(er.RootType, er.RootId) as IEntity;
            if (entity == null)
                throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, Messages.ExceptionMessageStaleObjectState, er.RootId));

            // All later edits go to this writable clone, and the clone is written back by the Put
            // call at the end of Execute.
            surface = operationUnit.GetWritableClone(er.GetLeaf<Surface>((Identifyable)entity));
            // Point cloud revisions are initialized from the meshing settings before
            // GetRemainingShapes inspects the surface references.
            CreateSurfaceOperation.InitializePointCloudRevisions(surface, operationUnit.LoadPersistenceSettings<MeshingSettings>());

            // When the surface has no references, remainingReferences stays null and the shape set
            // is empty, so the else branch below is taken.
            var remainingShapes = GetRemainingShapes(operationUnit, surface, contributorsToRemove, pointCloudFilter, out var remainingReferences);

            var remainingBreaklines = surface.Breaklines.Select(b => b.Feature).OfType<ILine>().Where(l => !l.IsTransient()).ToEntitySet();
            remainingBreaklines.RemoveRange(breaklinesToRemove);
            var remainingExclusionAreas = surface.Boundaries.Where(b => b.BoundaryKind == BoundaryKind.Inner).Select(b => b.Feature).Where(a => !a.IsTransient()).ToEntitySet();
            remainingExclusionAreas.RemoveRange(exclusionAreasToRemove);
            var remainingBoundaries = surface.Boundaries.Where(b => b.BoundaryKind == BoundaryKind.Outer).Select(b => b.Feature).Where(a => !a.IsTransient()).ToEntitySet();
            remainingBoundaries.RemoveRange(boundariesToRemove);

            // The mesh is rebuilt only when at least one contributing shape survives the removal.
            if (remainingShapes.Count > 0)
            {
                surface.References = remainingReferences;

                // An unsupported meshing method would make mesh creation fail, so it falls back to
                // the regular method.
                if (!surface.IsSupportedMeshingMethod())
                    surface.MeshingMethod = MeshingMethod.Regular;

                // Any breakline or boundary entry whose feature is in one of the removal sets is
                // dropped before meshing, so the new mesh no longer honours it.
                surface.Breaklines.RemoveAll(b => breaklinesToRemove.Contains(b.Feature));
                surface.Boundaries.RemoveAll(b => exclusionAreasToRemove.Contains(b.Feature) || boundariesToRemove.Contains(b.Feature));

                meshCalculation.CreateMesh(operationUnit, operationUnit.TransformationSetProvider, surface);

                // Contours are regenerated only if the surface already had contours, and a missing
                // contour engine is reported as an error.
                if (surface.HasContours())
                {
                    var contourEngine = ServiceProvider.Current.GetExport<IContourEngine>().Value;
                    if (contourEngine == null)
                        throw new InvalidOperationException(Messages.ExceptionMessageMissingContourEngineService);
                    contourEngine.CreateContours(operationUnit.TransformationSetProvider, surface);
                }
            }
            else
            {
                // With nothing left to mesh, contours and references are cleared and the shape is
                // replaced by an empty XYZ TIN mesh, instead of calling mesh creation.
                surface.Contours.Clear();
                surface.References = null;

                surface.Shape = new Alrinor.Sprout.Geometry.Shapes.TinMesh(DimensionKind.XYZ);
            }

            // Writes the edited clone back to the operation unit.
            operationUnit.Put(surface, true);

            // The statistics are computed only when info logging is on, because each one
            // enumerates the mesh. The cast assumes the surface shape implements IMesh.
            if (Logger.IsInfoEnabled)
            {
                var mesh = (IMesh)surface.Shape;
                Logger.Info(
                    Messages.LogMsgFormatRemoveFromSurface,
                    surface.FeatureId,
                    mesh.GetVertices().Count(),
                    mesh.GetTriangles().Count(),
                    mesh.GetVertices().OfType<ITechnicalPoint>().Count(),
                    surface.Breaklines.Count,
                    surface.Boundaries.Count(b => b.BoundaryKind == BoundaryKind.Inner),
                    surface.Boundaries.Count(b => b.BoundaryKind == BoundaryKind.Outer),
                    surface.References?.Count ?? 0);
            }
        }

        /// <summary>
        /// A technical point shape takes precedence over the feature. If the feature is not an
        /// Entity, the result is null.
        /// </summary>
        private static Entity GetReferencedEntity(ISurfaceReference sr)
        {
            if (sr.Shape is TechnicalPoint tp)
                return tp;

            return sr.Feature as Entity;
        }

        /// <summary>
        /// Walks the surface references and keeps those whose entity is not among the removed
        /// contributors. For example, if the references are A (feature F1), B (a point cloud
        /// revision) and C (feature F2) and F1 is removed, the result holds B's shape, or its
        /// filtered revision, and C's shape. The kept references are returned through
        /// remainingReferences.
        /// </summary>
        private static IdentitySet<IShape> GetRemainingShapes(ICatalogOperationUnit operationUnit, ISurface surface, List<ISurfaceReference> contributorsToRemove, Geometry.RegionFilter pointCloudFilter, out List<ISurfaceReference> remainingReferences)
        {
            remainingReferences = null;

            IdentitySet<IShape> shapes = new IdentitySet<IShape>();
            int excludedCount = 0;
            if (surface != null)
            {
                var cloudFilter = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
                // Removed contributors are reduced to their entities, so they match references by
                // entity rather than by reference object. Contributors that have no entity are
                // ignored.
                var contributorEntities = contributorsToRemove.Select(GetReferencedEntity).WhereNotNull().ToEntitySet();
                if (surface.References != null)
                {
                    remainingReferences = new List<ISurfaceReference>();

                    foreach (var sr in surface.References)
                    {
                        var entity = GetReferencedEntity(sr);
                        // A reference with no entity can never match a removed contributor, so it
                        // is always kept.
                        if (entity == null || !contributorEntities.Contains(entity))
                        {
                            var pointCloudRevision = sr.Shape as PointCloudRevision;
                            if (pointCloudRevision != null)
                            {
                                PointCloudRevision remainingPointCloudRevision;
                                // Without a frustum the filter excludes nothing, and the revision
                                // is kept unchanged.
                                if (pointCloudFilter.Frustum == null)
                                {
                                    remainingPointCloudRevision = pointCloudRevision;
                                }
                                else
                                {
                                    remainingPointCloudRevision = cloudFilter.Exclude(operationUnit, pointCloudRevision, pointCloudFilter, false, out excludedCount);
                                    // The operation unit is flushed only when Exclude produced a
                                    // different, non-null revision.
                                    if (remainingPointCloudRevision != null && (remainingPointCloudRevision != pointCloudRevision))
                                    {
                                        operationUnit.Flush();
                                    }
                                }

                                // If filtering returns null, the point cloud reference is dropped
                                // entirely.
                                if (remainingPointCloudRevision != null)
                                {
                                    shapes.Add(remainingPointCloudRevision);
                                    // A new reference pairs the filtered revision with the
                                    // original feature.
                                    remainingReferences.Add(new SurfaceReference()
                                    {
                                        Shape = remainingPointCloudRevision,
                                        Feature = sr.Feature
                                    });
                                }

                            }
                            else
                            {
                                // Shapes that are not point cloud revisions are kept unchanged,
                                // and the original reference object is reused.
                                shapes.Add(sr.Shape);
                                remainingReferences.Add(sr);
                            }
                        }
                    }
                }
            }

            return shapes;
        }
    }
}
