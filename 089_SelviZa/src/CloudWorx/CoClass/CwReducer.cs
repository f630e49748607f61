/*
 * Wraps a reducer geometry (a CmReducer) as a COM object that exposes its two radii, height, top
 * centre and direction, and reads or writes it as binary data. The inherited _Geometry field is
 * null after the parameterless constructor. It is filled by the copy constructor, or through Set
 * from the geometry constructor and from ReadFromStream. The stream layout is bottom point, top
 * point, direction, two radii, two cap ints, then a nested appearance object, and ReadFromStream
 * and WriteToStream must keep that same order.
 */
using System.IO;
using System.Runtime.InteropServices;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwReducer))]
    public class CwReducer : CwCappable, ICwReducer
    {
        public const string TheName = "CwReducer";

        /// <summary>
        /// Casts the inherited field on every access, so each accessor below needs geometry to be
        /// set first; on a default-constructed instance it is null until ReadFromStream calls Set.
        /// </summary>
        private CmReducer Geometry => (CmReducer)_Geometry;

        // no-arg constructor
        public CwReducer()
        {
            _Geometry = null;
        }
        public CwReducer(CmReducer cmReducer)
        {
            // Stores a new CmReducer built from the argument, not the argument reference itself.
            _Geometry = new CmReducer(cmReducer);
        }

        // creating geometry
        public CwReducer(Point3D bottom, Point3D top, Vector3D direction, double radius1, double radius2)
        {
            Set(bottom, top, direction, radius1, radius2);
        }

        private void Set(Point3D bottom, Point3D top, Vector3D direction, double radius1, double radius2)
        {
            _Geometry = new CmReducer(bottom, top, direction, radius1, radius2);
        }

        //  ICwReducer
        public double Radius0 => Geometry.Radius1;

        /// <summary>
        /// The interface numbers radii from zero and the geometry from one: Radius0 reads Radius1,
        /// and Radius1 reads Radius2.
        /// </summary>
        public double Radius1 => Geometry.Radius2;

        public double Height => Geometry.Height;

        public CwDouble3D TopCenter => CwConvert.TOCW(Geometry.Top);

        public CwDouble3D Direction => CwConvert.TOCW(Geometry.Direction);

        //  CwDbObject methods
        public override string DbName => TheName;

        public override void ReadFromStream(Stream stream)
        {
            // The final true leaves the stream open, so the nested appearance read below and the
            // caller can keep using it after the reader is disposed.
            using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                Point3D bottom = CwDbUtility.ReadPoint3D(br);
                Point3D top = CwDbUtility.ReadPoint3D(br);
                Vector3D direction = CwDbUtility.ReadVector3D(br);
                double radius0 = br.ReadDouble();
                double radius1 = br.ReadDouble();
                // Geometry is rebuilt before the caps are assigned; the radii arrive in the same
                // order WriteToStream emits them.
                Set(bottom, top, direction, radius0, radius1);
                // Caps are stored as 32-bit ints and cast back without any range check.
                Cap0 = (RoundCapType)br.ReadInt32();
                Cap1 = (RoundCapType)br.ReadInt32();

                // The appearance is a nested database object read from the same stream after the
                // fixed-size fields.
                Appearance = (CwAppearance)CwDbObject.FromStream(stream);
            }
        }

        public override void WriteToStream(Stream stream)
        {
            // The encoding writes no byte order mark and throws on invalid characters; the open
            // stream is then passed to CwDbObject.ToStream for the appearance.
            using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                CwDbUtility.WritePoint3D(bw, Geometry.Bottom);
                CwDbUtility.WritePoint3D(bw, Geometry.Top);
                CwDbUtility.WriteVector3D(bw, Geometry.Direction);
                bw.Write(Radius0);
                bw.Write(Radius1);
                bw.Write((int)Cap0);
                bw.Write((int)Cap1);

                CwDbObject.ToStream(stream, Appearance);
            }
        }
    }
}
