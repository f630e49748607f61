/*
 * Builds a new surface entity from contributing shapes, breaklines, exclusion areas and outer
 * boundaries, then meshes it and stores it. The constructor normalises the inputs: contributors
 * become a shape-to-reference dictionary, and transient or open-boundary features are dropped.
 * Execute runs the steps in order. It narrows point cloud revisions by the region filter, returns
 * early if no contributors remain, and builds the Surface with its breaklines and boundaries. It
 * then calls the mesh calculation service, puts the result into the operation unit, and records
 * telemetry and a log line. ToAuditLogEntry and GetTelemetryData read state that only a completed
 * Execute sets. The static helpers are internal so other operations can reuse the contributor and
 * reference handling.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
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
using Alrinor.Sprout.Utility.Comparer;
using System;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Operations.Pcl
{
	/// <summary>
	/// Creates a new surface.
	/// </summary>
	[Serializable]
	public sealed class CreateSurfaceOperation : Operation
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Only features that are not transient and have a closed boundary; these become outer
		/// boundaries of the surface.
		/// </summary>
		[NonSerialized]
		private readonly EntitySet<IFeature> boundaries;

		[NonSerialized]
		private readonly EntitySet<ILine> breaklines;

		/// <summary>
		/// Keyed by the shape that is actually meshed, which for a point cloud is its current
		/// revision, not the cloud itself; the value is the reference that named it.
		/// </summary>
		[NonSerialized]
		private readonly Dictionary<IShape, ISurfaceReference> contributors;

		/// <summary>
		/// Filtered like boundaries, but added to the surface as inner boundaries.
		/// </summary>
		[NonSerialized]
		private readonly EntitySet<IFeature> exclusionAreas;
		[NonSerialized]
		private readonly MeshingMethod meshingMethod;

		[NonSerialized]
		private readonly string newSurfaceId;

		/// <summary>
		/// The only field carried by data contract serialization; every other field is marked
		/// NonSerialized.
		/// </summary>
		[DataMember(Name = "pcf")]
		private readonly RegionFilter pointCloudFilter;

		/// <summary>
		/// Stays null until Execute gets past the empty-contributor check; ToAuditLogEntry
		/// dereferences it.
		/// </summary>
		[NonSerialized]
		private Surface surface;

		[NonSerialized]
		private OperationTelemetryData telemetryData;

		/// <summary>Initializes a new instance of the <see cref="CreateSurfaceOperation" /> class.</summary>
		/// <param name="newSurfaceId">The new surface id.</param>
		/// <param name="contributors">The shapes to mesh.</param>
		/// <param name="breaklines">The breaklines.</param>
		/// <param name="exclusionAreas">The exclusion areas.</param>
		/// <param name="boundaries">The boundaries.</param>
		/// <param name="pointCloudFilter">A filter to be applied on point cloud contributors forming the surface.</param>
		/// <param name="meshingMethod">The identified meshing method to use.</param>
		/// <exception cref="System.ArgumentNullException">surfaceReferences</exception>
		public CreateSurfaceOperation(
			string newSurfaceId, 
			IEnumerable<ISurfaceReference> contributors,
			IEnumerable<ILine> breaklines, 
			IEnumerable<IFeature> exclusionAreas,
			IEnumerable<IFeature> boundaries,
			RegionFilter pointCloudFilter,
			MeshingMethod meshingMethod)
		{
			// Throws ArgumentNullException for a null contributor list, while null breaklines,
			// exclusion areas or boundaries below just yield empty sets.
			this.contributors = GetContributors(contributors);
			this.newSurfaceId = newSurfaceId;
			this.breaklines = (breaklines?.Where(l => !l.IsTransient()) ?? Enumerable.Empty<ILine>()).ToEntitySet();
			this.exclusionAreas = (exclusionAreas?.Where(a => !a.IsTransient() && a.HasClosedBoundary()) ?? Enumerable.Empty<IFeature>()).ToEntitySet();
			this.boundaries = (boundaries?.Where(a => !a.IsTransient() && a.HasClosedBoundary()) ?? Enumerable.Empty<IFeature>()).ToEntitySet();
			this.pointCloudFilter = pointCloudFilter;
			this.meshingMethod = meshingMethod;
		}

		/// <inheritdoc />
		public override string AuditLogEntryKind => "Create Surface";

		/// <inheritdoc />
		public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.UpdateFeatures | OperationLiveUpdateFlags.UpdateSurfaces;

		/// <summary>
		/// Gets the point cloud filter.
		/// </summary>
		public RegionFilter PointCloudFilter => this.pointCloudFilter;

		/// <inheritdoc />
		public override OperationTelemetryData GetTelemetryData()
		{
			// Null if Execute has not run or returned early because no contributors were left.
			return telemetryData;
		}

		/// <inheritdoc />
		public override AuditLogEntry ToAuditLogEntry()
		{
			var auditLogEntry = this.CreateAuditLogEntry();
			auditLogEntry.Properties = new Dictionary<string, object> { { "surface", this.surface.Id() } };
			return auditLogEntry;
		}

		/// <summary>
		/// Combines existing references of the surface with the contributing features to get all references of the surface.
		/// </summary>
		/// <param name="surface">The meshed surface.</param>
		/// <param name="contributors">The contributors of the surface.</param>
		/// <returns>The combined list of all references of the surface.</returns>
		internal static List<ISurfaceReference> CombineReferences(ISurface surface, Dictionary<IShape, ISurfaceReference> contributors)
		{
			var surfaceReferences = surface.References;
			// Existing references come first and contributor references are appended; duplicates
			// are not removed.
			return (surfaceReferences ?? Enumerable.Empty<ISurfaceReference>()).Concat(GetReferences(contributors)).ToList();
		}

		/// <summary>
		/// Filters point cloud revisions when a revision is partially excluded from the surface by, for example, exclusion areas.
		/// </summary>
		/// <param name="operationUnit">The operation unit.</param>
		/// <param name="contributors">The contributors of the surface.</param>
		/// <param name="pointCloudFilter">The region filter.</param>
		/// <param name="meshingSettings">The meshing settings.</param>
		internal static void FilterPointCloudRevisions(ICatalogOperationUnit operationUnit, Dictionary<IShape, ISurfaceReference> contributors, RegionFilter pointCloudFilter, MeshingSettings meshingSettings)
		{
			// Without a frustum the contributors are left untouched.
			if (pointCloudFilter?.Frustum != null)
			{
				// Copied to a list because the loop below removes and adds dictionary keys, which
				// would invalidate a live enumeration of Keys.
				var pointCloudRevisions = contributors.Keys.OfType<PointCloudRevision>().ToList();
				var cloudFilter = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
				// The excluded point count is not used here.
				int _ = default;
				foreach (var pointCloudRevision in pointCloudRevisions)
				{
					var excluded = cloudFilter.Exclude(operationUnit, pointCloudRevision, pointCloudFilter, false, out _);

					// The old key is always removed, because the filtered shape may be a different
					// object. If Exclude returns null, the revision simply drops out of the
					// contributors.
					var surfaceReference = contributors[pointCloudRevision];
					contributors.Remove(pointCloudRevision);

					if (excluded != null)
					{
						// Flush is called only when Exclude produced a new shape rather than
						// handing back the same revision instance.
						if (!ReferenceEquals(excluded, pointCloudRevision))
						{
							operationUnit.Flush();
						}

						// A fresh reference keeps the original feature but points at the filtered
						// shape, so the dictionary key and Shape stay the same object.
						surfaceReference = new SurfaceReference() { Feature = surfaceReference.Feature, Shape = excluded };
						contributors.Add(excluded, surfaceReference);
					}
				}
			}
		}

		internal static Dictionary<IShape, ISurfaceReference> GetContributors(IEnumerable<ISurfaceReference> surfaceReferences)
		{
			if (surfaceReferences == null)
			{
				throw new System.ArgumentNullException("contributors");
			}

			// Keys are compared with IdentityComparer<IShape> rather than the shapes' own
			// equality.
			Dictionary<IShape, ISurfaceReference> contributors = new Dictionary<IShape, ISurfaceReference>(IdentityComparer<IShape>.Instance);
			foreach (var surfaceReference in surfaceReferences)
			{
				// A reference without a shape borrows its feature's shape. This writes back into
				// the caller's reference object.
				if (surfaceReference.Shape == null)
				{
					if (surfaceReference.Feature?.Shape == null)
					{
						// In release builds a reference with neither shape nor feature shape is
						// skipped silently.
						Debug.Assert(false, "Contributing Feature is '' or contains no geometry!!");
						continue;
					}

					surfaceReference.Shape = surfaceReference.Feature.Shape;
				}

				// Shape types other than point clouds, revisions, vertex containers and 3D points
				// are ignored and never reach the contributors.
				if (surfaceReference.Shape is PointCloud pointCloud)
				{
					if (pointCloud.CurrentRevision != null)
					{
						// A point cloud with no current revision contributes nothing. With TryAdd,
						// the first reference for a given shape wins and later duplicates are
						// dropped.
						contributors.TryAdd(pointCloud.CurrentRevision, surfaceReference);
					}
				}
				else if (surfaceReference.Shape is PointCloudRevision ||
				         surfaceReference.Shape is IContainsVertices ||
				         surfaceReference.Shape is IPoint3)
				{
					contributors.TryAdd(surfaceReference.Shape, surfaceReference);
				}
			}

			return contributors;
		}

		internal static List<ISurfaceReference> GetReferences(Dictionary<IShape, ISurfaceReference> contributors)
		{
			return contributors.Values.ToList();
		}

		/// <summary>
		/// Initializes the point cloud revisions of the surface.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="meshingSettings">The meshing settings.</param>
		internal static void InitializePointCloudRevisions(Surface surface, MeshingSettings meshingSettings)
		{
			surface.UpdateReferencesIfRequired();
			// References are refreshed first so the transform copy below sees the current
			// reference list.
			InitializePointCloudRevisions(surface.References);

			// Applied after the transforms are copied, using the same meshing settings.
			Extensions.CheckMinMaxTriangleSize(surface, meshingSettings);
		}

		/// <summary>
		/// For each reference whose feature is a Scan with a shape, copies the scan shape's
		/// Transform onto the referenced PointCloudRevision. Other references are skipped, and a
		/// null list does nothing.
		/// </summary>
		internal static void InitializePointCloudRevisions(IEnumerable<ISurfaceReference> references)
		{
			if (references != null)
			{
				foreach (var reference in references)
				{
					var scan = reference.Feature as Scan;
					if (scan?.Shape != null)
					{
						var surfaceShape = reference.Shape as PointCloudRevision;
						if (surfaceShape != null)
						{
							var scanShape = scan.Shape as IPointCloudRevision;
							if (scanShape != null)
							{
								surfaceShape.Transform = scanShape.Transform;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Merges and combines contributing shapes of the surface in an <see cref="IdentitySet{T}"/>.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="contributors">The contributing shapes.</param>
		/// <returns>An <see cref="IdentitySet{T}"/> of merged and combined contributing shapes of the surface.</returns>
		internal static IdentitySet<IShape> MergeContributingShapes(ISurface surface, Dictionary<IShape, ISurfaceReference> contributors)
		{
			// Drops, from the caller's dictionary itself, every contributor whose feature is
			// identical to the surface, so the surface's own shape is not merged in as one of its
			// inputs.
			contributors.Where(kv => kv.Value.Feature.IsIdentical(surface))
				.Select(kv => kv.Key)
				.ToList()
				.ForEach(k => contributors.Remove(k));

			// Contributor keys are added first, then the shapes of the surface's existing
			// references. Null shapes are skipped, and the identity set collapses repeats of the
			// same object.
			IdentitySet<IShape> contributorsSet = new IdentitySet<IShape>();

			contributorsSet.AddRange(contributors.Keys);
			if (surface?.References != null)
			{
				contributorsSet.AddRange(surface.References.Where(surfaceReference => surfaceReference.Shape != null).Select(surfaceReference => surfaceReference.Shape));
			}

			return contributorsSet;
		}

		/// <inheritdoc />
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new System.ArgumentNullException("operationUnit");
			}

			// Resolved through the global service provider at run time rather than injected.
			var meshCalculation = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
			if (meshCalculation == null)
			{
				throw new InvalidOperationException("The mesh calculation service is not available.");
			}

			// Loaded once and passed on, so filtering and surface construction use the same
			// triangle size limits.
			var meshingSettings = operationUnit.LoadPersistenceSettings<MeshingSettings>();

			// Mutates this.contributors in place, so running Execute twice would filter
			// already-filtered revisions.
			FilterPointCloudRevisions(operationUnit, this.contributors, this.pointCloudFilter, meshingSettings);

			// Example: a single point cloud contributor fully excluded by the frustum leaves the
			// count at zero. No surface is created, and surface and telemetryData stay null.
			if (this.contributors.Count <= 0)
			{
				return;
			}

			// The feature id is derived from newSurfaceId through the active project's name
			// builder, and the triangle size limits come from the persisted meshing settings.
			this.surface = new Surface
			{
				References = GetReferences(contributors),
				FeatureId = ProjectPerspective.ActiveProject.NameBuilder.CreateNewSurfaceId(this.newSurfaceId),
				DataSource = DataSource.UserEntered,
				MaxTriangleSize = meshingSettings.MaxTriangleSize,
				MinTriangleSize = meshingSettings.MinTriangleSize,
				DateTime = System.DateTime.Now,
				MeshingMethod = this.meshingMethod,
				StylePicker =
					new FeatureStylePicker
					{
						StrokeColorSource = FeatureStyleSource.Code, ShadingColorSource = FeatureStyleSource.Default,
					},
			};

			if (this.breaklines.Any())
			{
				this.surface.Breaklines.AddRange(this.breaklines.Select(b => new Breakline(b)));
			}

			if (this.exclusionAreas.Any())
			{
				// Exclusion areas become inner boundaries; the boundaries field below supplies the
				// outer ones.
				this.surface.Boundaries.AddRange(this.exclusionAreas.Select(a => new Boundary(a, BoundaryKind.Inner)));
			}

			if (this.boundaries.Any())
			{
				this.surface.Boundaries.AddRange(this.boundaries.Select(a => new Boundary(a, BoundaryKind.Outer)));
			}

			// Times only the CreateMesh call; the elapsed milliseconds go into the
			// calculation_time metric.
			var stopWatch = Stopwatch.StartNew();

			meshCalculation.CreateMesh(operationUnit, operationUnit.TransformationSetProvider, surface);

			stopWatch.Stop();

			// The cast allows a null shape, and the counts below fall back to zero in that case.
			var mesh = (IMesh)surface.Shape;

			// The surface is stored after meshing, so the stored entity already carries its shape.
			operationUnit.Put(surface, true);

			int referenceTechnicalPointCount = 0;
			// References were set when the surface was built, so the technical-point query below
			// runs only if meshing left References null.
			if (this.surface.References != null)
			{
				referenceTechnicalPointCount = this.surface.References.Count(s => s.Shape is ITechnicalPoint);
			}
			else if (mesh != null)
			{
				referenceTechnicalPointCount = this.surface.QueryTechnicalPoints().Distinct(EntityIdComparer<ITechnicalPoint>.Instance).Count();
			}

			int vertexCount;
			if(mesh != null)
			{
				vertexCount = mesh.GetVertices().Count();
			}
			else
			{
				vertexCount = 0;
			}

			int triangleCount;
			if (mesh != null)
			{
				triangleCount = mesh.GetTriangles().Count();
			}
			else
			{
				triangleCount = 0;
			}

			// Telemetry is grouped under "SurfaceCreationMetrics" with the meshing method name as
			// the second argument.
			this.telemetryData = new OperationTelemetryData("SurfaceCreationMetrics", this.surface.MeshingMethod.ToString());
			telemetryData.AddMetric("calculation_time", stopWatch.ElapsedMilliseconds);
			telemetryData.AddMetric("ReferenceTechnicalPointCount", referenceTechnicalPointCount);
			telemetryData.AddMetric("ExclusionAreaCount", this.surface.Boundaries.Count(x => x.BoundaryKind == BoundaryKind.Outer));
			telemetryData.AddMetric("BreaklinesCount", this.surface.Breaklines.Count);
			telemetryData.AddMetric("InclusionAreaCount", this.surface.Boundaries.Count(x => x.BoundaryKind == BoundaryKind.Inner));
			telemetryData.AddMetric("triangle_count", triangleCount);
			telemetryData.AddMetric("vertex_count", vertexCount);

			// The check avoids evaluating the boundary counts and formatting arguments when info
			// logging is off.
			if (Logger.IsInfoEnabled)
			{
				Logger.Info("Surface with feature-id:{0} " +
					"triangleCount: {1} " +
					"vertexCount: {2} " +
					"contributorShapeCount: {3} " +
					"inclusionAreaCount: {4} " +
					"exclusionAreaCount: {5} " +
					"controlCount: {6} " +
					"referenceTechnicalPointCount: {7}",
					this.surface.FeatureId,
					vertexCount,
					triangleCount,
					referenceTechnicalPointCount,
					surface.Breaklines.Count,
					surface.Boundaries.Count(x => x.BoundaryKind == BoundaryKind.Inner),
					surface.Boundaries.Count(x => x.BoundaryKind == BoundaryKind.Outer),
					surface.References?.Count ?? 0);
			}
		}
	}
}
