/*
 * Extends a 3D point with a normal vector kept in a public field, which is serialized under the
 * name "n". Every constructor except the parameterless one sets the normal from its arguments
 * alongside the coordinates passed to the base point. The explicit IPoint3.Clone builds a Point3N
 * with the new coordinates and the current normal, so cloned points keep their normal.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    [DebuggerDisplay("{X}/{Y}/{Z}")]
    public class Point3N : Point3, IPoint3, IContainsNormal
    {
        #region fields protected and public

        [DataMember(Name = "n")] public Vector3D Normal;

        #endregion

        #region constructors

        /// <summary>
        /// Leaves Normal at its default value and uses XYZ.
        /// </summary>
        public Point3N() : base(DimensionKind.XYZ)
        {
        }

        public Point3N(double x, double y, double z, double nx, double ny, double nz, DimensionKind dimension = DimensionKind.XYZ)
            : base(x, y, z, dimension)
        {
            Normal.X = nx;
            Normal.Y = ny;
            Normal.Z = nz;
        }

        public Point3N(double x, double y, double z, Vector3D n, DimensionKind dimension = DimensionKind.XYZ)
            : base(x, y, z, dimension)
        {
            Normal = n;
        }

        public Point3N(Vector3D p, Vector3D n, DimensionKind dimension = DimensionKind.XYZ)
            : base(p, dimension)
        {
            Normal = n;
        }

        public Point3N(IPoint3 p, Vector3D n) : base(p)
        {
            Normal = n;
        }

        /// <summary>
        /// The cast selects the base constructor that takes an IPoint3, so the coordinates come
        /// from p and the normal is taken from p's field.
        /// </summary>
        public Point3N(Point3N p) : base((IPoint3)p)
        {
            Normal = p.Normal;
        }

        #endregion

        #region public methods

        public Vector3D GetNormal()
        {
            return Normal;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Explicit interface implementation; it is reached only through an IPoint3 reference.
        /// </summary>
        IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
        {
            return new Point3N(x, y, z, Normal, dimension);
        }

        #endregion
    }
}
