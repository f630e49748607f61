/*
 * Wraps a single Cyclone vertex as a CwCurve3d database object and exposes its location as a
 * CloudWorx coordinate. The geometry is kept in the inherited _Geometry field and cast back to
 * CmVertex on access. On a stream the vertex is one point followed by the nested appearance
 * object, and both stream methods keep that order.
 */
using System.IO;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwVertex implements ICwVertex interface which is used to wrap a CmVertex. 
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwVertex))]
	public class CwVertex : CwCurve3d, ICwVertex
	{

		#region CwDbObject Members
		public const string TheName = "CwVertex";
		#endregion

		#region The vertex
		private SelviZa.CycloneModel.Geometry.CmVertex Geometry
		{
			get
			{
				return (SelviZa.CycloneModel.Geometry.CmVertex)_Geometry;
			}
		}

		/// <summary>
		/// The geometry stays null until ReadFromStream calls Set, so Position needs the geometry
		/// to be set first.
		/// </summary>
		public CwVertex()
		{
			_Geometry = null;
		}

		/// <summary>
		/// Stores a new CmVertex built from the given one instead of keeping the caller's instance.
		/// </summary>
		public CwVertex(SelviZa.CycloneModel.Geometry.CmVertex cmVertex)
		{
			_Geometry = new SelviZa.CycloneModel.Geometry.CmVertex(cmVertex);
		}

		public CwVertex(LinearAlgebra.Point3D point)
		{
			Set(point);
		}

		private void Set(LinearAlgebra.Point3D point)
		{
			_Geometry = new SelviZa.CycloneModel.Geometry.CmVertex(point);
		}
		#endregion

		#region ICwVertex Member Implementations
		/// <summary>
		/// The point is converted with CwConvert.TOCW on every read.
		/// </summary>
		public SelviZa.CloudWorx.Interface.CwDouble3D Position
		{
			get { return CwConvert.TOCW(Geometry.Vertex); }
		}
		#endregion

		#region CwDbObject Members
		public override string DbName
		{
			get
			{
				return TheName;
			}
		}

		public override void ReadFromStream(Stream stream)
		{
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				var vtx = CwDbUtility.ReadPoint3D(br);
				// The geometry is replaced before the appearance is read, so the point always
				// comes first in the stream.
				Set(vtx);
				Appearance = (CwAppearance)FromStream(stream);
			}
		}

		public override void WriteToStream(Stream stream)
		{
			using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				CwDbUtility.WritePoint3D(bw, Geometry.Vertex);
				ToStream(stream, Appearance);
			}
		}

		#endregion
	}
}
