/*
 * Copies three coordinates into a mutable value type for the tessellator, either from an IPoint3
 * through its getters or from a Vector3D through its fields; ToString prints them separated by
 * commas.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Tessellator
{
    /// <summary>
    /// A position or direction handed to the tessellator.
    /// </summary>
    public struct Vec3
    {
        public double X;
        public double Y;
        public double Z;

        public static Vec3 Create(IPoint3 point)
        {
            return new Vec3 { X = point.GetX(), Y = point.GetY(), Z = point.GetZ() };
        }

        public static Vec3 Create(Vector3D vector)
        {
            return new Vec3 { X = vector.X, Y = vector.Y, Z = vector.Z };
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", X, Y, Z);
        }
    }
}
