using System;
using System.Collections.Generic;
using SelviZa.CycloneModel;
using SelviZa.CycloneModel.Core;
using System.Reflection;
using SelviZa.CycloneModel.Geometry;

using LinearAlgebra = SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomFacet
{
	/// <summary>
	/// Tesselation of a line, i.e. of lines/line strips/points
	/// </summary>
	/// <date>
	/// 25.10.2006
	/// </date>
	public class CwLineTesselation : ICwLineTesselation
	{
		// class data
		private int _EntityId;
		/// <summary>
		/// Absolute, in world units; the facet classes set 0.0 for points and 1.0E-5 for meshes.
		/// </summary>
		private double _ApproximationError;
		private readonly CmBbox3d _BBox;
		private readonly LinearAlgebra.Point3D[] _Vertices;
		private readonly List<int> _Points;
		private readonly List<CwLineSegment> _Segments;
		private readonly List<CwLineStrip> _LineStrips;

		#region Public properties

		/// <summary>
		/// Id of entity to which this belongs
		/// </summary>
		public int EntityId { get { return _EntityId; } set { _EntityId = value; } }

		/// <summary>
		/// Approximation error of the tesselation.
		/// </summary>
		/// <note>
		/// This is an absolute measure in world coordinates. It may be 0.0 for exact Geometries.
		/// If the maximum local curvature in the Geometry corresponding to this definition
		/// is known, then the max linear deviation can be computed, and set as approximation error.
		/// Otherwise it is the responsibility of the tesselation engine to set this value.
		/// </note>
		public double ApproximationError { get { return _ApproximationError; } set { _ApproximationError = value; } }

		/// <summary>Bouding box of tesselation in world coordinates</summary>
		public CmBbox3d BBox { get { return _BBox; } }

		// point tesselation access

		/// <summary>number of vertices in tesselation</summary>
		public int VertexCount { get { return _Vertices.Length; } }

		/// <summary>get the tesselated vertex coordinates</summary>
		/// <param name="index">index of vertex</param>
		/// <returns>3D coordinates of vertex in world CS</returns>
		public LinearAlgebra.Point3D GetVertex(int index) { return _Vertices[index]; }

		/// <summary>Returns the number of point primitives. </summary>
		public int PointCount => _Points.Count;

		/// <summary> Returns the point primitives, i.e. the vertex indices </summary>
		public IEnumerable<int> GetPoints()
		{
			// Yields lazily over the live list, so adding points while enumerating throws.
			foreach (int point in _Points)
				yield return point;
		}

		/// <summary>
		/// Returns all points as an immutable indexable collection.
		/// </summary>
		public IList<int> Points
		{
			// Returns the internal list itself, not a read-only wrapper.
			get { return _Points; }
		}

		/// <summary>
		/// Returns the <paramref name="index"/>th vertex.
		/// </summary>
		public LinearAlgebra.Point3D this[int index]
		{
			get { return _Vertices[index]; }
		}

		// ICwLineTesselation access

		/// <summary>
		/// Returns all line segments as an immutable indexable collection.
		/// </summary>
		public IList<CwLineSegment> LineSegments
		{
			get { return _Segments; }
		}

		/// <summary>
		/// Returns all line strips as an immutable indexable collection.
		/// </summary>
		public IList<CwLineStrip> LineStrips
		{
			get { return _LineStrips; }
		}

		/// <summary>Returns the number of line primitives.</summary>
		/// <returns>size of tesselation</returns>
		public int LineCount
		{
			// Segments plus the segment count of every strip; this walks all strips on each call.
			get
			{
				// count segments
				int count = _Segments.Count;

				// count strip elements
				foreach (CwLineStrip strip in _LineStrips)
					count += strip.LineCount;
                
				return count;
			}
		}

		/// <summary> Returns all line primitives. </summary>
		public IEnumerable<CwLineSegment> GetLines()
		{
			// first the segments as 1-element strips
			foreach (CwLineSegment seg in _Segments)
				yield return seg;

			// now the strip elements
			foreach (CwLineStrip strip in _LineStrips)
				foreach (CwLineSegment seg in strip.GetLines())
					yield return seg;
		}

		#endregion Public properties


		#region Constructor/destructor

		/// <summary>
		/// Construct from vertex list
		/// </summary>
		/// <param name="points">the vertex list</param>
		public CwLineTesselation(IList<LinearAlgebra.Point3D> points)
		{
			// Tick-based default id; truncating to int can give equal ids to tesselations built in
			// the same tick. The facet classes overwrite it.
			_EntityId = (int)DateTime.Now.Ticks; // unique id for session independent of entity
			int n = points.Count;

			_Vertices = new LinearAlgebra.Point3D[n];
			for (int i = 0; i < n; ++i)
				_Vertices[i] = points[i];

			// The bounding box is fixed at construction; the vertex array is never changed
			// afterwards.
			_BBox = new CmBbox3d(_Vertices.Length, _Vertices);

			_Points = new List<int>();
			_Segments = new List<CwLineSegment>();
			_LineStrips = new List<CwLineStrip>();
		}

		/// <summary>
		/// Construct from origin and 3d vertex vectors
		/// </summary>
		/// <param name="origin">true coordinates or origin of vertices</param>
		/// <param name="points">the vertex list</param>
		public CwLineTesselation(LinearAlgebra.Point3D origin, IList<LinearAlgebra.Point3DFloat> points)
		{
			// Same tick-based default id as in the other constructor.
			_EntityId = (int)DateTime.Now.Ticks; // unique id for session independent of entity
			int n = points.Count;

			_Vertices = new LinearAlgebra.Point3D[n];
			// Vertices are stored as single-precision offsets and widened back to world
			// coordinates by adding origin.
			for (int i = 0; i < n; ++i)
				_Vertices[i] = origin+(LinearAlgebra.Point3D)points[i];

			_BBox = new CmBbox3d(_Vertices.Length, _Vertices);

			_Points = new List<int>();
			_Segments = new List<CwLineSegment>();
			_LineStrips = new List<CwLineStrip>();
		}
		#endregion Constructor/destructor


		#region Build tesselation

		/// <summary>
		/// Add a point
		/// </summary>
		/// <param name="pointIndex">0-based index of point in points array</param>
		public void AddPoint(int pointIndex) { _Points.Add(pointIndex); }

		/// <summary>
		/// Add a line segment
		/// </summary>
		/// <param name="segment">segment</param>
		public void AddSegment(CwLineSegment segment) { _Segments.Add(segment); }

		/// <summary>
		/// Add a line segment
		/// </summary>
		/// <param name="lineVertex1">index of vertex 1</param>
		/// <param name="lineVertex2">index of vertex 2</param>
		public void AddSegment(int lineVertex1, int lineVertex2) { _Segments.Add(new CwLineSegment(lineVertex1, lineVertex2)); }

		/// <summary>
		/// Add a line strip
		/// </summary>
		/// <param name="strip">strip</param>
		public void AddLineStrip(CwLineStrip strip) { _LineStrips.Add(strip); }

		/// <summary>
		/// Add a line strip
		/// </summary>
		/// <param name="vertices">indices to vertices of the strip</param>
		public void AddLineStrip(ICollection<int> vertices) { _LineStrips.Add(new CwLineStrip(vertices)); }

		#endregion Build tesselation

		#region Hit test

		/// <summary>
		/// Node hit test.
		/// </summary>
		/// <param name="pickCone">PickCone of interest</param>
		/// <param name="hitPoint">Return where hit in rendering coordinates (!) if NodeHit returns TRUE(!!!)</param>
		/// <returns>SelectObjectType</returns>
		public virtual bool HitTest(CmPickCone pickCone, out LinearAlgebra.Point3D hitPoint)
		{
			// Default result; callers should read hitPoint only when this returns true.
			hitPoint = new LinearAlgebra.Point3D();

			// check for downwards pickline
			LinearAlgebra.Vector3D pickLine = pickCone.PickRay;

			// Segments, then strip segments, then points are tested; a later hit replaces the kept
			// one only when it lies further back along the pick ray.
			bool hasHit = false; // use hit flag for more than minimal roundoff
			LinearAlgebra.Point3D pt;

			// loop over all line segments
			foreach (CwLineSegment seg in _Segments)
			{
				if (HitTestLine(pickCone, this[seg.Vertex1], this[seg.Vertex2], out pt))
				{
					// A hit replaces the kept point when (pt - hitPoint) points against PickRay,
					// so the kept point is the one furthest back along the ray direction.
					if (!hasHit)
						hitPoint = pt;
					else if ((pt-hitPoint).Dot(pickLine) < 0.0) // ray order
						hitPoint = pt;

					hasHit = true;
				}
			}

			// ... and with these line strips
			foreach (CwLineStrip strip in _LineStrips)
			{
				foreach (CwLineSegment seg in strip.GetLines())
				{
					if (HitTestLine(pickCone, this[seg.Vertex1], this[seg.Vertex2], out pt))
					{
						if (!hasHit)
							hitPoint = pt;
						else if ((pt-hitPoint).Dot(pickLine) < 0.0) // ray order
							hitPoint = pt;

						hasHit = true;
					}
				}
			}

			// ... and with all points
			foreach (int i in _Points)
			{
				// A point primitive counts as hit only when its vertex lies inside the pick
				// volume.
				LinearAlgebra.Point3D vert = GetVertex(i);
				if (pickCone.Contains(vert))
				{
					if (!hasHit)
						hitPoint = vert;
					else if ((vert-hitPoint).Dot(pickLine) < 0.0) // ray order
						hitPoint = vert;

					hasHit = true;
				}
			}

			// Points that lie exactly level along the ray keep the one found first.
			return hasHit;

		}

		/// <summary>
		/// Node hit test.
		/// </summary>
		/// <param name="pickCone">PickCone of interest</param>
		/// <param name="hit">Only changed if hit was found AND there was no hit before or the actual hit is closer,
		/// else hit is left as is</param>
		/// <returns>true, if hit was found</returns>
		public virtual bool HitTest(CmPickCone pickCone, ref ICwHitInfo hit)
		{
			// check for downwards pickline
			LinearAlgebra.Vector3D pickLine = pickCone.PickRay;

			// Starts from the incoming hit so that results from earlier tesselations take part in
			// the comparison; hit must not be null.
			bool hasHit = hit.HasHit; // use hit flag for more than minimal roundoff
			bool thisHit = false;
			ICwHitInfo myHit;

			// loop over all line segments
			foreach (CwLineSegment seg in _Segments)
			{
				if (HitTestLine(pickCone, this[seg.Vertex1], this[seg.Vertex2], out myHit))
				{
					// Line hits replace the incoming hit only when they are further back along
					// PickRay, the same ordering as in the out overload.
					if (!hasHit || (myHit.PointOn-hit.PointOn).Dot(pickLine) < 0.0) // ray order
						hit = myHit;

					hasHit = true;
					thisHit = true;
				}
			}

			// ... and with these line strips
			foreach (CwLineStrip strip in _LineStrips)
			{
				foreach (CwLineSegment seg in strip.GetLines())
				{
					if (HitTestLine(pickCone, this[seg.Vertex1], this[seg.Vertex2], out myHit))
					{
						if (!hasHit || (myHit.PointOn-hit.PointOn).Dot(pickLine) < 0.0) // ray order
							hit = myHit;

						hasHit = true;
						thisHit = true;
					}
				}
			}

			// ... and with all points
			foreach (int i in _Points)
			{
				LinearAlgebra.Point3D vert = GetVertex(i);
				if (pickCone.Contains(vert))
				{
					// Point hits are wrapped as POINT hit info, with no direction.
					if (!hasHit || (vert-hit.PointOn).Dot(pickLine) < 0.0) // ray order
						hit = new CwHitInfo(vert);

					hasHit = true;
					thisHit = true;
				}
			}

			// True only when something here was hit; the incoming hit alone does not count.
			return thisHit;

		}

		/// <summary>
		/// Line hit test
		/// </summary>
		/// <param name="pickCone">current pick cone</param>
		/// <param name="vertex1">start vertex of line</param>
		/// <param name="vertex2">end vertex of line</param>
		/// <param name="hitPoint">hit result</param>
		/// <returns>true, if line was hit</returns>
		private static bool HitTestLine(CmPickCone pickCone, LinearAlgebra.Point3D vertex1, LinearAlgebra.Point3D vertex2, out LinearAlgebra.Point3D hitPoint)
		{
			// Zero-length segments give no line direction and are never reported as hit.
			hitPoint = new LinearAlgebra.Point3D();

			// degenerate
			if (vertex1 == vertex2)
				return false;

			// test with
			CmLine3d line = new CmLine3d(vertex1, vertex2);

			return Intersect(pickCone, line, out hitPoint);
		}

		/// <summary>
		/// Line hit test
		/// </summary>
		/// <param name="pickCone">current pick cone</param>
		/// <param name="vertex1">start vertex of line</param>
		/// <param name="vertex2">end vertex of line</param>
		/// <param name="hit">hit result</param>
		/// <returns>true, if line was hit</returns>
		private static bool HitTestLine(CmPickCone pickCone, LinearAlgebra.Point3D vertex1, LinearAlgebra.Point3D vertex2, out ICwHitInfo hit)
		{
			// hit stays null on every false return.
			hit = null;

			// degenerate
			if (vertex1 == vertex2)
				return false;

			// test with
			CmLine3d line = new CmLine3d(vertex1, vertex2);

			LinearAlgebra.Point3D hitPoint;
			if (!Intersect(pickCone, line, out hitPoint))
				return false;

			// EDGE hits carry the segment direction from start to end, normalised by the CwHitInfo
			// constructor.
			hit = new CwHitInfo(HitObjectType.EDGE, hitPoint, line.Direction);
			return true;
		}

		/// <summary>
		/// hit test pickCone with a straight line
		/// </summary>
		/// <param name="cone">pick volume</param>
		/// <param name="line">line to hit test</param>
		/// <param name="pt">where hit occurs</param>
		/// <returns>true if either point of line are in pick volume or if line intersects pick volume</returns>
		private static bool Intersect(CmPickCone cone, CmLine3d line, out LinearAlgebra.Point3D pt)
		{
			// Cone case: the hit is where the line meets the cone surface x = cP0 + s, with
			// (cW·s)² = cos²A·|s|².
			if (cone.IsCone)
			{
				pt = new LinearAlgebra.Point3D();

				LinearAlgebra.Point3D lP0 = line.StartPoint;
				LinearAlgebra.Vector3D lV = line.EndPoint-line.StartPoint;

				//unit vector of line
				LinearAlgebra.Vector3D lW = lV.UnitVector();

				//unit direction of pick cone
				LinearAlgebra.Vector3D cW = -1.0*cone.PickRay;
				LinearAlgebra.Point3D cP0 = cone.PickOrigin;

				double cosA = cone.CosineAlf;

				//hit if points are contained in pick cone
				bool IsInside0 = cone.Contains(line.StartPoint);
				// When both ends are inside, the midpoint is returned; when only one is inside,
				// the surface solution below is used.
				bool IsInside1 = cone.Contains(line.EndPoint);

				//common hits
				if (IsInside0 && IsInside1)
				{
					pt = (line.StartPoint+line.EndPoint)/2.0;
					return true;
				}

				//vector of cone origin to line origin
				LinearAlgebra.Vector3D dP = lP0-cP0;

				//length of line in world coordinates
				double d = lP0.DistanceTo(line.EndPoint);

				// lM = cW·cWᵀ − cos²A·I, so the cone condition along P(t) = lP0 + t·lW becomes the
				// quadratic cc·t² + 2a·t + b = 0.
				LinearAlgebra.Matrix3x3 lM = new LinearAlgebra.Matrix3x3(
					new LinearAlgebra.Vector3D(cW.X*cW.X, cW.Y*cW.X, cW.Z*cW.X),
					new LinearAlgebra.Vector3D(cW.X*cW.Y, cW.Y*cW.Y, cW.Z*cW.Y),
					new LinearAlgebra.Vector3D(cW.X*cW.Z, cW.Y*cW.Z, cW.Z*cW.Z));

				double cosASquare = cosA*cosA;

				lM -= new LinearAlgebra.Matrix3x3(
					new LinearAlgebra.Vector3D(cosASquare, 0, 0),
					new LinearAlgebra.Vector3D(0, cosASquare, 0),
					new LinearAlgebra.Vector3D(0, 0, cosASquare));

				double a = lW.Dot(lM*dP);
				double cc = lW.Dot(lM*lW);
				double b = dP.Dot(lM*dP);

				//solve LSE
				double t1 = -1.0, t2 = -1.0;

				// When cc is zero the line runs along the cone surface direction, no root is
				// taken, and t1 = t2 = -1 gives no hit.
				if (cc != 0)
				{
					//Determinant
					double det = a*a-b*cc;

					// A near-zero determinant counts as one touching root.
					if (LinearAlgebra.MathUtilities.EqualsWithinRelativeTolerance(det, 0.0, 1.0E-6))
						t1 = t2 = -a/cc;
					else if (det > 0)
					{
						t1 = (-1.0*a+Math.Sqrt(det))/cc;
						t2 = (-1.0*a-Math.Sqrt(det))/cc;
					}
				}

				//hit test
				if ((t1 >= 0) && (t1 <= d))
				{
					pt = lP0+t1*lW;
					return true;
				}
				else if ((t2 >= 0) && (t2 <= d))
				{
					pt = lP0+t2*lW;
					return true;
				}
				else
					return false;
			}
			else
			{
				// Cylinder case: the ends are projected onto the plane across the pick ray, and
				// the projected segment is tested against a circle of radius² RadiusSquared.
				LinearAlgebra.Point3D bs, by;

				LinearAlgebra.Point3D lP0 = line.StartPoint;
				LinearAlgebra.Point3D lP1 = line.EndPoint;

				LinearAlgebra.Point3D lpNx = cone.PickOrigin + (cone.PickOrigin-lP0);
				var v = cone.PickOrigin-lP0;
				// bs and by are the end points mirrored through PickOrigin, with their part along
				// PickRay taken off.
				bs = lpNx-v.Dot(cone.PickRay)*cone.PickRay;

				LinearAlgebra.Point3D lpNy = cone.PickOrigin+(cone.PickOrigin-lP1);
				v = cone.PickOrigin-lP1;

				by = lpNy-v.Dot(cone.PickRay)*cone.PickRay;


				v = lP0-lP1;
				LinearAlgebra.Vector3D lpNormal = v.UnitVector();
				double lpNormalDir = lpNormal.Dot(cone.PickRay); // in negative space: 1=>lpN||cone.PickRay
				// Sine of the angle between the line and PickRay; it turns the distance on the
				// projected segment back into distance along the line. This is zero when the line
				// is parallel to the ray.
				double lpNormalLeng = Math.Sqrt(1-lpNormalDir*lpNormalDir);


				LinearAlgebra.Point3D zeroSide = bs;
				v = by-bs;
				LinearAlgebra.Vector3D buDir = v.UnitVector();

				v = lP1-lP0;
				LinearAlgebra.Vector3D lineDir = v.UnitVector();

				double buLeng = bs.DistanceTo(by);

				LinearAlgebra.Vector3D vs = zeroSide-cone.PickOrigin;

				// Quadratic discriminant for |vs + u·buDir|² = RadiusSquared; zero or negative
				// means the projection misses or only grazes the circle.
				double det = buDir.Dot(vs)*buDir.Dot(vs)-buDir.LengthSquared*(vs.LengthSquared-cone.RadiusSquared);
				pt = new LinearAlgebra.Point3D();

				if (det <= 0.0)
					return false;

				double det2 = -1.0*buDir.Dot(vs)-Math.Sqrt(det);
				det = -1.0*buDir.Dot(vs)+Math.Sqrt(det);

				// buDir has unit length, so this division leaves the values unchanged.
				det /= buDir.LengthSquared;
				det2 /= buDir.LengthSquared;

				// Roots are taken only within the projected length, and det is tried before det2.
				if (det >= 0 && det <= buLeng)
				{
					pt = line.StartPoint+det*lineDir/lpNormalLeng;
					return true;
				}
				else if (det2 >= 0 && det2 <= buLeng)
				{
					pt = line.StartPoint+det2*lineDir/lpNormalLeng;
					return true;
				}
				else if (det2 < 0 && det > buLeng)
				{
					pt = (line.StartPoint+line.EndPoint)/2.0;
					return true;
				}
				else
					return false;
			}
		}
		#endregion Hit test
	}


	/// <summary>
	/// Single line segment
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public struct CwLineSegment
	{
		/// <summary>First vertex</summary>
		public int Vertex1;

		/// <summary>Second vertex</summary>
		public int Vertex2;

		/// <summary>ctor</summary>
		/// <param name="v1">index of first vertex</param>
		/// <param name="v2">index of 2nd vertex</param>
		public CwLineSegment(int v1, int v2)
		{
			Vertex1 = v1;
			Vertex2 = v2;
		}

		/// <summary>return one of the 2 vertices, which is used as index(must be 0 or 1)</summary>
		/// <param name="index">can only be either 0 or 1(!)</param>
		/// <returns>index corresponding vertex</returns>
		public int Vertex(int index) { return (index == 0) ? Vertex1 : Vertex2; }
	}

}
