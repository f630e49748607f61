/*
 * Wraps a Cyclone valve as a cappable database object. The geometry lives in the inherited
 * _Geometry field, and every attribute reads through it cast back to CmValve. Constructors either
 * leave it empty, build a new one from another valve, or build it from points and sizes through
 * Set. ReadFromStream and WriteToStream share one field order: three points, six doubles, two cap
 * values, then the nested appearance.
 */
using System.IO;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwValve implements ICwValve interface wraps a valve cycloneobject. 
	/// </summary>
	/// 
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwValve))]
	public class CwValve : CwCappable, ICwValve
	{
		#region CwDbObject Members
		public const string TheName = "CwValve";
		#endregion

		#region The valve
		private SelviZa.CycloneModel.Geometry.CmValve Geometry
		{
			get
			{
				return (SelviZa.CycloneModel.Geometry.CmValve)_Geometry;
			}
		}

		/// <summary>
		/// The geometry stays null until ReadFromStream assigns it, and the attribute properties
		/// need it set before use.
		/// </summary>
		public CwValve()
		{
			_Geometry = null;
		}

		/// <summary>
		/// Stores a new CmValve built from the given one instead of keeping the caller's instance.
		/// </summary>
		public CwValve(SelviZa.CycloneModel.Geometry.CmValve cmValve)
		{
			_Geometry = new SelviZa.CycloneModel.Geometry.CmValve(cmValve);
		}

		public CwValve(LinearAlgebra.Point3D start, LinearAlgebra.Point3D end, LinearAlgebra.Point3D stem, double radius, double stemLength, double handWheelRadius, double handWheelOffset)
		{
			Set(start, end, stem, radius, stemLength, handWheelRadius, handWheelOffset);
		}

		/// <summary>
		/// Replaces the whole geometry object, so values set on the old one, such as the two
		/// thicknesses, do not carry over.
		/// </summary>
		private void Set(LinearAlgebra.Point3D start, LinearAlgebra.Point3D end, LinearAlgebra.Point3D stem, double radius, double stemLength, double handWheelRadius, double handWheelOffset)
		{
			
			_Geometry = new SelviZa.CycloneModel.Geometry.CmValve(start, end, stem, radius, stemLength, handWheelRadius, handWheelOffset);
		}
		#endregion

		#region Attribute values

		public double ConeRadius
		{
			get { return Geometry.ConeRadius; }
		}
		public double ValveLength
		{
			get { return Geometry.ValveLength; }
		}
		public double StemLength
		{
			get { return Geometry.StemLength; }
		}
		public double HandWheelRadius
		{
			get { return Geometry.HandWheelRadius; }
		}
		public double HandWheelOffset
		{
			get { return Geometry.HandWheelOffset; }
		}
		/// <summary>
		/// Unlike the other attributes, this one and HandWheelThickness are writable, because the
		/// valve constructor takes no thickness arguments.
		/// </summary>
		public double StemThickness
		{
			get { return Geometry.StemThickness; }
			set { Geometry.StemThickness = value; }
		}
		public double HandWheelThickness
		{
			get { return Geometry.HandWheelThickness; }
			set { Geometry.HandWheelThickness = value; }
		}

		#endregion


		#region CwDbObject Members
		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream(Stream stream)
		{
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				var start = CwDbUtility.ReadPoint3D(br);
				var end = CwDbUtility.ReadPoint3D(br);
                var stem = CwDbUtility.ReadPoint3D(br);
				double radius = br.ReadDouble();
				double stemLength = br.ReadDouble();
				double handWheelRadius = br.ReadDouble();
				double handWheelOffset = br.ReadDouble();
	            double stemThickness = br.ReadDouble();
				double handWheelThickness = br.ReadDouble();
				// Set must run before the thickness assignments, because it creates a fresh valve
				// that would discard them.
				Set(start, end, stem, radius, stemLength, handWheelRadius, handWheelOffset);
			    Geometry.StemThickness = stemThickness;
				Geometry.HandWheelThickness = handWheelThickness;
                // Cap types are stored as 32-bit integers and cast back to RoundCapType.
                Cap0 = (RoundCapType)br.ReadInt32();
				Cap1 = (RoundCapType)br.ReadInt32();
				// The appearance is read as its own nested database object, matching the ToStream
				// call at the end of WriteToStream.
				Appearance = (CwAppearance)FromStream(stream);
			}
		}

		public override void WriteToStream(Stream stream)
		{
			using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				// The order here must match ReadFromStream exactly: Bottom, Top and StemPoint come
				// back as start, end and stem.
				CwDbUtility.WritePoint3D(bw, Geometry.Bottom);
				CwDbUtility.WritePoint3D(bw, Geometry.Top);
                CwDbUtility.WritePoint3D(bw, Geometry.StemPoint);
				bw.Write(ConeRadius);
				bw.Write(StemLength);
				bw.Write(HandWheelRadius);
				bw.Write(HandWheelOffset);
				bw.Write(StemThickness);
				bw.Write(HandWheelThickness);
				bw.Write((int)Cap0);
				bw.Write((int)Cap1);
				ToStream(stream, Appearance);
			}
		}

		#endregion
	}
}
