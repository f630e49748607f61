/*
 * Represents a clipping half space as a plane normal plus a distance from the origin. It reports
 * itself as planar and offers clipping code a single CwPlane built from those two values. Both
 * values are persisted after the base clipping data, in the same order on read and write.
 */
using SelviZa.CloudWorx.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Half space implementation
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [ComDefaultInterface(typeof (ICwHalfSpace))]
    public class CwHalfSpace : CwClipping, ICwHalfSpace
    {
        private LinearAlgebra.Vector3D _Normal;
        /// <summary>
        /// Stored as given; nothing here normalizes the normal, so this distance is measured in
        /// units of the normal's length.
        /// </summary>
        private double _DistanceFromOrigin;
        public const string TheName = "CwHalfSpace";

        #region ICwClipping Members

        public override bool IsPlanar
        {
            get
            {
                return true;
            }
        }

        public override ICollection<ICwPlane> GetPlanes()
        {
            List<ICwPlane> retVal = new List<ICwPlane>();
            // The list always holds exactly one plane, built from the stored normal and distance.
            retVal.Add(new CwPlane(_Normal, _DistanceFromOrigin));
            return retVal;
        }

        #endregion
        public CwHalfSpace()
        {
            // The defaults give the plane z = 0 with its normal along +Z.
            Name = DefNameHalfSpace;
            _Normal = LinearAlgebra.Vector3D.ZAxis;
            _DistanceFromOrigin = 0;
        }

        public CwHalfSpace(LinearAlgebra.Vector3D normal, double distanceFromOrigin)
        {
            Name = DefNameHalfSpace;
            _Normal = normal;
            _DistanceFromOrigin = distanceFromOrigin;
        }

        public CwHalfSpace(LinearAlgebra.Vector3D normal, LinearAlgebra.Point3D origin)
        {
            Name = DefNameHalfSpace;
            _Normal = normal;
            // The distance is the dot product of the normal with the point. For example, normal
            // (0,0,1) and point (2,3,5) give 5, while a non-unit normal (0,0,2) with point (0,0,5)
            // gives 10.
            _DistanceFromOrigin = normal.Dot( (LinearAlgebra.Vector3D)origin );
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
            // The base clipping data comes first so the stream position matches what WriteToStream
            // produced.
            base.ReadFromStream(stream);
            using (BinaryReader binReader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                _Normal = CwDbUtility.ReadVector3D(binReader);
                _DistanceFromOrigin = binReader.ReadDouble();
            }
        }

        public override void WriteToStream(Stream stream)
        {
            base.WriteToStream(stream);
            using (BinaryWriter binWriter = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                CwDbUtility.WriteVector3D(binWriter, _Normal);
                binWriter.Write(_DistanceFromOrigin);
            }
        }

        public CwDouble3D Normal 
        { 
            get
            {
                return CwConvert.TOCW(_Normal);
            }
        }

        public double Distance
        {
            get
            {
                return _DistanceFromOrigin;
            }
        }
    }
}
