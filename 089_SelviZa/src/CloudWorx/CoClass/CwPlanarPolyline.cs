/*
 * Wraps a planar polyline curve whose 2D vertices lie in a plane placed by an origin and a
 * rotation. It can be built from 2D points with a placement, from 3D points, as a copy, or from
 * section parameters passed to the geometry. It offers each vertex both as 2D plane coordinates
 * and as a 3D point, plus the placement as a rigid transform. The stored form matches the planar
 * patch: pose, vertex count, 2D vertices and appearance.
 */
namespace SelviZa.CloudWorx.CoClass {
	using System.IO;
	using System.Runtime.InteropServices;
	
	using SelviZa.LinearAlgebra;
	using SelviZa.CloudWorx.Interface;
	using SelviZa.CycloneModel.Geometry;
	using System.Collections.Generic;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwPlanarPolyline))]
	public class CwPlanarPolyline : CwCurve3d, ICwPlanarPolyline {
		public const string TheName = "CwPlanarPolyline";

		/// <summary>
		/// Returns the vertex as a 3D point, while Vertex returns the 2D plane coordinates for the
		/// same index.
		/// </summary>
		public Point3D Vertex3D(int index) { 
			return Geometry.Vertex(index);
		}

		private CmPlanarPolyline Geometry {
			get {
				return (CmPlanarPolyline)_Geometry;
			}
		}

		/// <summary>
		/// Leaves the geometry null, so every vertex, pose and write member throws until a Set
		/// overload or ReadFromStream runs.
		/// </summary>
		public CwPlanarPolyline() {
			_Geometry = null;
		}

		public CwPlanarPolyline(CmPlanarPolyline cmPlanarPolyline) {
			_Geometry = new CmPlanarPolyline(cmPlanarPolyline);
		}

		public CwPlanarPolyline(IList<Point2D> points, Point3D origin, Quaternion rotation) {
			Set(points, origin, rotation);
		}

		public CwPlanarPolyline(IList<Point3D> points) {
			Set(points);
		}

		/// <summary>
		/// The section type and dimensions go only to the geometry's constructor. WriteToStream
		/// keeps only the resulting pose and vertices, so reading back yields a polyline built from
		/// points, not from section parameters.
		/// </summary>
		public CwPlanarPolyline(Point3D origin, Quaternion rotation, string sectionType, double depth, double width, double flangeThickness, double webThickness) {
			Set(origin, rotation, sectionType, depth, width, flangeThickness, webThickness);
		}

		public void Set(IList<Point2D> points, Point3D origin, Quaternion rotation) {
			_Geometry = new CmPlanarPolyline(points, origin, rotation);
		}

		public void Set(IList<Point3D> points) {
			_Geometry = new CmPlanarPolyline(points);
		}

		public void Set(Point3D origin, Quaternion rotation, string sectionType, double depth, double width, double flangeThickness, double webThickness) {
			_Geometry = new CmPlanarPolyline(origin, rotation, sectionType, depth, width, flangeThickness, webThickness);
		}

		/// <summary>
		/// Builds a new rigid transform from the geometry's origin and rotation on every read;
		/// WriteToStream persists this value as the pose.
		/// </summary>
		public CwRigidTxf Pose {
			get {
				return new CwRigidTxf(CwConvert.TOCW(Geometry.Origin), CwConvert.TOCW(Geometry.Rotation));
			}
		}

		public int VertexCount {
			get {
				return Geometry.VertexCount;
			}
		}

		public CwDouble2D Vertex(int index) {
			return CwConvert.TOCW(Geometry[index]);
		}

		public override string DbName {
			get {
				return TheName;
			}
		}

		/// <summary>
		/// Always rebuilds through the points overload of Set, whichever way the polyline was first
		/// created.
		/// </summary>
		public override void ReadFromStream(Stream stream) {
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
				CwRigidTxf pose = CwDbUtility.ReadRigidTxf(br);
				Point3D origin = CwConvert.ToPoint3D(pose.Translation);
				Quaternion xform = CwConvert.ToQuaternion(pose.Rotation);

				int count = br.ReadInt32();
				List<Point2D> points = new List<Point2D>(count);
				for (int i = 0; i < count; i++) points.Add(CwDbUtility.ReadPoint2D(br));

				Set(points, origin, xform);
				Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}
		}

		public override void WriteToStream(Stream stream) {
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
				CwDbUtility.WriteRigidTxf(writer, this.Pose);

				int count = this.VertexCount;
				writer.Write(count);
				for (int i = 0; i < count; i++) CwDbUtility.WritePoint2D(writer, this.Geometry[i]);

				CwDbObject.ToStream(stream, (CwAppearance)this.Appearance);
			}
		}
	}
}
