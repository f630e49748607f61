/*
 * Declares the shared contracts of the geometry model. It covers clip tools that test points and
 * boxes, the clippings built on them, and the result and node enums of the k-d tree code. It also
 * covers hit information and tessellations used in picking, and the export and import interfaces
 * that carry a scale, translation and rotation. The tessellation interfaces build on each other,
 * with points and lines on the base and triangles on all three, so a triangle tessellation also
 * serves where points or lines are expected.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.GeomFacet;

namespace SelviZa.CycloneModel.Core {
	public interface ICmClipTool {
		bool Contains(Point3D point);
		/// <summary>
		/// Returns 1, 0 or -1. CmRangeBox uses 1 for wholly inside, -1 for wholly outside and 0 for
		/// partial. CmPointBinaryTraverser skips blocks below 0 and tests single points only for 0.
		/// </summary>
		int Intersects(CmBbox3d box);
	}

	public interface ICmClipping:ICmClipTool {
		/// <summary>
		/// CmRangeBox always answers true and supplies its six face planes through GetPlanes.
		/// </summary>
		bool IsPlanar
		{
			get;
		}

		String Name
		{
			get;
		}

		ICollection<CmPlane> GetPlanes();
	}
}

namespace SelviZa.CycloneModel.GeomAlgUtils {
	/// <summary>
	/// The numeric values are fixed and may be compared or stored as integers. The
	/// insufficient-information result is -1, so it is not part of the 0..2
	/// outside/overlapping/inside ordering.
	/// </summary>
	public enum KdIntersectionResult {
		IMP_IS_OUTSIDE = 0,
		IMP_IS_OVERLAPPING = 1,
		IMP_IS_INSIDE = 2,
		IMP_INSUFFICIENT_INFO_FOR_INTERSECTION = -1,
	}

	/// <summary>
	/// Stored as a byte to keep each node small.
	/// </summary>
	public enum KdNodeType : byte {
		/// <summary>
		/// The values follow declaration order: NONTERMINAL is 0 and TERMINAL is 1.
		/// </summary>
		NONTERMINAL,
		TERMINAL,
	}

}

namespace SelviZa.CycloneModel.GeomFacet {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public enum HitObjectType {
		/// <summary>
		/// NONE is 0, the value an uninitialised HitObjectType holds.
		/// </summary>
		NONE,
		POINT,
		VERTEX,
		EDGE,
		CIRCLE,
		PLANE,
		CYLINDER,
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwHitInfo {
		HitObjectType ObjectType
		{
			get;
		}
		Point3D PointOn
		{
			get;
		}
		Point3D PointRef
		{
			get;
		}
		Vector3D Direction
		{
			get;
		}
		bool HasHit
		{
			get;
		}
		bool HasDirection
		{
			get;
		}
	}
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwLineTesselation:ICwPointTesselation,ICwTesselation {
		int LineCount
		{
			get;
		}

		IEnumerable<CwLineSegment> GetLines();
		IList<CwLineSegment> LineSegments
		{
			get;
		}
		IList<CwLineStrip> LineStrips
		{
			get;
		}
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwPointTesselation:ICwTesselation {
		int PointCount
		{
			get;
		}

		IEnumerable<int> GetPoints();
		IList<int> Points
		{
			get;
		}
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwTesselation {
		int EntityId
		{
			get;
		}
		double ApproximationError
		{
			get;
		}
		CmBbox3d BBox
		{
			get;
		}
		int VertexCount
		{
			get;
		}

		Point3D GetVertex(int index);
		bool HitTest(CmPickCone pickCone,out Point3D hitPoint);
		/// <summary>
		/// The out form returns only a hit point. The ref form passes an ICwHitInfo, which can
		/// carry an object type, points and a direction.
		/// </summary>
		bool HitTest(CmPickCone pickCone,ref ICwHitInfo hit);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwTesselationSet {
		CmBbox3d BBox
		{
			get;
		}

		IEnumerable<ICwTesselation> Tesselations
		{
			get;
		}

		IEnumerable<ICwTesselation> GetLodsMatching(TessellationType flags,double pixelError);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwTriTesselation:ICwLineTesselation,ICwPointTesselation,ICwTesselation {
		/// <summary>
		/// Normals are float vectors, while vertices are returned as double-precision Point3D.
		/// </summary>
		SelviZa.LinearAlgebra.Vector3DFloat GetNormal(int index);

		bool HasNormal
		{
			get;
		}
		bool HasColor
		{
			get;
		}

		SelviZa.CycloneModel.Geometry.RGBA GetColor(int index);

		int FaceCount
		{
			get;
		}

		IEnumerable<CwTriFace> GetFaces();
		IList<CwTriFace> Faces
		{
			get;
		}
		IList<CwTriStrip> TriStrips
		{
			get;
		}

		bool OneSided
		{
			get;
		}
	}

	/// <summary>
	/// A bit-flag enum. All is Lines | Surfaces (0x03), and Default (0) sets no bits, so a test
	/// such as (flags &amp; Lines) != 0 is false for Default.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[Flags]
	public enum TessellationType {
		Default = 0x00,
		Lines = 0x01,
		Surfaces = 0x02,
		All = Lines | Surfaces,
		/// <summary>
		/// The FT_ names are aliases with the same values, so FT_Grid equals Lines, and a switch
		/// cannot list both as separate cases.
		/// </summary>
		FT_None = Default,
		FT_Grid = Lines,
		FT_Mesh = Surfaces
	}
}

namespace SelviZa.CycloneModel.Geometry.Exchange {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICoeExport:IDisposable {
		/// <summary>
		/// Export and import expose the same triple of scale, translation and rotation.
		/// </summary>
		double Scale
		{
			get;
			set;
		}
		Vector3D Translation
		{
			get;
			set;
		}
		Quaternion Rotation
		{
			get;
			set;
		}

		/// <summary>
		/// Returns an Int32 identifier for the added entity.
		/// </summary>
		Int32 AddEntity(CmGeometricObj element);
		Int32 AddUcs(string name,Vector3D offset,Quaternion rotation);

		/// <summary>
		/// ICoeExport also derives from IDisposable, so a using block can release it; ICoeImport
		/// offers only Close.
		/// </summary>
		void Close();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICoeImport {
		double Scale
		{
			get;
			set;
		}
		Vector3D Translation
		{
			get;
			set;
		}
		Quaternion Rotation
		{
			get;
			set;
		}

		IEnumerable<CmGeometricObj> Entities
		{
			get;
		}
		IEnumerable<CoeNamedCoordinateSystems> CoordinateSystems
		{
			get;
		}

		void Close();
	}
}
