/*
 * Describes a slab-shaped clipping region bounded by two parallel planes that share a normal. It
 * stores the normal and two signed distances, kept in min-then-max order by the constructors.
 * GetPlanes turns these values into the bounding pair. The stream methods persist them after the
 * base clipping data, so reads must follow the same order as writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwSlice))]
    public class CwSlice : CwClipping, ICwSlice
    {
        public const string TheName = "CwSlice";

        public override bool IsPlanar { get { return true; } }

        public override ICollection<ICwPlane> GetPlanes()
        {
            List<ICwPlane> rList = new List<ICwPlane>();
            rList.Add(new CwPlane(_Normal, _MinDistance));
            // The second plane negates both normal and offset, so it sits at MaxDistance but faces
            // the other way from the first; for the default slice this gives a plane at -0.5
            // facing +Z and one at +0.5 facing -Z.
            rList.Add(new CwPlane(-_Normal, -_MaxDistance));
            return rList;
        }

        private Vector3D _Normal;
        private double _MinDistance;
        private double _MaxDistance;

        public CwSlice()
        {
            Name = DefNameSlice;
            _Normal = Vector3D.ZAxis;
            _MinDistance = -.5;
            _MaxDistance = +.5;
        }

        public CwSlice(Vector3D normal, double d1, double d2)
        {
            Name = DefNameSlice;
            _Normal = normal;
            _MinDistance = Math.Min(d1, d2);
            _MaxDistance = Math.Max(d1, d2);
        }

        public CwSlice(Vector3D normal, Point3D p1, Point3D p2)
        {
            Name = DefNameSlice;
            _Normal = normal;
            // Each distance is the point's projection onto the normal; with normal (0,0,1), p1
            // (0,0,3) and p2 (0,0,1), d1 is 3 and d2 is 1, so min is 1 and max is 3.
            double d1 = normal.Dot((Vector3D)p1);
            double d2 = normal.Dot((Vector3D)p2);
            _MinDistance = Math.Min(d1, d2);
            _MaxDistance = Math.Max(d1, d2);
        }

        #region CmDbObject Pattern Members

        public override string DbName { get { return CwSlice.TheName; } }

        public override void ReadFromStream(Stream stream)
        {
            // Base data comes first, mirroring WriteToStream; the reader leaves the stream open so
            // later records can still be read from it.
            base.ReadFromStream(stream);
            using (BinaryReader BR = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                CwLog.WriteLine("Read CwSlice started.");
                _Normal = CwDbUtility.ReadVector3D(BR);
                _MinDistance = BR.ReadDouble();
                _MaxDistance = BR.ReadDouble();
                CwLog.WriteLine("Read CwSlice done. name = {0}", this.Name);
            }
        }

        public override void WriteToStream(Stream stream)
        {
            base.WriteToStream(stream);
            using (BinaryWriter BW = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                CwDbUtility.WriteVector3D(BW, _Normal);
                BW.Write(_MinDistance);
                BW.Write(_MaxDistance);
            }
        }

        #endregion

        public CwDouble3D Normal { get { return CwConvert.TOCW(_Normal); } }
        public double MinDistance { get { return _MinDistance; } }
        public double MaxDistance { get { return _MaxDistance; } }
    }
}
