/*
 * Models a region as outer polylines with optional hole polylines, and turns it into triangles
 * through a tessellator for area queries. Constructors and AddOuter/AddInner fill the two boundary
 * lists. GetTriangles fills a triangle cache on first use through EvaluateTrianglesLazy and
 * Tessellate. Adding boundaries, transforming, reconstructing or changing dimension resets that
 * cache to null. Tessellation first applies the even-odd rule to the outer contour and holes, then
 * retries up to four more times on runs of outer vertices that no triangle used; the static
 * TryTessellate follows the same scheme but returns indexed triangles over a shared vertex list.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;
	using Contracts;
	using Extensions;
	using Alrinor.Sprout.Math;
	using Tessellator;
	using Utility;

	/// <summary>
	///  A polygon consisting of one or more outer boundaries and zero to n inner boundaries.
	/// </summary>
	[Serializable]
	public class Polygon : Face, IEquatable<IShape>
	{
		#region Fields

		/// <summary>
		/// Outer rings, serialized under the key "o"; every constructor creates the list, so
		/// members use it without a null check. When there are several rings, EvaluateTrianglesLazy
		/// tessellates each one separately.
		/// </summary>
		[DataMember(Name = "o")]
		private readonly List<Polyline> outerBoundaries;

		/// <summary>
		/// Holes, serialized under "i"; this stays null until the first AddInner, and
		/// InnerBoundaries and InnerBoundaryCount read null as empty.
		/// </summary>
		[DataMember(Name = "i")]
		private List<Polyline> innerBoundaries;

		/// <summary>
		/// Cached triangulation, excluded from serialization; null means not yet computed, while an
		/// empty list means it was computed and produced nothing.
		/// </summary>
		[NonSerialized]
		private List<Triangle> triangles;

		#endregion

		#region Constructors

		/// <summary>
		///  Initializes a new instance of the Polygon class.
		/// </summary>
		/// <param name="dimension"></param>
		public Polygon(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			this.outerBoundaries = new List<Polyline>();
		}

		/// <summary>
		///  Initializes a new instance of the Polygon class. The given enumeration of points is used as the outer
		///  boundary of the polygon.
		/// </summary>
		/// <param name="points"></param>
		/// <param name="dimension"></param>
		public Polygon(IEnumerable<IPoint3> points, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			this.outerBoundaries = new List<Polyline>();
			if (points == null)
			{
				throw new ArgumentNullException(nameof(points));
			}

			this.outerBoundaries.Add(new Polyline(points, dimension));
		}
		
		/// <summary>
		///  Initializes a new instance of the Polygon class. The given enumeration of curves is joined and used as the outer
		///  boundary of the polygon.
		/// </summary>
		/// <param name="curves"></param>
		/// <param name="dimension"></param>
		public Polygon(IEnumerable<ICurve> curves, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			this.outerBoundaries = new List<Polyline>();
			if (curves == null)
			{
				throw new ArgumentNullException(nameof(curves));
			}

			this.outerBoundaries.Add(new Polyline(curves, dimension));
		}

		/// <summary>
		///  Initializes a new instance of the Polygon class.
		/// </summary>
		/// <param name="outer"></param>
		/// <param name="dimension"></param>
		public Polygon(Polyline outer, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			this.outerBoundaries = new List<Polyline>();
			if (outer == null)
			{
				throw new ArgumentNullException(nameof(outer));
			}

			this.outerBoundaries.Add(outer);
		}

		#endregion

		#region Properties

		/// <summary>
		///  Gets the inner boundaries (i.e., holes) of this polygon.
		/// </summary>
		public IEnumerable<Polyline> InnerBoundaries => this.innerBoundaries ?? new List<Polyline>();

		/// <summary>
		///  Gets the count of holes (inner boundaries) of this polygon.
		/// </summary>
		public int InnerBoundaryCount => this.innerBoundaries?.Count ?? 0;

		/// <summary>
		///  Gets the outer boundaries of this polygon.
		/// </summary>
		public IEnumerable<Polyline> OuterBoundaries => this.outerBoundaries;

		/// <summary>
		///  Gets the count of outer boundaries of this polygon.
		/// </summary>
		public int OuterBoundaryCount => this.outerBoundaries.Count;

		#endregion

		#region Public Methods

		/// <summary>
		///  Tessellates the given point sets, assuming the given dimension kind.
		/// </summary>
		/// <param name="outerPoints">An enumeration of points that defines the outer boundary of the polygon.</param>
		/// <param name="innerPointsGroups">An optional enumeration of collections of points, defining the holes of the polygon.</param>
		/// <param name="dimensionKind"></param>
		/// <param name="points"></param>
		/// <param name="triangles"></param>
		/// <returns></returns>
		public static bool TryTessellate(IList<IPoint3> outerPoints, IList<IList<IPoint3>> innerPointsGroups, DimensionKind dimensionKind, out IList<IPoint3> points, out IList<IndexedTriangle> triangles)
		{
			// Output vertex list: outer vertices first in contour order, then hole vertices, then
			// any points the tessellator creates, so every triangle index points straight into
			// this list.
			var vertices = new List<IPoint3>();
			if (outerPoints == null)
			{
				throw new ArgumentNullException(nameof(outerPoints));
			}

			// Both outputs stay null on the early false results below; once tessellation starts,
			// points is always set to the vertex list, even when no triangle came out.
			points = null;
			triangles = null;

			if (outerPoints.Count < 3)
			{
				return false;
			}

			// Exactly three points give one triangle with indices 0, 1, 2, unless they are
			// collinear within 1e-12.
			if (outerPoints.Count < 4)
			{
				if (!Point3.AreCollinearNaNAware(outerPoints[0], outerPoints[1], outerPoints[2], 1e-12))
				{
					points = new List<IPoint3> { outerPoints[0], outerPoints[1], outerPoints[2] };
					triangles = new List<IndexedTriangle> { new IndexedTriangle(0, 1, 2) };
					return true;
				}

				return false;
			}

			try
			{
				var tess = new Tess();
				// For XY data the normal is fixed to +Z so the contours are treated as lying in
				// the XY plane.
				if (dimensionKind == DimensionKind.XY)
				{
					tess.Normal = new Vec3 { X = 0, Y = 0, Z = 1 };
				}

				// indices holds the outer vertices no triangle has used yet. Its keys are
				// positions in the filtered contour, and these match positions in vertices because
				// outer points are added first. Points with NaN X or Y are dropped before
				// numbering, so a dropped point shifts the later keys down.
				var indices = new Dictionary<int, int>();
				var contour = outerPoints.Where(HasPosition).Select((p, i) =>
				{
					indices.Add(i, i);
					vertices.Add(p);
					return new ContourVertex { Position = Vec3.Create(p), Data = new KeyValuePair<int, IPoint3>(i, p) };
				}).ToArray();
				// The outer ring is added counter-clockwise and each hole clockwise; under the
				// even-odd rule used first, holes are cut out whatever the rings' actual winding.
				tess.AddContour(contour, ContourOrientation.CounterClockwise);
				var clockwiseCountours = new List<ContourVertex[]>();

				if (innerPointsGroups != null)
				{
					// Null holes and holes with fewer than three points are skipped, and this
					// count is checked before NaN points are dropped. Each hole vertex carries its
					// own position in vertices as its key, and the hole arrays are kept for the
					// retry passes.
					foreach (var innerPoints in innerPointsGroups.Where(b => b != null).Where(p => p.Count > 2))
					{
						ContourVertex[] clockwise;
						clockwiseCountours.Add(clockwise = innerPoints.Where(HasPosition).Select(p =>
						{
							vertices.Add(p);
							return new ContourVertex { Position = Vec3.Create(p), Data = new KeyValuePair<int, IPoint3>(vertices.Count - 1, p) };
						}).ToArray());
						tess.AddContour(clockwise, ContourOrientation.Clockwise);
					}
				}

				// Polygons of at most three vertices make Elements a flat list of triangles, three
				// entries per triangle.
				tess.Tessellate(WindingRule.EvenOdd, ElementType.Polygons, 3);

				// Pass 0 reads the even-odd result; up to four retry passes follow, each
				// triangulating a contour built from outer vertices that are still unused.
				// Triangles from all passes accumulate in the same list.
				for (short over = 0; over < 5; over++)
				{
					var i = 0;
					// Each corner either carries Data, giving its index and marking an outer
					// vertex as used (removing a hole key does nothing, since hole keys are never
					// in indices), or has none because the tessellator created it, in which case
					// its position is appended as a new XYZ point.
					while (i < 3 * tess.ElementCount)
					{
						var a = tess.Vertices[tess.Elements[i++]];
						int nA;
						if (a.Data != null)
						{
							var p = (KeyValuePair<int, IPoint3>)a.Data;
							nA = p.Key;
							indices.Remove(p.Key);
						}
						else
						{
							var p = a.Position;
							vertices.Add(new Point3(p.X,p.Y,p.Z, DimensionKind.XYZ));
							nA = vertices.Count - 1;
						}

						var b = tess.Vertices[tess.Elements[i++]];
						int nB;
						if (b.Data != null)
						{
							var p = (KeyValuePair<int, IPoint3>)b.Data;
							nB = p.Key;
							indices.Remove(p.Key);
						}
						else
						{
							var p = b.Position;
							vertices.Add(new Point3(p.X,p.Y,p.Z, DimensionKind.XYZ));
							nB = vertices.Count - 1;
						}

						var c = tess.Vertices[tess.Elements[i++]];
						int nC;
						if (c.Data != null)
						{
							var p = (KeyValuePair<int, IPoint3>)c.Data;
							nC = p.Key;
							indices.Remove(p.Key);
						}
						else
						{
							var p = c.Position;
							vertices.Add(new Point3(p.X,p.Y,p.Z, DimensionKind.XYZ));
							nC = vertices.Count - 1;
						}

						triangles = triangles ?? new List<IndexedTriangle>();
						triangles.Add(new IndexedTriangle(nA,nB,nC));
					}

					// Stop when every outer vertex has been used, or when none has been used at
					// all.
					if (indices.Count == 0 || indices.Count == contour.Length)
					{
						break;
					}

					tess = new Tess();
					if (dimensionKind == DimensionKind.XY)
					{
						tess.Normal = new Vec3 { X = 0, Y = 0, Z = 1 };
					}

					// The retry contour is a run of unused outer vertices, starting at the key
					// enumerated first, bracketed by its used neighbours. Example: with six outer
					// vertices and 2 and 3 unused, starting at 2, the contour is vertices 1, 2, 3,
					// 4.
					var nUnused = new List<ContourVertex>();
					var first = indices.Keys.First();
					// When the run starts at vertex 0 the left neighbour wraps around: the scan
					// walks back from the last vertex past unused ones, and if no used vertex
					// exists the method returns what it has.
					if (first - 1 >= 0)
					{
						nUnused.Add(contour[first - 1]);
					}
					else
					{
						int last;
						for (last = contour.Length - 1; indices.ContainsKey(last); last--)
						{
						}

						if (last < 0)
						{
							points = vertices;
							return triangles != null && triangles.Count > 0;
						}
						nUnused.Add(contour[last]);
					}
					// Collect consecutive unused vertices; a run reaching the end does not wrap,
					// so unused vertices at the start of the contour are left for a later pass.
					while (first < contour.Length && indices.ContainsKey(first))
					{
						nUnused.Add(contour[first]);
						first++;
					}

					if (first < contour.Length)
					{
						nUnused.Add(contour[first]);
					}
					else
					{
						// The right neighbour then wraps to the lowest-numbered used vertex.
						int at;
						for (at = 0; indices.ContainsKey(at); at++)
						{
						}

						if (at >= contour.Length)
						{
							points = vertices;
							return triangles != null && triangles.Count > 0;
						}
						nUnused.Add(contour[at]);
					}

					// The retry contour is added twice and AbsGeqTwo is used, so only its inside is
					// filled and holes cut out only the parts that overlap it.
					var retryContour = nUnused.ToArray();
					tess.AddContour(retryContour, ContourOrientation.CounterClockwise);
					tess.AddContour(retryContour, ContourOrientation.CounterClockwise);
					clockwiseCountours.ForEach(c => tess.AddContour(c, ContourOrientation.Clockwise));
					tess.Tessellate(WindingRule.AbsGeqTwo, ElementType.Polygons, 3);
				}
			}
			catch
			{
			}

			// Reached after the loop ends or after the catch swallows any exception; the result
			// covers the triangles gathered up to that point.
			points = vertices;

			// With null triangles the lifted comparison yields false, so an empty result returns
			// false.
			return triangles?.Count > 0;
		}

		/// <summary>
		///  Adds a hole to this polygon. The given polyline needs to be a closed polyline (i.e. the end point is equal to
		///  the start point) representing the boundary of the hole.
		/// </summary>
		/// <param name="inner"></param>
		public void AddInner(Polyline inner)
		{
			if (inner == null)
			{
				throw new ArgumentNullException(nameof(inner));
			}

			// The hole list is created lazily, matching the null-as-empty handling elsewhere.
			if (this.innerBoundaries == null)
			{
				this.innerBoundaries = new List<Polyline>();
			}

			this.innerBoundaries.Add(inner);
			// A new hole changes the triangulation, so the cache is dropped and rebuilt on the
			// next GetTriangles.
			this.ClearCache();
		}

		/// <summary>
		///  Adds an outer boundary to this polygon.
		/// </summary>
		public void AddOuter(Polyline outer)
		{
			if (outer == null)
			{
				throw new ArgumentNullException(nameof(outer));
			}

			this.outerBoundaries.Add(outer);
			this.ClearCache();
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as IShape);
		}

		public override bool Equals(IShape other)
		{
			// Only another Polygon can match; otherwise both the outer and the inner boundary
			// sequences must match through Sequence.Equals, with absent holes read as an empty
			// sequence.
			if (!(other is Polygon poly))
			{
				return false;
			}

			return ReferenceEquals(this, other)
				   || Sequence.Equals<Polyline>(this.OuterBoundaries, poly.OuterBoundaries) && Sequence.Equals<Polyline>(this.InnerBoundaries, poly.InnerBoundaries);
		}

		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			// Only outer rings are added to the box; holes are not consulted.
			foreach (var outerBoundary in this.outerBoundaries)
			{
				outerBoundary.ExtendBoundingBox(ref existingBoundingBox);
			}
		}

		public override double GetArea()
		{
			// The default area uses XYH, which goes through the triangle cache.
			return this.GetArea(DimensionKind.XYH);
		}

		public override double GetArea(DimensionKind dimensionKind)
		{
			switch (dimensionKind)
			{
				case DimensionKind.XY:
					if (this.OuterBoundaryCount == 0)
					{
						return double.NaN;
					}

					// Each ring's area comes from the shoelace formula with the closing edge
					// added, taken as an absolute value so ring orientation does not matter. An
					// empty or zero-area ring yields NaN, which makes the whole sum NaN.
					var outerArea = this.outerBoundaries.Sum(outerboundary => this.Calculate2DArea(outerboundary.GetVertices(), false));
					if (this.InnerBoundaryCount == 0)
					{
						return outerArea;
					}

					// Hole areas are subtracted from the summed outer area.
					var innerArea = this.innerBoundaries.Sum(innerboundary => this.Calculate2DArea(innerboundary.GetVertices(), false));
					return outerArea - innerArea;

				case DimensionKind.XYZ:
				case DimensionKind.XYH:
					// For XYZ and XYH the area is the sum of the cached triangles, so holes count
					// only through the tessellation.
					return this.GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
			}

			return double.NaN;
		}

		public override IEnumerable<IBoundary> GetBoundaries()
		{
			// Outer rings are yielded first as Outer boundaries, then holes as Inner; rings that
			// give no boundary of that kind are skipped.
			foreach (var polyline in this.outerBoundaries.Select(o => o.GetBoundaryOfKind(BoundaryKind.Outer)).WhereNotNull())
			{
				yield return polyline;
			}

			if (this.innerBoundaries != null)
			{
				foreach (var polyline in this.innerBoundaries.Select(i => i.GetBoundaryOfKind(BoundaryKind.Inner))
														   .WhereNotNull())
				{
					yield return polyline;
				}
			}
		}

		public override int GetHashCode()
		{
			// The hash uses only the vertices of the first outer ring, seeded with 17 and
			// multiplied by 29 per vertex; First throws InvalidOperationException when there is no
			// outer ring.
			return this.OuterBoundaries.First().GetVertices().Aggregate(17, (current, v) => current * 29 + v.GetHashCode());
		}

		public override double GetPerimeter()
		{
			return this.GetPerimeter(DimensionKind.XYH);
		}

		public override double GetPerimeter(DimensionKind dimensionKind)
		{
			// NaN marks a polygon without outer rings; when rings exist but none gives an Outer
			// boundary, the sum is 0, not NaN.
			var outerLength = this.outerBoundaries != null && this.outerBoundaries.Count > 0
						? this.outerBoundaries.Select(o => o.GetBoundaryOfKind(BoundaryKind.Outer)).WhereNotNull().Sum(b => ((ICurve)b).GetLength(dimensionKind))
						: double.NaN;

			if (double.IsNaN(outerLength))
			{
				return double.NaN;
			}

			if (this.innerBoundaries == null || this.innerBoundaries.Count == 0)
			{
				return outerLength;
			}

			// Hole lengths are added, not subtracted, because their edges are part of the
			// perimeter.
			return outerLength + this.innerBoundaries.Select(i => i.GetBoundaryOfKind(BoundaryKind.Inner)).WhereNotNull().Sum(b => ((ICurve)b).GetLength(dimensionKind));
		}

		public override IEnumerable<Triangle> GetTriangles()
		{
			// The first call computes the triangles under the lock; later calls return the cached
			// list, which may be empty.
			this.EvaluateTrianglesLazy();
			return this.triangles;
		}

		public override IEnumerable<IPoint3> GetConstructionVertices()
		{
			// Outer construction vertices come first, then inner ones; the sequence is lazy and
			// reads the lists when it is enumerated.
			IEnumerable<IPoint3> points = this.outerBoundaries.SelectMany(b => b.GetConstructionVertices());
			if (this.innerBoundaries != null)
			{
				points = points.Concat(this.innerBoundaries.SelectMany(b => b.GetConstructionVertices()));
			}

			return points;
		}

		public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
		{
			if (point == null)
			{
				// A null point removes nothing, so the same instance comes back.
				return this;
			}

			if (equalityComparer == null)
			{
				throw new ArgumentNullException(nameof(equalityComparer));
			}

			// A point that is not a construction vertex leaves the polygon unchanged, and this
			// instance is returned.
			if (!this.GetConstructionVertices().Contains(point, equalityComparer))
			{
				return this;
			}

			// A new polygon with the same dimension is built rather than editing this one;
			// boundaries that become empty or stop being Polylines are dropped.
			var retVal = new Polygon(this.Dimension);

			if (this.innerBoundaries != null)
			{
				foreach (var inner in this.innerBoundaries)
				{
					if (inner.RemovePoint(point, equalityComparer) is Polyline removed2 && removed2.Count > 0)
					{
						retVal.AddInner(removed2);
					}
				}
			}

			foreach (var outer in this.outerBoundaries)
			{
				if (outer.RemovePoint(point, equalityComparer) is Polyline removed1 && removed1.Count > 0)
				{
					retVal.AddOuter(removed1);
				}
			}

			// Without any outer ring left there is no polygon, so null is returned.
			return retVal.OuterBoundaryCount == 0 ? null : retVal;
		}

		public override void Transform(ref Matrix4D transform, TransformationContext context)
		{
			// When the context does not accept this polygon, it is left untouched.
			if (context != null && !context.Add(this))
			{
				return;
			}

			// The cache is cleared before the boundaries move, since it was computed from the old
			// positions.
			this.triangles = null;
			foreach (var outer in this.outerBoundaries.WhereNotNull())
			{
				outer.Transform(ref transform, context);
			}

			if (this.innerBoundaries != null)
			{
				foreach (var inner in this.innerBoundaries.WhereNotNull())
				{
					inner.Transform(ref transform, context);
				}
			}
		}

		public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			if (context != null && !context.Add(this))
			{
				// A polygon the context does not accept counts as success without being changed.
				return true;
			}

			this.triangles = null;
			foreach (var polyline in this.outerBoundaries.WhereNotNull())
			{
				// The first boundary that fails stops with false, and boundaries handled before it
				// keep their transformed state.
				if (!polyline.Transform(shapeTransform, context))
				{
					return false;
				}
			}

			if (this.innerBoundaries != null)
			{
				foreach (var polyline in this.innerBoundaries.WhereNotNull())
				{
					if (!polyline.Transform(shapeTransform, context))
					{
						return false;
					}
				}
			}

			return true;
		}

		public override bool ReConstruct()
		{
			var anyReconstructed = false;
			// Every boundary is reconstructed, with no early exit, and the cache is cleared only
			// when at least one of them changed.
			foreach (var polyline in this.outerBoundaries.WhereNotNull())
			{
				if (polyline.ReConstruct())
				{
					anyReconstructed = true;
				}
			}

			if (this.innerBoundaries != null)
			{
				foreach (var polyline in this.innerBoundaries.WhereNotNull())
				{
					if (polyline.ReConstruct())
					{
						anyReconstructed = true;
					}
				}
			}

			if (anyReconstructed)
			{
				this.triangles = null;
			}

			return anyReconstructed;
		}

		#endregion

		#region Protected Methods

		protected internal override Shape Accept(ShapeVisitor visitor)
		{
			// Double dispatch: the visitor's polygon handler decides which shape comes back.
			return visitor.VisitPolygon(this);
		}

		protected override DimensionKind DimensionChanging(DimensionKind oldDimension, DimensionKind newDimension)
		{
			// The new dimension is pushed down to every ring, and the cache is dropped because
			// tessellation depends on the dimension (XY fixes the normal).
			foreach (var polyline in this.outerBoundaries.WhereNotNull())
			{
				polyline.Dimension = newDimension;
			}

			if (this.innerBoundaries != null)
			{
				foreach (var polyline in this.innerBoundaries.WhereNotNull())
				{
					polyline.Dimension = newDimension;
				}
			}

			this.triangles = null;
			return newDimension;
		}

		#endregion

		#region Private Methods

		private static bool HasPosition(IPoint3 p)
		{
			// Points lacking X or Y are left out of tessellation; Z is not checked.
			return !double.IsNaN(p.GetX()) && !double.IsNaN(p.GetY());
		}

		private double Calculate2DArea(IEnumerable<IPoint2> vertices, bool isClosed)
		{
			var verticesList = vertices.ToList();

			if (!verticesList.Any())
			{
				return double.NaN;
			}

			double area = 0;
			int iMaxCount = verticesList.Count;
			// With isClosed false the loop stops one short and the closing edge from last to first
			// is added after it. Example: the unit square (0,0),(1,0),(1,1),(0,1) gives terms 0,
			// 1, 1 and a closing 0, so the area is 2 / 2 = 1.
			int iCount2 = isClosed ? verticesList.Count() : verticesList.Count() - 1;
			for (int i = 0; i < iCount2; i++)
			{
				area += verticesList[i].GetX() * verticesList[i + 1].GetY() - verticesList[i + 1].GetX() * verticesList[i].GetY();
			}

			if (!isClosed)
			{
				area += verticesList[iMaxCount - 1].GetX() * verticesList[0].GetY() - verticesList[0].GetX() * verticesList[iMaxCount - 1].GetY();
			}

			// An exact zero, as for collinear points or a single point, is reported as NaN rather
			// than 0.
			if (area == 0)
			{
				return double.NaN;
			}

			return Math.Abs(area / 2.0);
		}

		private void ClearCache()
		{
			this.triangles = null;
		}

		private void EvaluateTrianglesLazy()
		{
			lock (this.SyncRoot)
			{
				if (this.triangles != null)
				{
					return;
				}

				// The empty list is stored before work starts, so Tessellate can append to it, and
				// a failure still leaves a computed, empty result.
				this.triangles = new List<Triangle>(0);
				// With several outer rings and some holes, each hole goes to the first ring that
				// contains its start point, and each ring is triangulated as its own single-ring
				// polygon; holes inside no ring are dropped.
				if (this.outerBoundaries.Count > 1 && this.innerBoundaries != null && this.innerBoundaries.Count > 0)
				{
					var innerBoundaryList = this.innerBoundaries.ToList();
					foreach (var outerBoundary in this.outerBoundaries)
					{
						var polygon = new Polygon(outerBoundary, this.Dimension);

						for (var index = 0; index < innerBoundaryList.Count; index++)
						{
							var inner = innerBoundaryList[index];
							if (!outerBoundary.Boundary.IsInside(inner.GetStartPoint()))
							{
								continue;
							}

							polygon.AddInner(inner);
							// Removing the assigned hole and stepping index back keeps the scan on
							// the next hole and stops that hole from going to a later ring.
							innerBoundaryList.RemoveAt(index--);
						}

						// The sub-polygon has one outer ring, so its own GetTriangles takes the
						// other branch.
						this.triangles.AddRange(polygon.GetTriangles());
					}
				}
				else
				{
					// Otherwise each ring is handled alone, and rings with no Boundary are
					// skipped.
					IList<IPoint3>[] pointGroups = this.outerBoundaries
													  .Select(o => o.Boundary)
													  .Where(b => b != null)
													  .Select(b => b.Points).ToArray();

					foreach (var outerPoints in pointGroups)
					{
						if (outerPoints.Count > 3)
						{
							// Rings with more than three points go through the tessellator, which
							// also cuts out every hole of this polygon.
							this.Tessellate(outerPoints);
						}
						else if (outerPoints.Count > 2 && !Point3.AreCollinearNaNAware(outerPoints[0], outerPoints[1], outerPoints[2], 1e-12))
						{
							// A three-point ring becomes one triangle if it is not collinear
							// within 1e-12; holes are not applied to it.
							this.triangles.Add(new Triangle(outerPoints[0], outerPoints[1], outerPoints[2], DimensionKind.XYZ));
						}
					}
				}
			}
		}

		private void Tessellate(IEnumerable<IPoint3> outerPoints)
		{
			try
			{
				// Same scheme as TryTessellate, but this builds Triangle objects from the original
				// point objects and appends them to the triangles list, which must already be
				// non-null.
				var tess = new Tess();
				if (this.Dimension == DimensionKind.XY)
				{
					tess.Normal = new Vec3 { X = 0, Y = 0, Z = 1 };
				}

				var indices = new Dictionary<int, int>();
				var contour = outerPoints.Where(HasPosition).Select((p, i) =>
				{
					indices.Add(i, i);
					return new ContourVertex { Position = Vec3.Create(p), Data = new KeyValuePair<int, IPoint3>(i, p) };
				}).ToArray();
				tess.AddContour(contour, ContourOrientation.CounterClockwise);
				var clockwiseCountours = new List<ContourVertex[]>();

				if (this.innerBoundaries != null)
				{
					foreach (var innerPoints
						in this.innerBoundaries.Select(b => b.Boundary)
								   .Where(b => b != null)
								   .Select(b => b.Points)
								   .Where(p => p.Count > 2))
					{
						ContourVertex[] clockwise;
						// Hole vertices get key -1, which is never in indices, so using them
						// leaves the unused-vertex tracking alone.
						clockwiseCountours.Add(
							clockwise = innerPoints.Where(HasPosition).Select(p => new ContourVertex { Position = Vec3.Create(p), Data = new KeyValuePair<int, IPoint3>(-1, p) })
													.ToArray());
						tess.AddContour(clockwise, ContourOrientation.Clockwise);
					}
				}

				tess.Tessellate(WindingRule.EvenOdd, ElementType.Polygons, 3);

				for (short over = 0; over < 5; over++)
				{
					var i = 0;
					while (i < 3 * tess.ElementCount)
					{
						// Vertices the tessellator created become new XYZ points; the others
						// return the original point object from Data.
						var a = tess.Vertices[tess.Elements[i++]];
						IPoint3 pA;
						if (a.Data != null)
						{
							var p = (KeyValuePair<int, IPoint3>)a.Data;
							pA = p.Value;
							indices.Remove(p.Key);
						}
						else
						{
							var p = a.Position;
							pA = new Point3(p.X,p.Y,p.Z, DimensionKind.XYZ);
						}

						var b = tess.Vertices[tess.Elements[i++]];
						IPoint3 pB;
						if (b.Data != null)
						{
							var p = (KeyValuePair<int, IPoint3>)b.Data;
							pB = p.Value;
							indices.Remove(p.Key);
						}
						else
						{
							var p = b.Position;
							pB = new Point3(p.X,p.Y,p.Z, DimensionKind.XYZ);
						}

						var c = tess.Vertices[tess.Elements[i++]];
						IPoint3 pC;
						if (c.Data != null)
						{
							var p = (KeyValuePair<int, IPoint3>)c.Data;
							pC = p.Value;
							indices.Remove(p.Key);
						}
						else
						{
							var p = c.Position;
							pC = new Point3(p.X,p.Y,p.Z, DimensionKind.XYZ);
						}

						this.triangles.Add(new Triangle(pA, pB, pC, DimensionKind.XYZ));
					}

					// As in TryTessellate, stop when all or none of the outer vertices are used;
					// otherwise retriangulate the first unused run together with its neighbours.
					if (indices.Count == 0 || indices.Count == contour.Length)
					{
						break;
					}

					tess = new Tess();
					if (this.Dimension == DimensionKind.XY)
					{
						tess.Normal = new Vec3 { X = 0, Y = 0, Z = 1 };
					}

					var nUnused = new List<ContourVertex>();
					var first = indices.Keys.First();
					if (first - 1 >= 0)
					{
						nUnused.Add(contour[first - 1]);
					}
					else
					{
						int last;
						for (last = contour.Length - 1; indices.ContainsKey(last); last--)
						{
						}

						if (last < 0)
						{
							// No used vertex is left to anchor the contour, so the triangles
							// gathered so far are kept.
							return;
						}
						nUnused.Add(contour[last]);
					}
					while (first < contour.Length && indices.ContainsKey(first))
					{
						nUnused.Add(contour[first]);
						first++;
					}

					if (first < contour.Length)
					{
						nUnused.Add(contour[first]);
					}
					else
					{
						int at;
						for (at = 0; indices.ContainsKey(at); at++)
						{
						}

						if (at >= contour.Length)
						{
							return;
						}
						nUnused.Add(contour[at]);
					}

					// The retry contour is added twice and AbsGeqTwo is used, so only its inside is
					// filled and holes cut out only the parts that overlap it.
					var retryContour = nUnused.ToArray();
					tess.AddContour(retryContour, ContourOrientation.CounterClockwise);
					tess.AddContour(retryContour, ContourOrientation.CounterClockwise);
					clockwiseCountours.ForEach(c => tess.AddContour(c, ContourOrientation.Clockwise));
					tess.Tessellate(WindingRule.AbsGeqTwo, ElementType.Polygons, 3);
				}
			}
			catch
			{
			}
		}

		#endregion
	}
}
