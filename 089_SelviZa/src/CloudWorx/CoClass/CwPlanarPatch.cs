/*
 * Wraps a flat polygon patch whose vertices are 2D points in a plane placed by an origin and a
 * rotation. It gives COM clients the vertex count and the 2D vertices. A patch can be built from
 * such points with a placement, from 3D points, or as a copy of an existing geometry. Persistence
 * writes the pose, the vertex count, the 2D vertices and the appearance, and reading rebuilds the
 * patch from those values.
 */
namespace SelviZa.CloudWorx.CoClass {
	using System.IO;
	using System.Runtime.InteropServices;
	
	using SelviZa.LinearAlgebra;
	using SelviZa.CloudWorx.Interface;
	using SelviZa.CycloneModel.Geometry;
	using System.Collections.Generic;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwPlanarPatch))]
	public class CwPlanarPatch : CwSurface, ICwPlanarPatch {
		public const string TheName = "CwPlanarPatch";

		private CmPlanarPatch Geometry {
			get {
				return (CmPlanarPatch)_Geometry;
			}
		}

		/// <summary>
		/// Leaves the geometry null, so VertexCount, Vertex and WriteToStream need a constructor
		/// with points or ReadFromStream first.
		/// </summary>
		public CwPlanarPatch() {
			_Geometry = null;
		}

		public CwPlanarPatch(CmPlanarPatch cmPlanarPatch) {
			_Geometry = new CmPlanarPatch(cmPlanarPatch);
		}

		public CwPlanarPatch(IList<Point2D> points, Point3D origin, Quaternion rotation) {
			Set(points, origin, rotation);
		}

		public CwPlanarPatch(IList<Point3D> points) {
			Set(points);
		}

		private void Set(IList<Point2D> points, Point3D origin, Quaternion rotation) {
			_Geometry = new CmPlanarPatch(points, origin, rotation);
		}

		private void Set(IList<Point3D> points) {
			_Geometry = new CmPlanarPatch(points);
		}

		public int VertexCount {
			get {
				return Geometry.VertexCount;
			}
		}

		/// <summary>
		/// Returns the vertex as 2D coordinates in the patch plane, not as a placed 3D position.
		/// </summary>
		public CwDouble2D Vertex(int index) {
			return CwConvert.TOCW(Geometry[index]);
		}

		public int HoleCount {
			get {
				return 0;
			}
		}

		public int HoleVertexEndIndex(int holeIndex) {
			return 0;
		}

		public CwDouble2D HoleVertex(int index) {
			return new CwDouble2D();
		}

		public override string DbName {
			get {
				return TheName;
			}
		}

		public override void ReadFromStream(Stream stream) {
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
				CwRigidTxf pose = CwDbUtility.ReadRigidTxf(br);
				Point3D origin = CwConvert.ToPoint3D(pose.Translation);
				Quaternion xform = CwConvert.ToQuaternion(pose.Rotation);

				// The count is read as a 32-bit integer; a negative value makes the List
				// constructor throw ArgumentOutOfRangeException.
				int count = br.ReadInt32();
				List<Point2D> points = new List<Point2D>(count);
				for (int i = 0; i < count; i++) points.Add(CwDbUtility.ReadPoint2D(br));

				Set(points, origin, xform);
				Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}
		}

		public override void WriteToStream(Stream stream) {
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
				// Pose comes from the base surface; on reading, its translation becomes the origin
				// and its rotation the rotation.
				CwDbUtility.WriteRigidTxf(writer, this.Pose);

				int count = this.VertexCount;
				writer.Write(count);
				for (int i = 0; i < count; i++) CwDbUtility.WritePoint2D(writer, this.Geometry[i]);

				CwDbObject.ToStream(stream, (CwAppearance)this.Appearance);
			}
		}
	}
}
