using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomFacet
{
	/// <summary>
	///     3D triangular surface defined by points,
	///     and placement information.  Triangles are defined in _StripVertices.
	///     The triangle strip is arranged in a manner similar to
	///     the OpenGL triangle strip in that the first three vertices
	///     define a triangle, and each additional point will
	///     define a new triangle using the two points prior
	///     to that one.  Dual-sided triangles are assumed.
	///     NOTE: The 3D rendered face is facing -Z; the default is for closed manhole covers
	///     to have a closure !!!Do NOT change this!!! because it's 'OpenGL'.
	/// </summary>
	public class CwTriTesselation : CwLineTesselation, ICwTriTesselation
	{
		#region Private Attributes

		/// <summary>
		/// Null when the tesselation was built with no usable normals; HasNormal checks this and
		/// GetNormal then throws.
		/// </summary>
		private readonly Vector3DFloat[] _Normals;
		/// <summary>
		/// Null when no per-vertex colours were kept; GetColor then falls back to blue for every
		/// index.
		/// </summary>
		private readonly RGBA[] _Colors;

		private readonly List<CwTriFace> _Faces;
		private readonly List<CwTriStrip> _TriStrips;

		private bool _OneSided;

		#endregion

		#region Indexer

		/// <summary>
		///     Gets a normal vector.
		/// </summary>
		/// <param name="index"> </param>
		/// <returns> </returns>
		public Vector3DFloat GetNormal(int index)
		{
			return _Normals[index];
		}

		#endregion

		#region Public Properties

		/// <summary>
		///     Triangles comprising this tesselation.
		/// </summary>
		public IList<CwTriFace> Faces
		{
			get { return _Faces; }
		}

		/// <summary>
		///     Triangle strips comprising this tesselation.
		/// </summary>
		public IList<CwTriStrip> TriStrips
		{
			get { return _TriStrips; }
		}

		/// <summary>
		///     Whether or not one side of the traingle
		///     should be faceted.
		/// </summary>
		public bool OneSided
		{
			get { return _OneSided; }
			set { _OneSided = value; }
		}

		/// <summary>
		///     Number of faces.
		/// </summary>
		public int FaceCount
		{
			get
			{
				// Loose faces count one each, and each strip adds its vertex count minus two.
				int faceCount = _Faces.Count;
				foreach (CwTriStrip ts in _TriStrips)
					faceCount += ts.FaceCount;
				return faceCount;
			}
		}

		/// <summary>
		///     Enumerate faces.
		/// </summary>
		/// <returns> </returns>
		public IEnumerable<CwTriFace> GetFaces()
		{
			// Loose faces are yielded first and strip faces after them; the strip faces carry
			// indices into that strip, not into the point list.
			foreach (CwTriFace f in _Faces)
				yield return f;

			foreach (CwTriStrip ts in _TriStrips)
				foreach (CwTriFace f in ts.GetFaces())
					yield return f;
		}

		/// <summary>
		///     Whether or not this tesselation has Normals.
		/// </summary>
		public bool HasNormal
		{
			get { return _Normals != null; }
		}

		/// <summary>
		///     Whether or not this tesselation has Colors.
		/// </summary>
		public bool HasColor
		{
			get { return _Colors != null; }
		}

		/// <summary>
		///     Gets a single color for all Vertexes.
		/// </summary>
		/// <param name="index"> </param>
		/// <returns> </returns>
		public RGBA GetColor(int index)
		{
			// Without per-vertex colours every index gets blue, so index is not range-checked on
			// this path.
			if (!HasColor)
				return RGBA.Blue;
			else
				return _Colors[index];
		}

		#endregion

		#region Constructors

		public CwTriTesselation(IList<Point3D> points, IList<Vector3DFloat> normals)
			: base(points)
		{
			_Colors = null;

			// Normals are copied as given with no length check against the points, unlike the
			// other constructor.
			int numNormals = normals.Count;
			_Normals = new Vector3DFloat[numNormals];
			for (int i = 0; i < numNormals; i++)
				_Normals[i] = normals[i];

			_Faces = new List<CwTriFace>();
			_TriStrips = new List<CwTriStrip>();
			_OneSided = false;
		}

		public CwTriTesselation(
			Point3D origin,
			IList<Point3DFloat> points,
			IList<RGBA> colors,
			IList<Vector3DFloat> normals,
			RGBA singleColor)
			: base(origin, points)
		{
			_Colors = null;

			// Colours are kept only when there is exactly one per point; a list of any other
			// length is silently dropped.
			if (colors != null &&
				colors.Count == points.Count)
			{
				int numColors = colors.Count;
				_Colors = new RGBA[numColors];
				for (int i = 0; i < numColors; i++)
					_Colors[i] = colors[i];
			}

			_Normals = null;

			// Normals follow the same rule: exactly one per point, or none at all.
			if (normals != null &&
				normals.Count == points.Count)
			{
				int numNormals = normals.Count;
				_Normals = new Vector3DFloat[numNormals];
				for (int i = 0; i < numNormals; i++)
					_Normals[i] = normals[i];
			}

			// With neither normals nor colours, every vertex is filled with singleColor so
			// HasColor stays true.
			if (_Normals == null &&
				_Colors == null)
			{
				int numColors = points.Count;
				_Colors = new RGBA[numColors];
				for (int i = 0; i < numColors; i++)
					_Colors[i] = singleColor;
			}

			_Faces = new List<CwTriFace>();
			_TriStrips = new List<CwTriStrip>();
			_OneSided = false;
		}

		#endregion

		#region Modifers

		/// <summary>
		///     Add face
		/// </summary>
		/// <param name="face"> </param>
		public void AddFace(CwTriFace face)
		{
			_Faces.Add(face);
		}

		/// <summary>
		///     Add face
		/// </summary>
		/// <param name="faceVertex1"> </param>
		/// <param name="faceVertex2"> </param>
		/// <param name="faceVertex3"> </param>
		public void AddFace(int faceVertex1, int faceVertex2, int faceVertex3)
		{
			_Faces.Add(new CwTriFace(faceVertex1, faceVertex2, faceVertex3));
		}

		/// <summary>
		///     Add Triangle Strips and/or Fans.
		///     @sa this class documentation for how
		///     the strips and fans are stored.
		/// </summary>
		/// <param name="strip"> a strip/fan of triangles </param>
		public void AddTriStrip(CwTriStrip strip)
		{
			_TriStrips.Add(strip);
		}

		#endregion

		#region Public Methods

		/// <summary>
		///     Tests if the ray intersects with any of the 3D triangle faces in this triangle tessellation.
		/// </summary>
		/// <param name="pickCone"> picking cone to use in hitTest. Only the pickRay is important in this case </param>
		/// <param name="hitPoint"> the 3D point that is intersected </param>
		/// <returns> true if an intersection was found, false if not </returns>
		public override bool HitTest(CmPickCone pickCone, out Point3D hitPoint)
		{
			hitPoint = new Point3D();
			Point3D origin = pickCone.PickOrigin;
			Vector3D dir = pickCone.PickRay;
			bool hitFound = false;
			Point3D tempHitPoint;

			foreach (CwTriFace face in _Faces)
			{
				if (HitTestTriangle(
					origin, dir,
					this[face.Vertex1],
					this[face.Vertex2],
					this[face.Vertex3],
					out tempHitPoint))
				{
					// The first hit is always taken; a later hit replaces it only if it lies
					// nearer along the ray, that is, if its offset from the current hit points
					// against dir.
					if (!hitFound)
						hitPoint = tempHitPoint;
					else if ((tempHitPoint - hitPoint).Dot(dir) < 0)
						hitPoint = tempHitPoint;
					hitFound = true;
				}
			}

			foreach (CwTriStrip ts in TriStrips)
			{
				foreach (CwTriFace face in ts.GetFaces())
				{
					// Strip faces hold positions in the strip, so ts[...] maps each to a point
					// index before the point is looked up.
					if (HitTestTriangle(
						origin, dir,
						this[ts[face.Vertex1]],
						this[ts[face.Vertex2]],
						this[ts[face.Vertex3]],
						out tempHitPoint))
					{
						if (!hitFound)
							hitPoint = tempHitPoint;
						else if ((tempHitPoint - hitPoint).Dot(dir) < 0)
							hitPoint = tempHitPoint;
						hitFound = true;
					}
				}
			}

			// The line-based test in the base class runs only when no triangle was hit, so
			// triangles take priority over edges.
			if (!hitFound)
				hitFound = base.HitTest(pickCone, out hitPoint);

			return hitFound;
		}

		/// <summary>
		///     Tests if the ray intersects with any of the 3D triangle faces in this triangle tessellation.
		/// </summary>
		/// <param name="pickCone"> picking cone to use in hitTest. Only the pickRay is important in this case </param>
		/// <param name="hit"> the 3D point that is intersected </param>
		/// <returns> true if an intersection was found, false if not </returns>
		public override bool HitTest(CmPickCone pickCone, ref ICwHitInfo hit)
		{
			Point3D origin = pickCone.PickOrigin;
			Vector3D dir = pickCone.PickRay;
			// Starts from any hit already in hit, so a caller can chain several objects and keep
			// the nearest.
			bool hitFound = hit.HasHit;
			bool thisHitFound = false;
			ICwHitInfo tempHit;

			foreach (CwTriFace face in _Faces)
			{
				if (HitTestTriangle(
					origin, dir,
					this[face.Vertex1],
					this[face.Vertex2],
					this[face.Vertex3],
					out tempHit))
				{
					// A hit from an earlier object competes on distance too; a triangle hit behind
					// it is ignored.
					if (!hitFound ||
						(tempHit.PointOn - hit.PointOn).Dot(dir) < 0)
						hit = tempHit;
					hitFound = true;
					thisHitFound = true;
				}
			}

			foreach (CwTriStrip ts in TriStrips)
			{
				foreach (CwTriFace face in ts.GetFaces())
				{
					if (HitTestTriangle(
						origin, dir,
						this[ts[face.Vertex1]],
						this[ts[face.Vertex2]],
						this[ts[face.Vertex3]],
						out tempHit))
					{
						if (!hitFound ||
							(tempHit.PointOn - hit.PointOn).Dot(dir) < 0)
							hit = tempHit;
						hitFound = true;
						thisHitFound = true;
					}
				}
			}

			// The base test also gets the incoming hit, so an earlier hit is kept if no triangle
			// matched.
			if (!thisHitFound)
				thisHitFound = base.HitTest(pickCone, ref hit);

			return thisHitFound;
		}

		#endregion

		#region Private Methods

		/// <summary>
		///     Tests if a given ray intersects a given triangle. If there was an intersection, the 3D intersection
		///     point is passed out as an argument.
		/// </summary>
		/// <param name="origin"> the origin of the given ray </param>
		/// <param name="dir"> the ray </param>
		/// <param name="vertex1"> first vertex of the given triangle </param>
		/// <param name="vertex2"> second vertex of the given triangle </param>
		/// <param name="vertex3"> third vertex of the given triangle </param>
		/// <param name="hitPoint"> the 3D point the ray intersects with, if there's an intersection </param>
		/// <returns> true if the ray intersects with the triangle, false if not or if the ray is parallel to the triangle </returns>
		private static bool HitTestTriangle(Point3D origin, Vector3D dir, Point3D vertex1, Point3D vertex2, Point3D vertex3, out Point3D hitPoint)
		{
			hitPoint = new Point3D();

			// Ray-triangle test in barycentric form: u and v are weights on edge1 and edge2, and t
			// is the distance along dir.
			Vector3D edge1 = vertex2 - vertex1;
			Vector3D edge2 = vertex3 - vertex1;
			Vector3D temp1 = origin - vertex1;

			Vector3D pvec = dir.Cross(edge2);
			Vector3D qvec = temp1.Cross(edge1);

			double d = pvec.Dot(edge1);

			// d near zero means the ray runs parallel to the triangle plane, and the divisions
			// below would blow up.
			if (MathUtilities.EqualsWithinRelativeTolerance(d, 0))
				return false;

			double u = (pvec.Dot(temp1)) / d;
			double v = (qvec.Dot(dir)) / d;

			// Points on an edge count as inside; t is not checked, so hits behind the ray origin
			// are also reported.
			if (u >= 0 && v >= 0 && u + v <= 1)
			{
				// Example: origin (0,0,5), dir (0,0,-1), triangle (0,0,0),(1,0,0),(0,1,0) gives t
				// = 5 and hit point (0,0,0).
				double t = (qvec.Dot(edge2)) / d;
				hitPoint = origin + t * dir;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		///     Tests if a given ray intersects a given triangle. If there was an intersection, the 3D intersection
		///     point is passed out as an argument.
		/// </summary>
		/// <param name="origin"> the origin of the given ray </param>
		/// <param name="dir"> the ray </param>
		/// <param name="vertex1"> first vertex of the given triangle </param>
		/// <param name="vertex2"> second vertex of the given triangle </param>
		/// <param name="vertex3"> third vertex of the given triangle </param>
		/// <param name="hit"> the 3D point the ray intersects with, if there's an intersection </param>
		/// <returns> true if the ray intersects with the triangle, false if not or if the ray is parallel to the triangle </returns>
		private static bool HitTestTriangle(Point3D origin, Vector3D dir, Point3D vertex1, Point3D vertex2, Point3D vertex3, out ICwHitInfo hit)
		{
			hit = null;

			Vector3D edge1 = vertex2 - vertex1;
			Vector3D edge2 = vertex3 - vertex1;
			Vector3D temp1 = origin - vertex1;

			Vector3D pvec = dir.Cross(edge2);
			Vector3D qvec = temp1.Cross(edge1);

			double d = pvec.Dot(edge1);

			if (MathUtilities.EqualsWithinRelativeTolerance(d, 0))
				return false;

			double u = (pvec.Dot(temp1)) / d;
			double v = (qvec.Dot(dir)) / d;

			if (u >= 0 && v >= 0 && u + v <= 1)
			{
				double t = (qvec.Dot(edge2)) / d;
				Point3D hitPoint = origin + t * dir;

				// I'm not entirely sure which way the normal points, so make sure the hit normal is facing "us" by
				// checking the dot product of the face normal and the direction of the intersecting ray.
				// It is possible to know where the normal points, but it is more expensive in comparison.
				Vector3D normal = edge1.Cross(edge2);
				// A degenerate triangle has a zero cross product, but it has already been rejected
				// by the d test above.
				Vector3D unitNormal = normal.UnitVector();
				// The normal is flipped to face against the ray, so the same picked side is
				// reported for either winding order.
				if (unitNormal.Dot(dir) > 0)
					unitNormal = -unitNormal;
				hit = new CwHitInfo(HitObjectType.PLANE, hitPoint, unitNormal);

				return true;
			}
			else
				return false;
		}

		#endregion
	}
}
