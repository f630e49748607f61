/*
 * Wraps an ISurface and reports statistics about it: counts read from the surface or its mesh, the
 * elevation range, and 3D and planimetric area and perimeter. RefreshAsync rebuilds lazy holders
 * for a local-grid copy of the shape, its convex hull and its triangle list, then fills the cached
 * area, perimeter and edge-count fields on one background task. Each compute step raises a
 * property change, so bound readers fetch the new value. Until a cached field is set, its getter
 * starts that one computation and returns NaN, or zero for EdgeCount. The convex hull and
 * triangles both read LocalGridShape, so InitialMesh must run before any compute method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Features
{
	public sealed partial class ExtendedSurface : ExtendedFeature
	{
		private readonly FastLazy<IImage> image;

		private readonly FastLazy<IMvsProcessingResult> mvsProcessingResult;

		private readonly ISurface surface;

		/// <summary>
		/// Null in these cached fields means not yet computed; only the Compute methods set them.
		/// </summary>
		private double? area;

		private double? area2D;

		private Lazy<IList<LineSegment>> convexHull;

		private int? edgeCount;

		private double? perimeter;

		private double? perimeter2D;

		private Lazy<IEnumerable<Triangle>> triangles;

		/// <summary>
		/// Replaced on every RefreshAsync, so the hull and triangles are rebuilt from a fresh
		/// transform.
		/// </summary>
		private Lazy<IFace> localGridShape;

		public Lazy<IFace> LocalGridShape
		{
			get
			{
				return localGridShape;
			}
			private set
			{
				localGridShape = value;
			}
		}

		public double MaxElev
		{
			get
			{
				// Reading this forces the lazy transform; NaN when there is no local-grid mesh or
				// it has no vertices, otherwise the highest vertex Z.
				var mesh = LocalGridShape.Value as Mesh;
				if (mesh == null || !mesh.GetVertices().Any())
				{
					return double.NaN;
				}

				return System.Linq.Enumerable.Max(mesh.GetVertices(), p => p.GetZ());
			}
		}

		public double MinElev
		{
			get
			{
				var mesh = LocalGridShape.Value as Mesh;
				if (mesh == null || !mesh.GetVertices().Any())
				{
					return double.NaN;
				}

				return System.Linq.Enumerable.Min(mesh.GetVertices(), p => p.GetZ());
			}
		}

		public IMvsProcessingResult MvsProcessingResult => mvsProcessingResult?.Value;

		public long NumberOfScanPoints => surface.NumberOfScanPoints();

		public ProcessingMode OrthophotoProcessingMode
		{
			get
			{
				var mvsProcessingParameter = MvsProcessingResult?.Parameter;
				if (mvsProcessingParameter == null)
				{
					// With no parameter the mode is Source; a stored Source maps to Orthophoto,
					// and any other mode passes through unchanged.
					return ProcessingMode.Source;
				}

				if (mvsProcessingParameter.OrthophotoProcessingMode != ProcessingMode.Source)
				{
					return mvsProcessingParameter.OrthophotoProcessingMode;
				}

				return ProcessingMode.Orthophoto;
			}
		}

		public int OuterBoundariesCount
		{
			get
			{
				var surfaceBoundaries = surface.Boundaries;
				if (surfaceBoundaries == null)
				{
					return 0;
				}

				// Counts the surface's own boundary list, unlike BoundaryCount, which asks the
				// mesh.
				return System.Linq.Enumerable.Count(surfaceBoundaries, b => b.BoundaryKind == BoundaryKind.Outer);
			}
		}

		public int BreaklinesCount
		{
			get
			{
				var breaklines = surface.Breaklines;
				if (breaklines == null)
				{
					return 0;
				}

				return breaklines.Count;
			}
		}

		public int BoundaryCount
		{
			get
			{
				// Uses the mesh in its source coordinates, not the local-grid copy.
				var mesh = Shape as Mesh;
				if (mesh == null)
				{
					return 0;
				}

				return mesh.GetBoundaries().Count();
			}
		}

		public int ExclusionAreasCount
		{
			get
			{
				var surfaceBoundaries = surface.Boundaries;
				if (surfaceBoundaries == null)
				{
					return 0;
				}

				return System.Linq.Enumerable.Count(surfaceBoundaries, b => b.BoundaryKind == BoundaryKind.Inner);
			}
		}

		public double Area
		{
			get
			{
				if (!area.HasValue)
				{
					// Each read before the value lands starts another task; the computation raises
					// "Area" when it finishes, so callers see NaN first and the real value later.
					Task.Factory.StartNew(ComputeArea).ContinueWithErrorLogging();
					return double.NaN;
				}
				return area.Value;
			}
		}

		public int FaceCount
		{
			get
			{
				var mesh = Shape as Mesh;
				if (mesh == null)
				{
					return 0;
				}

				return mesh.FaceCount;
			}
		}

		public double Area2D
		{
			get
			{
				if (!area2D.HasValue)
				{
					Task.Factory.StartNew(ComputeArea2D).ContinueWithErrorLogging();
					return double.NaN;
				}
				return area2D.Value;
			}
		}

		public double Perimeter2D
		{
			get
			{
				if (!perimeter2D.HasValue)
				{
					Task.Factory.StartNew(ComputePerimeter2D).ContinueWithErrorLogging();
					return double.NaN;
				}
				return perimeter2D.Value;
			}
		}

		public int EdgeCount
		{
			get
			{
				if (!edgeCount.HasValue)
				{
					Task.Factory.StartNew(ComputeEdgeCount).ContinueWithErrorLogging();
					// Pending edge counts read as zero rather than NaN, since the type is int.
					return 0;
				}
				return edgeCount.Value;
			}
		}

		public double Perimeter
		{
			get
			{
				if (!perimeter.HasValue)
				{
					Task.Factory.StartNew(ComputePerimeter).ContinueWithErrorLogging();
					return double.NaN;
				}
				return perimeter.Value;
			}
		}

		public IShape Shape
		{
			get
			{
				return surface.Shape;
			}
			set
			{
				var shape = surface.Shape;
				// Assigning the same shape raises no change; a new shape does not clear the cached
				// areas or perimeters, which only RefreshAsync recomputes.
				if (Equals(value, shape))
				{
					return;
				}

				surface.Shape = value;
				NotifyOfPropertyChange("Shape");
			}
		}

		public int TechnicalPointCount
		{
			get
			{
				// Non-null references take precedence even on a mesh; otherwise queried technical
				// points are deduplicated by entity id before counting.
				if (surface.References != null)
				{
					return surface.References.Count(r => r.Shape is ITechnicalPoint);
				}

				if (Shape is Mesh)
				{
					return surface.QueryTechnicalPoints().Distinct(EntityIdComparer<ITechnicalPoint>.Instance).Count();
				}

				return 0;
			}
		}

		public int VertexCount
		{
			get
			{
				var mesh = Shape as Mesh;
				if (mesh == null)
				{
					return 0;
				}

				return mesh.VertexCount;
			}
		}

		public ExtendedSurface(ISurface surface, IPerspective perspective) : this(surface, perspective, false)
		{
		}

		public ExtendedSurface(ISurface surface, ITransformationSetProvider transformationSetProvider, IQueryCache queryCache) : this(surface, transformationSetProvider, queryCache, false)
		{
		}

		public DSMTriangleSize DSMTriangleSize
		{
			get
			{
				DSMTriangleSize? result = null;
				var mvsProcessingResult = MvsProcessingResult;
				if (mvsProcessingResult != null)
				{
					var parameter = mvsProcessingResult.Parameter;
					result = parameter?.DSMTriangleSize;
				}

				// No result or no parameter gives the enum's default value.
				return result.GetValueOrDefault();
			}
		}

		public bool IsApplicable(SurfaceColorMode surfaceColorMode)
		{
			switch (surfaceColorMode)
			{
				case SurfaceColorMode.Orthophoto:
					return false;

				case SurfaceColorMode.Mvs:
					return true;

				case SurfaceColorMode.RealColors:
					// RealColors counts only when the lazy image yields an image; Orthophoto and
					// unlisted modes are never applicable.
					return image.Value != null;
			}

			return false;
		}

		public override void RefreshAsync()
		{
			// Runs synchronously so the background task reads the new lazy holders, not stale
			// ones.
			InitialMesh();
			Task.Factory.StartNew(() =>
            {
                ComputeArea();
                ComputeArea2D();
                ComputePerimeter();
                ComputePerimeter2D();
                ComputeEdgeCount();
            }).ContinueWithErrorLogging(); 
		}

		private void ComputeArea()
		{
			// No mesh gives NaN, while a mesh with no triangles sums to 0.
			area = triangles.Value?.Sum(t => t.GetArea(DimensionKind.XYZ)) ?? double.NaN;
			NotifyOfPropertyChange("Area");
		}

		private void ComputeArea2D()
		{
			area2D = triangles.Value?.Sum(t => t.GetArea(DimensionKind.XY)) ?? double.NaN;
			NotifyOfPropertyChange("Area2D");
		}

		private void ComputeEdgeCount()
		{
			var shape = Shape as IContainsLineSegments;
			// Reads Shape directly, not the local-grid copy; shapes without line segments give 0.
			edgeCount = shape?.GetLineSegments().Count() ?? 0;
			NotifyOfPropertyChange("EdgeCount");
		}

		private void ComputePerimeter()
		{
			// Measures the convex hull, not the mesh boundary: a hull of four 10-unit segments
			// gives 40 even if the mesh outline is concave.
			perimeter = convexHull.Value?.Sum(p => p.GetLength(DimensionKind.XYZ)) ?? double.NaN;
			NotifyOfPropertyChange("Perimeter");
		}

		private void ComputePerimeter2D()
		{
			perimeter2D = convexHull.Value?.Sum(ls => ls.GetLength(DimensionKind.XY)) ?? double.NaN;
			NotifyOfPropertyChange("Perimeter2D");
		}

		private void InitialMesh()
		{
			LocalGridShape = new Lazy<IFace>(() =>
			{
				// Local-grid surfaces are used as they are; others are cloned first so the
				// transform never alters the surface's own shape.
				if (surface.IsLocalGrid())
				{
					return (IFace)surface.Shape;
				}

				var transformationSetProvider = TransformationSetProvider;
				if (transformationSetProvider != null && transformationSetProvider.IsDisposed)
				{
					// A disposed provider or a failed transform yields null, which makes the
					// elevations, areas and perimeters NaN.
					return null;
				}

				var shapeTransform = new ShapeTransform(surface, transformationSetProvider);
				var shape = Shape.Clone<IShape>();
				if (shape == null || !shape.Transform(shapeTransform))
				{
					return null;
				}
				return (IFace)shape;
			});
			convexHull = new Lazy<IList<LineSegment>>(() => (LocalGridShape.Value as Mesh)?.ConvexHull);
			triangles = new Lazy<IEnumerable<Triangle>>(() =>
			{
				var mesh = LocalGridShape.Value as Mesh;
				if (mesh == null)
				{
					return null;
				}

				// Materialized once so Area and Area2D enumerate the same list instead of
				// re-triangulating.
				return mesh.GetTriangles().ToList();
			});
		}
	}
}
