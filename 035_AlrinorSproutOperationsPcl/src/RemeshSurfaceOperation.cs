/*
 * Re-meshes an existing surface after adding scan contributors, breaklines, exclusion areas and
 * boundaries to it. Construction drops transient features and snapshots the ids of everything to
 * be added into lists that carry DataMember names; the entity sets, contributor map and surface
 * are marked NonSerialized. Execute gets a writable clone of the surface, either through an object
 * reference or from the instance given, and prepares point cloud revisions. If merging the
 * contributors yields any shapes, it removes features already on the surface from the pending
 * sets, adds the rest and recalculates the mesh; otherwise it resets the surface to an empty mesh.
 * The clone is then put back into the operation unit, and an info log summarises the result.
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
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Utility.Comparer;
using NLog;

namespace Alrinor.Sprout.Operations.Pcl
{
   /// <summary>
   /// The two constructors differ only in how the surface is identified: one stores a reference
   /// that Execute resolves, the other stores the surface itself, so only one of objectReference
   /// and surface is set after construction.
   /// </summary>
   [Serializable]
   public sealed class RemeshSurfaceOperation : Operation
   {
      private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
      [NonSerialized]
      private readonly EntitySet<IArea> boundariesToAdd;
      [NonSerialized]
      private readonly EntitySet<ILine> breaklinesToAdd;
      /// <summary>
      /// Keyed by object identity, so two distinct shapes that would compare equal remain separate
      /// contributors.
      /// </summary>
      [NonSerialized]
      private readonly Dictionary<IShape, ISurfaceReference> contributors =
         new Dictionary<IShape, ISurfaceReference>(IdentityComparer<IShape>.Instance);

      [NonSerialized]
      private readonly IObjectReference objectReference;
      [NonSerialized]
      private readonly EntitySet<IArea> exclusionAreasToAdd;
      [DataMember(Name = "pcf")]
      private readonly RegionFilter pointCloudFilter;
      [DataMember(Name = "bi")]
      private IEnumerable<string> boundariesToAddIds;
      [DataMember(Name = "bli")]
      private IEnumerable<string> breaklinesToAddIds;
      [DataMember(Name = "eai")]
      private IEnumerable<string> exclusionAreasToAddIds;
      [DataMember(Name = "si")]
      private IEnumerable<string> scansToAddIds;
      /// <summary>
      /// Replaced in Execute by the writable clone that is later stored with Put.
      /// </summary>
      [NonSerialized]
      private Surface surface;
      [DataMember(Name = "tpi")]
      private IEnumerable<string> technicalPointsToAddIds;

      /// <summary>
      /// Initializes a new instance of the <see cref="RemeshSurfaceOperation"/> class.
      /// </summary>
      /// <param name="surface">Surface to add contributors to.</param>
      /// <param name="contributors">Scan data to add as contributors.</param>
      /// <param name="breaklinesToAdd">
      ///    Breaklines to add to the surface.</param>
      /// <param name="exclusionAreasToAdd">
      ///    Exclusion areas, i.e. reverse boundaries, to add to the surface.</param>
      /// <param name="boundariesToAdd">Boundaries which will be added to the boundary list of the surface.</param>
      /// <param name="pointCloudFilter">
      /// RegionFilter provided to cloud filter inside the operation. This will only be used when filtering the point cloud
      /// revisions.
      /// </param>
      public RemeshSurfaceOperation(
         IObjectReference surface,
         IEnumerable<ISurfaceReference> contributors,
         IEnumerable<ILine> breaklinesToAdd,
         IEnumerable<IArea> exclusionAreasToAdd,
         IEnumerable<IArea> boundariesToAdd,
         RegionFilter pointCloudFilter)
      {
         // Only the reference is kept here; the surface field stays null until Execute resolves
         // it.
         this.objectReference = surface ?? throw new ArgumentNullException(nameof(surface));
         this.contributors = CreateSurfaceOperation.GetContributors(contributors);
         // Transient features are filtered out here, so they neither appear in the id lists nor
         // get added to the surface; a null sequence makes Where throw.
         this.breaklinesToAdd = breaklinesToAdd.Where(l => !l.IsTransient()).ToEntitySet();
         this.exclusionAreasToAdd = exclusionAreasToAdd.Where(a => !a.IsTransient()).ToEntitySet();
         this.boundariesToAdd = boundariesToAdd.Where(a => !a.IsTransient()).ToEntitySet();
         this.pointCloudFilter = pointCloudFilter;
         // Must run last, because it reads the contributors and the filtered sets assigned above.
         GetNewlyAddedContributors();
      }

      public RemeshSurfaceOperation(
         ISurface surface,
         IEnumerable<ISurfaceReference> contributors,
         IEnumerable<ILine> breaklinesToAdd,
         IEnumerable<IArea> exclusionAreasToAdd,
         IEnumerable<IArea> boundariesToAdd,
         RegionFilter pointCloudFilter)
      {
         // The cast runs before the null check: a null argument casts to null and reaches the
         // throw, while a non-null ISurface that is not a Surface raises InvalidCastException.
         this.surface = (Surface)surface ?? throw new ArgumentNullException(nameof(surface));
         this.contributors = CreateSurfaceOperation.GetContributors(contributors);
         this.breaklinesToAdd = breaklinesToAdd.Where(l => !l.IsTransient()).ToEntitySet();
         this.exclusionAreasToAdd = exclusionAreasToAdd.Where(a => !a.IsTransient()).ToEntitySet();
         this.boundariesToAdd = boundariesToAdd.Where(a => !a.IsTransient()).ToEntitySet();
         this.pointCloudFilter = pointCloudFilter;
         GetNewlyAddedContributors();
      }

      public override string AuditLogEntryKind =>
         "                                       ";

      /// <summary>
      ///    Gets boundary ids to merge with.
      /// </summary>
      public IEnumerable<string> BoundariesToAddIds => boundariesToAddIds;

      /// <summary>
      ///    Gets breakline ids to add to the surface.
      /// </summary>
      public IEnumerable<string> BreaklinesToAddIds => breaklinesToAddIds;

      /// <summary>
      ///    Gets exclusion area ids to add to the surface.
      /// </summary>
      public IEnumerable<string> ExclusionAreasToAddIds => exclusionAreasToAddIds;

      /// <summary>
      /// The operation updates the surfaces.
      /// </summary>
      public override OperationLiveUpdateFlags LiveUpdateFlags =>
         OperationLiveUpdateFlags.UpdateSurfaces;

      /// <summary>
      /// Gets a value defining what part of a point cloud used by the scans is to be selected.
      /// </summary>
      public RegionFilter PointCloudFilter => pointCloudFilter;

      /// <summary>
      /// Ids of contributors whose feature is a scan, fixed at construction.
      /// </summary>
      public IEnumerable<string> ScansToAddIds => scansToAddIds;

      public IEnumerable<string> TechnicalPointsToAddIds => technicalPointsToAddIds;

      /// <summary>
      /// The audit entry records only the surface id, under the key "sf".
      /// </summary>
      public override AuditLogEntry ToAuditLogEntry()
      {
         OperationAuditLogEntry auditLogEntry = base.CreateAuditLogEntry();
         auditLogEntry.Properties =
            new Dictionary<string, object>
            {
               {
                  "sf", surface.Id()
               }
            };
         return auditLogEntry;
      }

      protected override void Execute(OperationUnit operationUnit)
      {
         if (operationUnit == null)
            throw new ArgumentNullException(nameof(operationUnit));

         // The calculation service is looked up at execution time, and a missing one aborts before
         // the surface is touched.
         IMeshCalculation calculation = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
         if (calculation == null)
            throw new InvalidOperationException("No mesh calculation service is available.");

         // The root entity is fetched from the unit by type and id; if it is missing, the
         // operation fails with a StaleObjectStateException naming that id.
         if (objectReference != null)
         {
            IEntity rootObject = operationUnit.Get(objectReference.RootType, objectReference.RootId) as IEntity;
            if (rootObject == null)
               throw new StaleObjectStateException(string.Format(
                  CultureInfo.InvariantCulture, "Surface {0} was not found.", objectReference.RootId));

            // The Surface leaf is located under the root and cloned for writing, so all edits
            // below go to the clone.
            surface = operationUnit.GetWritableClone(
               objectReference.GetLeaf<Surface>((Identifyable)rootObject));
         }
         else
            surface = operationUnit.GetWritableClone(surface);

         // The same session settings drive both point cloud steps below.
         MeshingSettings sessionSettings = operationUnit.LoadPersistenceSettings<MeshingSettings>();

         // Revisions are initialised on the surface before the contributors' point clouds are
         // filtered with pointCloudFilter.
         CreateSurfaceOperation.InitializePointCloudRevisions(surface, sessionSettings);
         CreateSurfaceOperation.FilterPointCloudRevisions(operationUnit, contributors, pointCloudFilter, sessionSettings);

         // The number of merged contributing shapes picks the branch: with none, the surface is
         // cleared instead of meshed.
         if (CreateSurfaceOperation.MergeContributingShapes(surface, contributors).Count > 0)
         {
            // Breaklines already on the surface are removed from the pending set so they are not
            // added twice; with pending {A, B} and A present, only B is added, though the id list
            // snapshot still holds A.
            EntitySet<ILine> existingBreaklines = surface.Breaklines
               .Select(f => f.Feature)
               .OfType<ILine>()
               .Where(l => !l.IsTransient())
               .ToEntitySet();
            breaklinesToAdd.RemoveRange(existingBreaklines);

            EntitySet<IArea> existingExclusionAreas = surface.Boundaries
               .Where(b => b.BoundaryKind == BoundaryKind.Inner)
               .Select(f => f.Feature)
               .OfType<IArea>()
               .Where(a => !a.IsTransient())
               .ToEntitySet();
            // Only inner boundaries count as existing exclusion areas here; plain boundaries are
            // handled separately so an area can still be added under the other kind.
            exclusionAreasToAdd.RemoveRange(existingExclusionAreas);

            // The same de-duplication is applied to outer boundaries.
            EntitySet<IArea> existingBoundaries = surface.Boundaries
               .Where(b => b.BoundaryKind == BoundaryKind.Outer)
               .Select(f => f.Feature)
               .OfType<IArea>()
               .Where(a => !a.IsTransient())
               .ToEntitySet();
            boundariesToAdd.RemoveRange(existingBoundaries);

            // References are recombined from the surface and the contributors before meshing.
            surface.References = CreateSurfaceOperation.CombineReferences(surface, contributors);

            // The meshing method is settled before the mesh is calculated below.
            if (!surface.IsSupportedMeshingMethod())
            {
               // A meshing method the surface reports as unsupported is replaced with the regular method
               // before the mesh is calculated.
               surface.MeshingMethod = MeshingMethod.Regular;
            }

            // Only the de-duplicated features are wrapped and appended: exclusion areas as inner
            // boundaries, plain boundaries as outer ones.
            surface.Breaklines.AddRange(breaklinesToAdd.Select(l => new Breakline(l)));
            surface.Boundaries.AddRange(exclusionAreasToAdd
               .Select(a => new Boundary(a, BoundaryKind.Inner)));
            surface.Boundaries.AddRange(boundariesToAdd
               .Select(a => new Boundary(a, BoundaryKind.Outer)));

            // Meshing comes last so it sees the new references, breaklines, boundaries and meshing
            // method.
            calculation.CreateMesh(operationUnit, operationUnit.TransformationSetProvider, surface);
         }
         else
         {
            // With no contributors, the references are dropped, the shape becomes an empty XYZ TIN
            // mesh and the contours are cleared so none remain from the old mesh.
            surface.References = null;
            surface.Shape = new TinMesh(DimensionKind.XYZ);
            surface.Contours.Clear();
         }

         // Both branches store the modified clone back into the unit.
         operationUnit.Put(surface, true);

         // Returning early skips the counting below, which enumerates the vertices twice and the
         // triangles once.
         if (!Logger.IsInfoEnabled)
            return;

         // Technical points are counted as the mesh vertices that implement ITechnicalPoint.
         IMesh mesh = (IMesh)surface.Shape;
         Logger.Info("Re-meshed Surface #{0} [#Vertices: {1}, #Triangles: {2}, #TechnicalPoints: {3}, #Breaklines: {4}, " +
                     "#Boundaries: {5}, #ExclusionAreas: {6}, #References: {7}].",
            surface.FeatureId,
            mesh.GetVertices().Count(),
            mesh.GetTriangles().Count(),
            mesh.GetVertices().OfType<ITechnicalPoint>().Count(),
            surface.Breaklines.Count,
            surface.Boundaries.Count(b => b.BoundaryKind == BoundaryKind.Inner),
            surface.Boundaries.Count(b => b.BoundaryKind == BoundaryKind.Outer),
            surface.References?.Count ?? 0);
      }

      /// <summary>
      /// Gets all Ids of features that were newly added to this surface.
      /// </summary>
      private void GetNewlyAddedContributors()
      {
         // ToList snapshots the ids at construction, so RemoveRange calls in Execute do not change
         // these lists; scan ids come from contributors' features, and technical point ids come
         // from their shapes.
         scansToAddIds = contributors.Values.Where(r => r.Feature is IScan)
            .Select(r => (r.Feature as IScan).Id()).ToList();
         technicalPointsToAddIds = contributors.Values.Where(r => r.Shape is ITechnicalPoint)
            .Select(r => (r.Shape as ITechnicalPoint).Id()).ToList();
         boundariesToAddIds     = boundariesToAdd.Select(b => b.Id()).ToList();
         breaklinesToAddIds     = breaklinesToAdd.Select(b => b.Id()).ToList();
         exclusionAreasToAddIds = exclusionAreasToAdd.Select(a => a.Id()).ToList();
      }
   }
}
