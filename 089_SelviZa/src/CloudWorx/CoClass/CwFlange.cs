/*
 * Wraps a CmFlange geometry for COM, exposing its radius, height, flange radius and flange height
 * as read-only values. It persists the flange as a fixed binary record: a bottom point, a top
 * point and three doubles, followed by the appearance. ReadFromStream and WriteToStream must keep
 * that field order in step.
 */
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Geometry;
using System.IO;
using SelviZa.LinearAlgebra;
using Point3D=SelviZa.LinearAlgebra.Point3D;
using Vector3D=SelviZa.LinearAlgebra.Vector3D;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Implementation of <see cref="ICwFlange"/> as a wrapper around a <see cref="CmFlange"/>
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFlange))]
    public class CwFlange : CwCappable, ICwFlange
    {
        public const string TheName = "CwFlange";

		/// <summary>
		/// Casts the base field on every access. After the parameterless constructor the field is
		/// null until ReadFromStream fills it, so the properties throw NullReferenceException
		/// before then.
		/// </summary>
		private CmFlange Geometry { get { return (CmFlange)_Geometry; } }

        public CwFlange()
        {
            _Geometry = null;
        }

		public CwFlange(CmFlange cmFlange)
        {
            // Wraps a new CmFlange constructed from the argument, not the argument instance
            // itself.
            _Geometry = new CmFlange(cmFlange);
        }

		public CwFlange(Point3D bottom, Point3D top, double radius, double flangeRadius, double flangeThickness)
        {
			Set(bottom, top, radius, flangeRadius, flangeThickness);
        }

		private void Set(Point3D bottom, Point3D top, double radius, double flangeRadius, double flangeThickness)
		{
			_Geometry = new CmFlange(bottom, top, radius, flangeRadius, flangeThickness);
		}

        public double Radius
        {
            get
            {
                return Geometry.Radius;
            }
        }

        public double Height
        {
            get
            {
                return Geometry.Height;
            }
        }

        public double FlangeRadius
        {
            get
            {
                return Geometry.FlangeRadius;
            }
        }

        public double FlangeHeight
        {
            get
            {
                return Geometry.FlangeHeight;
            }
        }

        public override string DbName
        {
            get
            {
                return TheName;
            }
        }

		public override void ReadFromStream(Stream stream)
		{
            // leaveOpen is true so disposing the reader does not close the stream, which
            // FromStream and later records keep reading.
            using(BinaryReader binReader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
				Point3D bottom = CwDbUtility.ReadPoint3D(binReader);
				Point3D top = CwDbUtility.ReadPoint3D(binReader);
				double radius = binReader.ReadDouble();
				double flangeRadius = binReader.ReadDouble();
				double flangeHeight = binReader.ReadDouble();
				// The geometry must be rebuilt before the appearance is read, because the
				// Appearance setter writes into the current geometry object.
				Set(bottom, top, radius, flangeRadius, flangeHeight);
                Appearance = (CwAppearance)FromStream(stream);
            }
		}

		public override void WriteToStream(Stream stream)
		{
            using (BinaryWriter binWriter = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
				// top and bottom, so as to support old version of CmFlange
				CwDbUtility.WritePoint3D(binWriter, Geometry.Origin);
				// The top point is rebuilt as the origin plus Height along the Z axis. For
				// example, origin (0,0,0), Z axis (0,0,1) and height 4 give a top of (0,0,4).
				CwDbUtility.WritePoint3D(binWriter, Geometry.Origin + Height * Geometry.ZAxis);

                binWriter.Write(Radius);
                binWriter.Write(FlangeRadius);
                binWriter.Write(FlangeHeight);

                ToStream(stream, (CwAppearance)Appearance);
            }
		}
 	}
}
