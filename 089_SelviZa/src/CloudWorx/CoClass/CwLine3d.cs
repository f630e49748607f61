/*
 * Wraps a line segment geometry between a start point and an end point and gives COM clients its
 * endpoints as interface types. It stores and restores the two endpoints followed by its
 * appearance object.
 */
namespace SelviZa.CloudWorx.CoClass {
	using System.IO;
	using System.Runtime.InteropServices;
	
	using SelviZa.LinearAlgebra;
	using SelviZa.CycloneModel.Geometry;
	using SelviZa.CloudWorx.Interface;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwLine3d))]
	public class CwLine3d : CwCurve3d, ICwLine3d {
		public const string TheName = "CwLine3d";

		private CmLine3d Geometry {
			get {
				return (CmLine3d)_Geometry;
			}
		}

		/// <summary>
		/// Leaves the geometry null, so the endpoint properties and WriteToStream throw until Set
		/// or ReadFromStream supplies a segment.
		/// </summary>
		public CwLine3d() {
			_Geometry = null;
		}

		public CwLine3d(CmLine3d cmLine3d) {
			_Geometry = new CmLine3d(cmLine3d);
		}

		public CwLine3d(Point3D p1, Point3D p2) {
			Set(p1, p2);
		}

		/// <summary>
		/// Replaces the whole geometry with a new segment from p1 to p2.
		/// </summary>
		public void Set(Point3D p1, Point3D p2) {
			_Geometry = new CmLine3d(p1, p2);
		}

		public CwDouble3D StartPoint {
			get {
				return CwConvert.TOCW(Geometry.StartPoint);
			}
		}

		public CwDouble3D EndPoint {
			get {
				return CwConvert.TOCW(Geometry.EndPoint);
			}
		}

		public override string DbName {
			get {
				return TheName;
			}
		}

		/// <summary>
		/// Reads the start point, then the end point, then the appearance through CwDbObject on the
		/// same stream; WriteToStream must write them in this same order.
		/// </summary>
		public override void ReadFromStream(Stream stream) {
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
				Point3D p1 = CwDbUtility.ReadPoint3D(br);
				Point3D p2 = CwDbUtility.ReadPoint3D(br);
				Set(p1, p2);
				Appearance = (CwAppearance) CwDbObject.FromStream(stream);
			}
		}

		public override void WriteToStream(Stream stream) {
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
				CwDbUtility.WritePoint3D(writer, Geometry.StartPoint);
				CwDbUtility.WritePoint3D(writer, Geometry.EndPoint);
				CwDbObject.ToStream(stream, (CwAppearance) this.Appearance);
			}
		}
	}
}
