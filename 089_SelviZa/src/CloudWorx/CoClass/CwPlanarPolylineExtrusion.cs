/*
 * Extends a planar patch into an extrusion with a height and a direction, defaulting the direction
 * to +Z. The extrusion geometry is built from the given patch's underlying geometry. It stores the
 * profile as a nested patch object, then the direction, the height and the appearance.
 */
namespace SelviZa.CloudWorx.CoClass {
	using System.IO;
	using System.Runtime.InteropServices;
	
	using SelviZa.LinearAlgebra;
	using SelviZa.CloudWorx.Interface;
	using SelviZa.CycloneModel.Geometry;
	 
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwPlanarPolylineExtrusion))]
	public class CwPlanarPolylineExtrusion : CwPlanarPatch, ICwPlanarPolylineExtrusion {
		public const string TheName = "CwPlanarPolylineExtrusion";

		public double Height {
			get {
				return Geometry.Height;
			}
		}

		public CwDouble3D Direction {
			get {
				return CwConvert.TOCW(Geometry.Direction);
			}
		}

		/// <summary>
		/// Casts the inherited _Geometry to the extrusion type for Height, Direction and
		/// WriteToStream.
		/// </summary>
		private CmPlanarPolylineExtrusion Geometry {
			get {
				return (CmPlanarPolylineExtrusion) _Geometry;
			}
		}

		// Construction
		public CwPlanarPolylineExtrusion() {
			_Geometry = null;
		}

		public CwPlanarPolylineExtrusion(CmPlanarPolylineExtrusion cmPlanarPolylineExtrusion) {
			_Geometry = new CmPlanarPolylineExtrusion(cmPlanarPolylineExtrusion);
		}

		public CwPlanarPolylineExtrusion(CwPlanarPatch patch, double height) {
			Set(patch, height, Vector3D.ZAxis);
		}

		public CwPlanarPolylineExtrusion(CwPlanarPatch patch, double height, Vector3D direction) {
			Set(patch, height, direction);
		}

		/// <summary>
		/// The patch's underlying geometry is cast to CmPlanarPatch, so a geometry of any other
		/// type throws.
		/// </summary>
		private void Set(CwPlanarPatch patch, double height, Vector3D direction) {
			_Geometry = new CmPlanarPolylineExtrusion((CmPlanarPatch)patch.CmGeometry, height, direction);
		}

		public override string DbName {
			get {
				return TheName;
			}
		}

		/// <summary>
		/// Reads the profile patch, then the direction before the height, the same order
		/// WriteToStream uses.
		/// </summary>
		public override void ReadFromStream(Stream stream) {
			using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
				CwPlanarPatch patch = (CwPlanarPatch)CwDbObject.FromStream(stream);
				Vector3D dir = CwDbUtility.ReadVector3D(reader);
				double height = reader.ReadDouble();

				Set(patch, height, dir);
				Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}
		}

		public override void WriteToStream(Stream stream) {
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
				// The profile is serialized as a full patch object into a buffer and then copied
				// as raw bytes with no length prefix. ReadFromStream can therefore read it back
				// with CwDbObject.FromStream directly from the stream.
				CwPlanarPatch patch = new CwPlanarPatch((CmPlanarPatch)Geometry);
				MemoryStream patchBuffer = new MemoryStream();
				CwDbObject.ToStream(patchBuffer, patch);
				writer.Write(patchBuffer.ToArray());
				CwDbUtility.WriteVector3D(writer, Geometry.Direction);
				writer.Write(Geometry.Height);
				CwDbObject.ToStream(stream, (CwAppearance)this.Appearance);
			}
		}
	}
}
