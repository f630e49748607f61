/*
 * Describes a plane by a unit normal n and a signed distance d, so that points x on it satisfy n·x
 * = d. The constructors reach that form from a default XY plane, a copy, ABCD coefficients, a
 * normal with a distance or a point, three points, or a Cyclone plane. The plane is saved and
 * loaded as the normal followed by the distance, and is exposed in ABCD form with D = -d.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using SelviZa.LinearAlgebra;

using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using CmPlane = SelviZa.CycloneModel.Core.CmPlane;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPlane
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPlane))]
    public class CwPlane : CwDbObject, ICwPlane
    {
        private Vector3D _Normal;
        private double _DistanceFromOrigin;

        #region Plane management
        public Vector3D GetNormal()
        {
            return _Normal;
        }

        public double GetDistanceFromOrigin()
        {
            return _DistanceFromOrigin;
        }

        public Point3D GetOrigin()
        {
            // The foot of the perpendicular from the world origin: normal (0,0,1) with distance 5
            // gives (0,0,5).
            return (Point3D)(_DistanceFromOrigin*_Normal);
        }
        #endregion

        #region Constructors

        public CwPlane()
        {
            _Normal = Vector3D.ZAxis;
            _DistanceFromOrigin = 0;
        }

        public CwPlane(CwPlane other)
        {
            _Normal = other._Normal;
            _DistanceFromOrigin = other._DistanceFromOrigin;
        }

        public CwPlane(ICwPlane other)
        {
            // The quaternion holds A, B and C in U, V and W, and D in S. Since Ax+By+Cz+D=0, the
            // distance is -S, and the normal is taken as given, without normalizing.
            CwQuat4D abcd = other.Abcd;
            _Normal = new Vector3D(abcd.U, abcd.V, abcd.W);
            _DistanceFromOrigin = -abcd.S;
        }

        public CwPlane(Vector3D normal, double distanceFromOrigin)
        {
            // Normalizing the normal keeps the distance in world units rather than scaled by the
            // normal's length.
            _Normal = normal.UnitVector();
            _DistanceFromOrigin = distanceFromOrigin;
        }
        public CwPlane(Vector3D normal, Point3D pointOnPlne)
        {
            _Normal = normal.UnitVector();
            // d = n·p. For example, normal (0,0,2) becomes (0,0,1), and point (1,1,3) then gives d
            // = 3.
            _DistanceFromOrigin = _Normal.Dot((Vector3D)pointOnPlne);
        }
        public CwPlane(Point3D p1, Point3D p2, Point3D p3)
        {
            Vector3D r = p2 - p1;
            // The cross product of two edge vectors gives a normal that follows the winding
            // p1→p2→p3. Collinear or repeated points give a zero vector, which is rejected.
            Vector3D cross = r.Cross(p3 - p2);
            if (cross.IsZeroLength)
            {
                throw new ArgumentException();
            }
            _Normal = cross.UnitVector();
            _DistanceFromOrigin = _Normal.Dot((Vector3D)p1);
        }
        public CwPlane(CmPlane plane)
        {
            // Taken as stored in the Cyclone plane, with no normalizing.
            _Normal = plane.Normal;
            _DistanceFromOrigin = plane.DistanceToOrigin;
        }

        #endregion

        #region CwDbObject Members

        public override string DbName => TheName;

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                // Fields are read in the same order that WriteToStream writes them.
                _Normal = CwDbUtility.ReadVector3D(reader);
                _DistanceFromOrigin = reader.ReadDouble();
            }
        }

        public override void WriteToStream(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                CwDbUtility.WriteVector3D(writer, _Normal);
                writer.Write(_DistanceFromOrigin);
            }
        }

        #endregion

        /// <summary>
        /// Here A, B and C are the unit normal and D = -d, so a plane at distance 5 along +Z gives
        /// (0,0,1,-5).
        /// </summary>
        public CwQuat4D Abcd => new CwQuat4D(_Normal.X, _Normal.Y, _Normal.Z, -_DistanceFromOrigin);
        public CwDouble3D Normal => CwConvert.TOCW(_Normal);

        public CwDouble3D Origin => CwConvert.TOCW(_DistanceFromOrigin*_Normal);

        public const string TheName = "CwPlane";
    }
    #endregion
}
