/*
 * Wraps a reducing elbow geometry (a CmReducingElbow) as a COM object. It adds a second minor
 * radius to the members inherited from CwElbow and handles binary reading and writing. Geometry is
 * built either by copying an existing CmReducingElbow or through Set, which both the full
 * constructor and ReadFromStream use. The stream record is a rigid pose, major radius, two minor
 * radii, miter count, end angle, two cap ints, then a nested appearance object. WriteToStream
 * emits the same fields through inherited properties such as Pose, MajorRadius and EndAngle.
 */
using System.IO;
using System.Runtime.InteropServices;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwReducingElbow))]
    public class CwReducingElbow : CwElbow, ICwReducingElbow
    {
        public const string TheName = "CwReducingElbow";

        /// <summary>
        /// Cast of the inherited field on every access; null until a constructor with geometry or
        /// ReadFromStream has run.
        /// </summary>
        private CmReducingElbow Geometry => (CmReducingElbow)_Geometry;

        // no-arg constructor
        public CwReducingElbow()
        {
            _Geometry = null;
        }
        public CwReducingElbow(CmReducingElbow cmReducingElbow)
        {
            // Keeps a newly constructed CmReducingElbow built from the argument rather than the
            // passed reference.
            _Geometry = new CmReducingElbow(cmReducingElbow);
        }
        // creating geometry
        public CwReducingElbow(Point3D origin, Quaternion rotation, double minorRadius, double minorRadius2, double majorRadius, double endAngle, int miterCount)
        {
            Set(origin, rotation, minorRadius, minorRadius2, majorRadius, endAngle, miterCount);
        }

        private void Set(Point3D origin, Quaternion rotation, double minorRadius, double minorRadius2, double majorRadius, double endAngle, int miterCount)
        {
            _Geometry = new CmReducingElbow(origin, rotation, minorRadius, minorRadius2, majorRadius, endAngle, miterCount);
        }

        // ICwReducingElbow
        public double MinorRadius1 => Geometry.MinorRadius2;

        //  CwDbObject methods

        public override string DbName => TheName;

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                // The pose is stored as one rigid transform and split here into an origin point
                // and a rotation quaternion, the form Set expects.
                CwRigidTxf pose = CwDbUtility.ReadRigidTxf(br);
                Point3D origin = CwConvert.ToPoint3D(pose.Translation);
                Quaternion rotation = CwConvert.ToQuaternion(pose.Rotation);

                // The field order on disk is major radius, minor radius 0, minor radius 1, miter
                // count (int32), end angle. Set takes them in a different order, so the call below
                // reorders them.
                double majorRadius = br.ReadDouble();
                double minorRadius0 = br.ReadDouble();
                double minorRadius1 = br.ReadDouble();
                int miterCount = br.ReadInt32();
                double endAngle = br.ReadDouble();
                Set(origin, rotation, minorRadius0, minorRadius1, majorRadius, endAngle, miterCount);
                Cap0 = (RoundCapType)br.ReadInt32();
                Cap1 = (RoundCapType)br.ReadInt32();

                // The nested appearance follows the cap ints and is read from the same stream,
                // which the reader leaves open.
                Appearance = (CwAppearance)CwDbObject.FromStream(stream);
            }
        }
        public override void WriteToStream(Stream stream)
        {
            using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                // Pose, MajorRadius, MinorRadius, MiterCount and EndAngle come from the base
                // classes; only MinorRadius1 is defined here. The order must match ReadFromStream
                // exactly.
                CwDbUtility.WriteRigidTxf(bw, Pose);
                bw.Write(MajorRadius);
                bw.Write(MinorRadius);
                // Second minor radius, read from the geometry's MinorRadius2.
                bw.Write(MinorRadius1);
                bw.Write(MiterCount);
                bw.Write(EndAngle);
                bw.Write((int)Cap0);
                bw.Write((int)Cap1);

                CwDbObject.ToStream(stream, Appearance);
            }
        }
    }
}
