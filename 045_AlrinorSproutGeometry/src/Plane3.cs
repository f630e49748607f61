using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Ground = Alrinor.Sprout.Math.MathPrecision;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a 3D plane.
    /// <para>
    /// A plane is represented mathematically by the implicit equation 
    /// <code>Ax + By + Cz + D = 0</code>.
    /// </para>
    /// <para>See https://stackoverflow.com/questions/33706851/is-the-norm-of-the-direction-vector-of-a-plane-important for
    /// a description on why the plane normal is not the same as the plane's direction vector.
    /// </para>
    /// </summary>
    [Serializable]
    public struct Plane3 : IEquatable<Plane3>
    {
        #region Fields

        /// <summary>
        /// Distance value.
        /// </summary>
        public double D;

        /// <summary>
        /// Normal vector.
        /// </summary>
        public Vector3D Normal;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct.
        /// </summary>
        /// <param name="a">X component of the normal.</param>
        /// <param name="b">Y component of the normal.</param>
        /// <param name="c">Z component of the normal.</param>
        /// <param name="d">D value.</param>
        public Plane3(double a, double b, double c, double d)
        {
            Normal.X = a;
            Normal.Y = b;
            Normal.Z = c;
            D = d;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct.
        /// </summary>
        /// <param name="normal">The normal vector.</param>
        /// <param name="d">The D value.</param>
        public Plane3(Vector3D normal, double d)
        {
            Normal = normal;
            D = d;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct.
        /// </summary>
        /// <param name="value">The HomogeneousVector4 with normal and D.</param>
        public Plane3(Vector4D value)
        {
            Normal.X = value.X;
            Normal.Y = value.Y;
            Normal.Z = value.Z;
            D = value.W;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct.
        /// </summary>
        /// <param name="point1">First point of a triangle defining the plane.</param>
        /// <param name="point2">Second point of a triangle defining the plane.</param>
        /// <param name="point3">Third point of a triangle defining the plane.</param>
        public Plane3(Vector3D point1, Vector3D point2, Vector3D point3)
        {
            Vector3D edge1 = point2 - point1;
            Vector3D edge2 = point3 - point1;
            // The normal follows the right-hand rule, so points listed counterclockwise as seen
            // from the front give a normal pointing toward the viewer. Example: (0, 0, 2), (1, 0,
            // 2) and (0, 1, 2) give normal (0, 0, 1) and D = -2, the plane z = 2.
            Vector3D.Cross(ref edge1, ref edge2, out Normal);
            Vector3D.Normalize(ref Normal, out Normal);
            Vector3D.Dot(ref Normal, ref point1, out D);
            D = -D;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct from three points (039 Scanning clip adapters).
        /// </summary>
        public Plane3(IPoint3 point1, IPoint3 point2, IPoint3 point3)
            : this(Point3.ToVector3(point1), Point3.ToVector3(point2), Point3.ToVector3(point3))
        {
        }
        #endregion

        #region Equality and ToString Methods

        /// <summary>
        /// Returns a value indicating whether the instance is equal to another instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>True if the instance is equal to the specific object.</returns>
        public override bool Equals(object obj)
        {
            bool flag = false;

            if ((obj != null) && (obj is Plane3))
            {
                flag = this.Equals((Plane3)obj);
            }

            return flag;
        }

        /// <summary>
        /// Returns a value indicating whether the instance is equal to another instance.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if the instance is equal to the instance specified; otherwise, False.</returns>
        public bool Equals(Plane3 other)
        {
            // Components are compared with tolerance. Scaled copies such as (0, 0, 2, -2) and (0,
            // 0, 1, -1), or a plane and its negation, are unequal although they describe the same
            // set of points.
            return Normal.AlmostEqual(ref other.Normal, GeometryPrecision.Epsilon) &&
                    Ground.AlmostEqual(this.D, other.D);
        }

        /// <summary>
        /// The Equality( == ) operator is overridden.
        /// </summary>
        /// <param name="left">Left object.</param>
        /// <param name="right">Right object.</param>
        /// <returns>True if objects are equal; otherwise, false.</returns>
        public static bool operator ==(Plane3 left, Plane3 right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// The Inequality( != ) operator is overridden.
        /// </summary>
        /// <param name="left">Left object.</param>
        /// <param name="right">Right object.</param>
        /// <returns>True if objects are not equal; otherwise, false.</returns>
        public static bool operator !=(Plane3 left, Plane3 right)
        {
            return !(left == right);
        }

        #endregion

        #region GetHashCode Methods

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is normalHash ^ (17 * dHash). Both
            // hashes use values rounded to HashCodeDecimalPlaces rather than the raw doubles that
            // Equals compares with tolerance.
            return Normal.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^ 17 * Ground.GetHashCodeInDecimalPlaces(D, GeometryPrecision.HashCodeDecimalPlaces);
        }

        #endregion

        #region Normalize Methods

        /// <summary>
        /// Normalize the plane and return a new plane object.
        /// </summary>
        public static Plane3 Normalize(Plane3 value)
        {
            double length = (value.Normal.X * value.Normal.X) + (value.Normal.Y * value.Normal.Y) + (value.Normal.Z * value.Normal.Z);
            Plane3 result = default;
            
            // A squared length near 1 means a length near 1, so the plane is copied unchanged. A
            // zero normal gives inv = +∞ and NaN components.
            if (length.AlmostEqual(1))
            {
                result.Normal = value.Normal;
                result.D = value.D;
                return result;
            }

            double inv = 1.0 / System.Math.Sqrt(length);
            result.Normal.X = value.Normal.X * inv;
            result.Normal.Y = value.Normal.Y * inv;
            result.Normal.Z = value.Normal.Z * inv;
            // D is scaled with the normal so the plane itself does not move: (0, 0, 2, -4) becomes
            // (0, 0, 1, -2), still z = 2.
            result.D = value.D * inv;

            return result;
        }

        /// <summary>
        /// Normalize the plane and return in out parameter.
        /// </summary>
        public static void Normalize(ref Plane3 value, out Plane3 result)
        {
            double length = (value.Normal.X * value.Normal.X) + (value.Normal.Y * value.Normal.Y) + (value.Normal.Z * value.Normal.Z);
            if (length.AlmostEqual(1))
            {
                result.Normal = value.Normal;
                result.D = value.D;
                return;
            }

            double inv = 1.0 / System.Math.Sqrt(length);
            result.Normal.X = value.Normal.X * inv;
            result.Normal.Y = value.Normal.Y * inv;
            result.Normal.Z = value.Normal.Z * inv;
            result.D = value.D * inv;
        }

        #endregion

        #region CreateReflection Methods

        /// <summary>
        /// Create a 3d reflection matrix.
        /// </summary>
        public static Matrix4D CreateReflection(Plane3 value)
        {
            // value is a copy, so normalizing it here leaves the caller's plane untouched.
            value.Normalize();
            double x = value.Normal.X;
            double y = value.Normal.Y;
            double z = value.Normal.Z;
            double x2 = -2.0 * x;
            double y2 = -2.0 * y;
            double z2 = -2.0 * z;

            Matrix4D matrix4d;
            // Builds I - 2nnᵀ for row vectors, with the translation -2Dn in the fourth row.
            // Example: plane z = 1 (n = (0, 0, 1), D = -1) gives M33 = -1 and M43 = 2, so z = 3
            // maps to -3 + 2 = -1.
            matrix4d.M11 = (x2 * x) + 1.0;
            matrix4d.M12 = y2 * x;
            matrix4d.M13 = z2 * x;
            matrix4d.M14 = 0.0;
            matrix4d.M21 = x2 * y;
            matrix4d.M22 = (y2 * y) + 1.0;
            matrix4d.M23 = z2 * y;
            matrix4d.M24 = 0.0;
            matrix4d.M31 = x2 * z;
            matrix4d.M32 = y2 * z;
            matrix4d.M33 = (z2 * z) + 1.0;
            matrix4d.M34 = 0.0;
            matrix4d.M41 = x2 * value.D;
            matrix4d.M42 = y2 * value.D;
            matrix4d.M43 = z2 * value.D;
            matrix4d.M44 = 1.0;
            return matrix4d;
        }

        /// <summary>
        /// Create a 3d reflection matrix.
        /// </summary>
        public static void CreateReflection(ref Plane3 value, out Matrix4D result)
        {
            Plane3 value2;

            Normalize(ref value, out value2);
            value.Normalize();
            double x = value2.Normal.X;
            double y = value2.Normal.Y;
            double z = value2.Normal.Z;
            double x2 = -2.0 * x;
            double y2 = -2.0 * y;
            double z2 = -2.0 * z;
            result.M11 = (x2 * x) + 1.0;
            result.M12 = y2 * x;
            result.M13 = z2 * x;
            result.M14 = 0.0;
            result.M21 = x2 * y;
            result.M22 = (y2 * y) + 1.0;
            result.M23 = z2 * y;
            result.M24 = 0.0;
            result.M31 = x2 * z;
            result.M32 = y2 * z;
            result.M33 = (z2 * z) + 1.0;
            result.M34 = 0.0;
            result.M41 = x2 * value2.D;
            result.M42 = y2 * value2.D;
            result.M43 = z2 * value2.D;
            result.M44 = 1.0;
        }

        #endregion

        #region CreateShadow Methods

        /// <summary>
        /// Creates a 3d shadow matrix.
        /// </summary>
        /// <param name="direction">The vector direction of the shadow shape.</param>
        /// <param name="plane">The target plane of the shadow shape.</param>
        /// <returns>The shadow shape matrix.</returns>
        public static Matrix4D CreateShadow(Vector3D direction, Plane3 plane)
        {
            Plane3 plane2;

            // The matrix is built from a normalized copy, so a plane with a non-unit normal still
            // gives the same shadow.
            Normalize(ref plane, out plane2);
            // With a unit normal n and direction l, the matrix maps a point p to (n·l)p - l(n·p +
            // D), with w = n·l. After division by w this is p moved along l until it reaches the
            // plane. A direction parallel to the plane makes n·l, and so w, zero.
            double dotValue = (plane2.Normal.X * direction.X) + (plane2.Normal.Y * direction.Y) + (plane2.Normal.Z * direction.Z);
            double num5 = -plane2.Normal.X;
            double num4 = -plane2.Normal.Y;
            double num3 = -plane2.Normal.Z;
            double num2 = -plane2.D;

            Matrix4D matrix4d;
            // Example: plane z = 0 and direction (0, 0, -1) give dotValue = -1. The point (1, 2,
            // 3, 1) maps to (-1, -2, 0, -1), which is (1, 2, 0) after division by w.
            matrix4d.M11 = (num5 * direction.X) + dotValue;
            matrix4d.M21 = num4 * direction.X;
            matrix4d.M31 = num3 * direction.X;
            matrix4d.M41 = num2 * direction.X;
            matrix4d.M12 = num5 * direction.Y;
            matrix4d.M22 = (num4 * direction.Y) + dotValue;
            matrix4d.M32 = num3 * direction.Y;
            matrix4d.M42 = num2 * direction.Y;
            matrix4d.M13 = num5 * direction.Z;
            matrix4d.M23 = num4 * direction.Z;
            matrix4d.M33 = (num3 * direction.Z) + dotValue;
            matrix4d.M43 = num2 * direction.Z;
            matrix4d.M14 = 0.0;
            matrix4d.M24 = 0.0;
            matrix4d.M34 = 0.0;
            matrix4d.M44 = dotValue;

            return matrix4d;
        }

        /// <summary>
        /// Creates a 3d shaodw matrix.
        /// </summary>
        /// <param name="direction">The vector direction of the shadow shape.</param>
        /// <param name="plane">The target plane of the shadow shape.</param>
        /// <param name="result">The shadow shape matrix.</param>
        public static void CreateShadow(ref Vector3D direction, ref Plane3 plane, out Matrix4D result)
        {
            Plane3 plane2;

            Normalize(ref plane, out plane2);
            double dotValue = (plane2.Normal.X * direction.X) + (plane2.Normal.Y * direction.Y) + (plane2.Normal.Z * direction.Z);
            double num5 = -plane2.Normal.X;
            double num4 = -plane2.Normal.Y;
            double num3 = -plane2.Normal.Z;
            double num2 = -plane2.D;
            result.M11 = (num5 * direction.X) + dotValue;
            result.M21 = num4 * direction.X;
            result.M31 = num3 * direction.X;
            result.M41 = num2 * direction.X;
            result.M12 = num5 * direction.Y;
            result.M22 = (num4 * direction.Y) + dotValue;
            result.M32 = num3 * direction.Y;
            result.M42 = num2 * direction.Y;
            result.M13 = num5 * direction.Z;
            result.M23 = num4 * direction.Z;
            result.M33 = (num3 * direction.Z) + dotValue;
            result.M43 = num2 * direction.Z;
            result.M14 = 0.0;
            result.M24 = 0.0;
            result.M34 = 0.0;
            result.M44 = dotValue;
        }

        #endregion

        #region GetOrthogonalPlaneVectors 

        /// <summary>
        /// Gets two vectors forming to an orthogonal system together with the input plane.
        /// </summary>
        /// <param name="plane"></param>
        /// <returns>The orthogonal system.</returns>
        public static (Vector3D first, Vector3D second) GetOrthogonalPlaneVectors(Plane3 plane) => GetOrthogonalPlaneVectors(plane.Normal);

        /// <summary>
        /// Gets two vectors forming to an orthogonal system together with the input plane normal.
        /// </summary>
        /// <param name="planeNormal"></param>
        /// <returns>The orthogonal system.</returns>
        public static (Vector3D first, Vector3D second) GetOrthogonalPlaneVectors(Vector3D planeNormal)
        {
            Vector3D abs = new Vector3D(System.Math.Abs(planeNormal.X), System.Math.Abs(planeNormal.Y), System.Math.Abs(planeNormal.Z));
            Vector3D unit;
            // Crossing with the axis of the smallest normal component keeps the cross product far
            // from zero. Ties go to X, then Y.
            if (abs.X <= abs.Y && abs.X <= abs.Z) unit = Vector3D.UnitX; else if (abs.Y <= abs.X && abs.Y <= abs.Z) unit = Vector3D.UnitY; else unit = Vector3D.UnitZ;

            // Neither vector is normalized. Example: normal (0, 0, 1) picks UnitX, giving first =
            // (0, 1, 0) and second = (-1, 0, 0). A zero normal yields two zero vectors.
            Vector3D first = Vector3D.Cross(planeNormal, unit);
            Vector3D second = Vector3D.Cross(planeNormal, first);

            return (first, second);
        }


        #endregion 

        #region IntersectionPoint methods 

        /// <summary>
        /// Calculates point of intersection of three planes.
        /// </summary>
        public static Vector3D IntersectionPoint(ref Plane3 a, ref Plane3 b, ref Plane3 c)
        {
            Vector3D v1, v2, v3;

            Vector3D.Cross(ref b.Normal, ref c.Normal, out v1);
            // cdet is the negated triple product n1 · (n2 × n3). It is zero when the three normals
            // are coplanar and there is no single common point; the divisions below then yield
            // infinities or NaN.
            double cdet; Vector3D.Dot(ref a.Normal, ref v1, out cdet); cdet = -cdet;

            Vector3D.Cross(ref c.Normal, ref a.Normal, out v2);

            Vector3D.Cross(ref a.Normal, ref b.Normal, out v3);

            // Example: the planes x = 1, y = 2 and z = 3 (unit axis normals, D = -1, -2, -3) give
            // cross products along X, Y and Z. Their weighted sum is (-1, -2, -3), and dividing by
            // cdet = -1 gives the point (1, 2, 3).
            Vector3D ret = a.D * v1 + b.D * v2 + c.D * v3;
            ret.X /= cdet;
            ret.Y /= cdet;
            ret.Z /= cdet;

            return ret;
        }

        #endregion 



        #region TryCalculateBestFitPlane Methods

        /// <summary>
        /// Computes the best fit plane for a given set of points.
        /// </summary>
        /// <param name="points">List of points for which to calculate the best fit plane.</param>
        /// <param name="plane">Best fit <see cref="Plane3"/>.</param>
        /// <returns><c>true</c> if and only if the plane is not all <c>NaN</c>.</returns>
        public static bool TryCalculateBestFitPlane(IList<IPoint3> points, out Plane3 plane)
        {
            double parA, parB, parC, parD;
            Vector3D normal;
            if (!TryCalculateBestFitPlane(points, out parA, out parB, out parC, out parD, out normal))
            {
                plane = default;

                return false;
            }
            // The plane keeps the raw coefficients, so its normal is generally not of unit length.
            // Normalize it before treating Distance as a length.
            plane = new Plane3(parA, parB, parC, parD);
            return true;
        }

        /// <summary>
        /// Computes the best fit plane for a given set of points. This code relies on the MathNet library 
        /// to perform singular value decomposition (SVD).
        /// </summary>
        /// <param name="points">List of points for which to calculate the best fit plane.</param>
        /// <param name="parA">A component of the plane in the form Ax + By + Cz + D = 0.</param>
        /// <param name="parB">B component of the plane in the form Ax + By + Cz + D = 0.</param>
        /// <param name="parC">C component of the plane in the form Ax + By + Cz + D = 0.</param>
        /// <param name="parD">D component of the plane in the form Ax + By + Cz + D = 0.</param>
        /// <param name="normal">The normal of the plane.</param>
        /// <returns>True if and only if the plane is not all <c>NaN</c>.</returns>
        public static bool TryCalculateBestFitPlane(IList<IPoint3> points, out double parA, out double parB, out double parC, out double parD, out Vector3D normal)
        {
            normal = Vector3D.Zero;

            // Each row holds a point's three indexed components followed by 1. A times (a, b, c,
            // d) then gives every point's residual a·x + b·y + c·z + d.
            Matrix<double> A = Matrix<double>.Build.Dense(points.Count, 4, (i, j) => j < 3 ? points[i][j] : 1d);
            var svd = A.Svd(true);
            
            parA = double.NaN;
            parB = double.NaN;
            parC = double.NaN;
            // With no decomposition, A, B and C stay NaN, so the method returns false whatever D
            // holds.
            parD = 1d;
            
            if (svd?.VT != null)  // Is null just in theory https://github.com/mathnet/mathnet-numerics/issues/508
            {
                // With singular values in descending order, row 3 of VT is the right singular
                // vector for the smallest one. It is the unit 4-vector (a, b, c, d) that minimises
                // the summed squared residuals.
                parA = svd.VT.At(3, 0);
                parB = svd.VT.At(3, 1);
                parC = svd.VT.At(3, 2);
                parD = svd.VT.At(3, 3);

                var aSqr = parA * parA; var bSqr = parB * parB; var cSqr = parC * parC;
                // The 4-vector is unit length, not (a, b, c), so the normal is rescaled
                // separately. parA to parD stay as returned.
                var norm = System.Math.Sqrt(aSqr + bSqr + cSqr);

                normal = new Vector3D(parA / norm, parB / norm, parC / norm);
            }

            return !(double.IsNaN(parA) || double.IsNaN(parB) || double.IsNaN(parC) || double.IsNaN(parD));
        }

        #endregion

        #region Distance to point computations

        /// <summary>
        /// Calculates the distance from a 3D point to the plane. If the point is behind 
        /// the plane the returned distance is negative. If the point is on the plane (with a small numerical imprecision),
        /// the returned distance is zero. If the point is in front of the plane, the returned distance is positive.
        /// </summary>
        public double Distance(Vector3D value)
        {
            // The signed distance is a true length only for a unit normal. For (0, 0, 2, -2), the
            // plane z = 1, the point (0, 0, 3) gives 4, not 2.
            return this.Normal.X * value.X + this.Normal.Y * value.Y + this.Normal.Z * value.Z + this.D;
        }

        /// <summary>
        /// Calculates the distance from a 3D point to the plane. If the point is behind 
        /// the plane the returned distance is negative. If the point is on the plane (with a small numerical imprecision),
        /// the returned distance is zero. If the point is in front of the plane, the returned distance is positive.
        /// </summary>
        public void Distance(ref Vector3D value, out double result)
        {
            result = this.Normal.X * value.X + this.Normal.Y * value.Y + this.Normal.Z * value.Z + this.D;
        }

        #endregion

        #region Dot Methods

        /// <summary>
        /// Calculates the dot product of a specified Math.Vector4D and this plane.
        /// </summary>
        public double Dot(Vector4D value)
        {
            // With W = 1 this equals Distance of the point; with W = 0 it equals DotNormal of the
            // direction.
            return (this.Normal.X * value.X) + (this.Normal.Y * value.Y) + (this.Normal.Z * value.Z) + (this.D * value.W);
        }

        /// <summary>
        /// Calculates the dot product of a specified Math.Vector4D and this plane.
        /// </summary>
        public void Dot(ref Vector4D value, out double result)
        {
            result = (this.Normal.X * value.X) + (this.Normal.Y * value.Y) + (this.Normal.Z * value.Z) + (this.D * value.W);
        }

        /// <summary>
        /// Returns the dot product of a specified three-dimensional vector and the Normal vector of this plane.
        /// The distance (D) value of the plane is not included in the calculation.
        /// </summary>
        public double DotNormal(Vector3D value)
        {
            return (this.Normal.X * value.X) + (this.Normal.Y * value.Y) + (this.Normal.Z * value.Z);
        }

        /// <summary>
        /// Returns the dot product of a specified three-dimensional vector and the Normal vector of this plane.
        /// The distance (D) value of the plane is not included in the calculation.
        /// </summary>
        public void DotNormal(ref Vector3D value, out double result)
        {
            result = (this.Normal.X * value.X) + (this.Normal.Y * value.Y) + (this.Normal.Z * value.Z);
        }

        #endregion

        #region Transform Methods

        /// <summary>
        /// Transforms a normalized plane by a Math.Matrix4D.
        /// </summary>
        public static Plane3 Transform(Plane3 plane, Matrix4D matrix)
        {
            Matrix4D inv;
            // A plane maps by the inverse of the point transform. For row-vector points p' = pM,
            // the coefficients become M⁻¹ applied to (A, B, C, D) as a column. The result is not
            // renormalized, so a scaling matrix leaves a normal of non-unit length.
            Matrix4D.Invert(ref matrix, out inv);

            var x = plane.Normal.X;
            var y = plane.Normal.Y;
            var z = plane.Normal.Z;
            var w = plane.D;

            Plane3 result = default;
            result.Normal.X = x * inv.M11 + y * inv.M12 + z * inv.M13 + w * inv.M14;
            result.Normal.Y = x * inv.M21 + y * inv.M22 + z * inv.M23 + w * inv.M24;
            result.Normal.Z = x * inv.M31 + y * inv.M32 + z * inv.M33 + w * inv.M34;
            result.D = x * inv.M41 + y * inv.M42 + z * inv.M43 + w * inv.M44;
            return result;
        }

        /// <summary>
        /// Transforms a normalized plane by a Math.Matrix4D.
        /// </summary>
        public static void Transform(ref Plane3 plane, ref Matrix4D matrix, out Plane3 result)
        {
            Matrix4D inv;
            Matrix4D.Invert(ref matrix, out inv);

            var x = plane.Normal.X;
            var y = plane.Normal.Y;
            var z = plane.Normal.Z;
            var w = plane.D;

            result.Normal.X = x * inv.M11 + y * inv.M12 + z * inv.M13 + w * inv.M14;
            result.Normal.Y = x * inv.M21 + y * inv.M22 + z * inv.M23 + w * inv.M24;
            result.Normal.Z = x * inv.M31 + y * inv.M32 + z * inv.M33 + w * inv.M34;
            result.D = x * inv.M41 + y * inv.M42 + z * inv.M43 + w * inv.M44;
        }

        /// <summary>
        /// Transforms a normalized plane by a Quaternion rotation.
        /// </summary>
        public static Plane3 Transform(Plane3 plane, Quaternion4D rotation)
        {
            // Only the normal is rotated, by the quaternion's rotation matrix. D is kept because a
            // rotation about the origin keeps the plane's distance from the origin. The 1 - 2y² -
            // 2z² style diagonal terms hold only for a unit quaternion.
            var x2 = rotation.X + rotation.X;
            var y2 = rotation.Y + rotation.Y;
            var z2 = rotation.Z + rotation.Z;
            var wx = rotation.W * x2;
            var wy = rotation.W * y2;
            var wz = rotation.W * z2;
            var xx = rotation.X * x2;
            var xy = rotation.X * y2;
            var xz = rotation.X * z2;
            var yy = rotation.Y * y2;
            var yz = rotation.Y * z2;
            var zz = rotation.Z * z2;

            var x = plane.Normal.X;
            var y = plane.Normal.Y;
            var z = plane.Normal.Z;

            Plane3 result = default;
            result.Normal.X = x * (1.0 - yy - zz) + y * (xy - wz) + z * (xz + wy);
            result.Normal.Y = x * (xy + wz) + y * (1.0 - xx - zz) + z * (yz - wx);
            result.Normal.Z = x * (xz - wy) + y * (yz + wx) + z * (1.0 - xx - yy);
            result.D = plane.D;
            return result;
        }

        /// <summary>
        /// Transforms a normalized plane by a Quaternion rotation.
        /// </summary>
        public static void Transform(ref Plane3 plane, ref Quaternion4D rotation, out Plane3 result)
        {
            var x2 = rotation.X + rotation.X;
            var y2 = rotation.Y + rotation.Y;
            var z2 = rotation.Z + rotation.Z;
            var wx = rotation.W * x2;
            var wy = rotation.W * y2;
            var wz = rotation.W * z2;
            var xx = rotation.X * x2;
            var xy = rotation.X * y2;
            var xz = rotation.X * z2;
            var yy = rotation.Y * y2;
            var yz = rotation.Y * z2;
            var zz = rotation.Z * z2;

            var x = plane.Normal.X;
            var y = plane.Normal.Y;
            var z = plane.Normal.Z;

            result.Normal.X = x * (1.0 - yy - zz) + y * (xy - wz) + z * (xz + wy);
            result.Normal.Y = x * (xy + wz) + y * (1.0 - xx - zz) + z * (yz - wx);
            result.Normal.Z = x * (xz - wy) + y * (yz + wx) + z * (1.0 - xx - yy);
            result.D = plane.D;
        }

        #endregion

        #region Intersects

        /// <summary>
        /// Determines the position of the 3D axis aligned box relative to the plane.
        /// </summary>
        /// <param name="axisAlignedBox">The box to check against.</param>
        /// <returns>The location of the box relative to the plane.</returns>
        public PlaneIntersectionKind Intersects(AxisAlignedBox axisAlignedBox)
        {
            Vector3D p;
            // p is the box corner lowest along the normal and n the highest. If even the lowest
            // corner is in front, the whole box is; if even the highest is behind, the whole box
            // is. A corner exactly on the plane counts as Intersecting.
            p.X = Normal.X >= 0.0 ? axisAlignedBox.Min.X : axisAlignedBox.Max.X;
            p.Y = Normal.Y >= 0.0 ? axisAlignedBox.Min.Y : axisAlignedBox.Max.Y;
            p.Z = Normal.Z >= 0.0 ? axisAlignedBox.Min.Z : axisAlignedBox.Max.Z;
            Vector3D n;
            n.X = Normal.X >= 0.0 ? axisAlignedBox.Max.X : axisAlignedBox.Min.X;
            n.Y = Normal.Y >= 0.0 ? axisAlignedBox.Max.Y : axisAlignedBox.Min.Y;
            n.Z = Normal.Z >= 0.0 ? axisAlignedBox.Max.Z : axisAlignedBox.Min.Z;
            var num = Normal.X * p.X + Normal.Y * p.Y + Normal.Z * p.Z;
            if (num + D > 0.0)
            {
                return PlaneIntersectionKind.Front;
            }

            if (Normal.X * n.X + Normal.Y * n.Y + Normal.Z * n.Z + D < 0.0)
            {
                return PlaneIntersectionKind.Back;
            }
            return PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Determines the position of the 3D axis aligned box relative to the plane.
        /// </summary>
        /// <param name="axisAlignedBox">The box to check against.</param>
        /// <param name="result">The location of the box relative to the plane.</param>
        public void Intersects(ref AxisAlignedBox axisAlignedBox, out PlaneIntersectionKind result)
        {
            Vector3D p;
            p.X = Normal.X >= 0.0 ? axisAlignedBox.Min.X : axisAlignedBox.Max.X;
            p.Y = Normal.Y >= 0.0 ? axisAlignedBox.Min.Y : axisAlignedBox.Max.Y;
            p.Z = Normal.Z >= 0.0 ? axisAlignedBox.Min.Z : axisAlignedBox.Max.Z;
            Vector3D n;
            n.X = Normal.X >= 0.0 ? axisAlignedBox.Max.X : axisAlignedBox.Min.X;
            n.Y = Normal.Y >= 0.0 ? axisAlignedBox.Max.Y : axisAlignedBox.Min.Y;
            n.Z = Normal.Z >= 0.0 ? axisAlignedBox.Max.Z : axisAlignedBox.Min.Z;
            var num = Normal.X * p.X + Normal.Y * p.Y + Normal.Z * p.Z;
            if (num + D > 0.0)
            {
                result = PlaneIntersectionKind.Front;
                return;
            }

            if (Normal.X * n.X + Normal.Y * n.Y + Normal.Z * n.Z + D < 0.0)
            {
                result = PlaneIntersectionKind.Back;
                return;
            }
            result = PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Determines the position of the 3D sphere relative to the plane.
        /// </summary>
        /// <param name="sphere">The sphere to check against.</param>
        /// <returns>The location of the sphere relative to the plane.</returns>
        public PlaneIntersectionKind Intersects(Sphere3 sphere)
        {
            var num = sphere.Center.X * Normal.X + sphere.Center.Y * Normal.Y + sphere.Center.Z * Normal.Z + D;
            // Compares the signed centre distance with the radius, which is a length only for a
            // unit normal. A tangent sphere counts as Intersecting.
            if (num > sphere.Radius)
            {
                return PlaneIntersectionKind.Front;
            }

            if (num < -sphere.Radius)
            {
                return PlaneIntersectionKind.Back;
            }
            return PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Determines the position of the 3D sphere relative to the plane.
        /// </summary>
        /// <param name="sphere">The sphere to check against.</param>
        /// <param name="result">The location of the sphere relative to the plane.</param>
        public void Intersects(ref Sphere3 sphere, out PlaneIntersectionKind result)
        {
            var num = sphere.Center.X * Normal.X + sphere.Center.Y * Normal.Y + sphere.Center.Z * Normal.Z + D;
            if (num > sphere.Radius)
            {
                result = PlaneIntersectionKind.Front;
                return;
            }

            if (num < -sphere.Radius)
            {
                result = PlaneIntersectionKind.Back;
                return;
            }
            result = PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Finds intersection point between plane and line. If line is parallel to the plane or if they don't intersect then NaN
        /// is returned as intersection point.
        /// </summary>
        /// <param name="p0">Point where the segment to check intersection with starts.</param>
        /// <param name="p1">Point where the segment to check intersection with ends.</param>
        /// <param name="i">Resulting point of intersection.</param>
        /// <returns>Intersection type of the plane relative to the segment.</returns>
        public PlaneIntersectionKind Intersects(Vector3D p0, Vector3D p1, out Vector3D i)
        {
            Distance(ref p0, out double pd0);
            Distance(ref p1, out double pd1);

            // Endpoints on the same side do not count as a crossing, and neither does an endpoint
            // within 1e-12 of the plane. A segment that only touches the plane is therefore
            // reported as Front or Back, never Intersecting.
            if (((pd0 * pd1 > 1e-12) || System.Math.Abs(pd0) < 1e-12) || System.Math.Abs(pd1) < 1e-12)
            {
                i = Vector3D.NaN;

                // The side reported is that of the endpoint farther from the plane. A segment
                // touching the plane at one end takes the side of its other end.
                return System.Math.Abs(pd0) > System.Math.Abs(pd1) ? 
                    pd0 < 0f ? PlaneIntersectionKind.Back : PlaneIntersectionKind.Front : 
                    pd1 < 0f ? PlaneIntersectionKind.Back : PlaneIntersectionKind.Front;
            }

            // Linear interpolation of the signed distances. For pd0 = 2 and pd1 = -6, alpha = 2 /
            // 8 = 0.25, a quarter of the way from p0 to p1.
            double alpha = pd0 / (pd0 - pd1);
            i = p0 + alpha * (p1 - p0);

            return PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Finds intersection point between plane and line. If line is parallel to the plane or if they don't intersect then NaN
        /// is returned as intersection point.
        /// </summary>
        /// <param name="p0">Point where the segment to check intersection with starts.</param>
        /// <param name="p1">Point where the segment to check intersection with ends.</param>
        /// <param name="result">Intersection type of the plane relative to the segment.</param>
        /// <param name="i">Resulting point of intersection.</param>
        public void Intersects(ref Vector3D p0, ref Vector3D p1, out PlaneIntersectionKind result, out Vector3D i)
        {
            Distance(ref p0, out double pd0);
            Distance(ref p1, out double pd1);

            if (((pd0 * pd1 > 1e-12) || System.Math.Abs(pd0) < 1e-12) || System.Math.Abs(pd1) < 1e-12)
            {
                i = Vector3D.NaN;

                result = (System.Math.Abs(pd0) > System.Math.Abs(pd1)) ?
                            ((pd0 < 0f) ? PlaneIntersectionKind.Back : PlaneIntersectionKind.Front) :
                            ((pd1 < 0f) ? PlaneIntersectionKind.Back : PlaneIntersectionKind.Front);
                
                return;
            }

            double alpha = pd0 / (pd0 - pd1);
            i = p0 + alpha * (p1 - p0);

            result = PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Determines the position of the 3D triangle relative to the plane and the exact position of the intersection when the triangle is intersecting the plane.
        /// </summary>
        /// <param name="triangle">The triangle to check against; can be null.</param>
        /// <param name="ab">The position of the line AB relative to this plane.</param>
        /// <param name="bc">The position of the line BC relative to this plane.</param>
        /// <param name="ca">The position of the line CA relative to this plane.</param>
        /// <param name="s">The segment of the intersection. The position of <see cref="Segment3.P0"/> and <see cref="Segment3.P1"/> are arbitrary.</param>
        /// <returns>The intersection type of the plane relative to the specified triangle.</returns>
        public PlaneIntersectionKind Intersects(Triangle triangle, out PlaneIntersectionKind ab, out PlaneIntersectionKind bc, out PlaneIntersectionKind ca, out Segment3 s)
        {
            if (triangle == null)
            {
                throw new ArgumentNullException("triangle");
            }

            var a = Point3.ToVector3(triangle.A);
            var b = Point3.ToVector3(triangle.B);
            var c = Point3.ToVector3(triangle.C);
            Vector3D v1, v2, v3;

            Intersects(ref a, ref b, out ab, out v1);
            Intersects(ref b, ref c, out bc, out v2);
            Intersects(ref c, ref a, out ca, out v3);

            // Crossed edges are paired in a fixed order, so s runs AB to BC, AB to CA, or BC to
            // CA. The split overload depends on that order.
            if (ab == PlaneIntersectionKind.Intersecting)
            {
                if (bc == PlaneIntersectionKind.Intersecting)
                {
                    s = new Segment3(v1, v2);
                    return PlaneIntersectionKind.Intersecting;
                }
                if (ca == PlaneIntersectionKind.Intersecting)
                {
                    s = new Segment3(v1, v3);
                    return PlaneIntersectionKind.Intersecting;
                }
            }
            else
            {
                if (bc == PlaneIntersectionKind.Intersecting && ca == PlaneIntersectionKind.Intersecting)
                {
                    s = new Segment3(v2, v3);
                    return PlaneIntersectionKind.Intersecting;
                }
            }

            // With fewer than two crossed edges, s collapses to v1 at both ends, which is NaN
            // unless AB was crossed. The kind reported is that of AB alone.
            s = new Segment3(v1, v1);
            return ab;
        }

        /// <summary>
        /// Determines the position of the 3D triangle relative to the plane and splits it into two spatially relative lists of triangles.
        /// </summary>
        /// <param name="triangle">The triangle to check against; can be null.</param>
        /// <param name="front">The split by the plane, if any, smaller triangles appearing in <see cref="PlaneIntersectionKind.Front"/> of it.</param>
        /// <param name="back">The split by the plane, if any, smaller triangles appearing in <see cref="PlaneIntersectionKind.Back"/> of it.</param>
        /// <returns>The intersection type of the plane relative to the specified triangle.</returns>
        public PlaneIntersectionKind Intersects(Triangle triangle, out List<Triangle> front, out List<Triangle> back)
        {
            if (triangle == null)
            {
                throw new ArgumentNullException("triangle");
            }

            // A capacity of 2 is the most either list receives: one side gets the corner triangle,
            // the other the two halves of the quadrilateral.
            front = new List<Triangle>(2);
            back = new List<Triangle>(2);

            PlaneIntersectionKind ab, bc, ca;
            Segment3 s;

            if (Intersects(triangle, out ab, out bc, out ca, out s) == PlaneIntersectionKind.Intersecting)
            {
                // A plane that cuts the interior crosses exactly two edges. Each branch handles
                // one edge pair: it cuts off the lone vertex's corner as one triangle and splits
                // the remaining quadrilateral into two.
                if (ab == PlaneIntersectionKind.Intersecting)
                {
                    if (bc == PlaneIntersectionKind.Intersecting)
                    {
                        // Here s.P0 lies on AB and s.P1 on BC, so first is the corner at B, and
                        // second and third cover the quadrilateral A, P0, P1, C.
                        Triangle first = new Triangle(new Point3(s.P0, DimensionKind.XYZ), triangle.B, new Point3(s.P1, DimensionKind.XYZ), DimensionKind.XYZ);
                        Triangle second = new Triangle(triangle.A, new Point3(s.P0, DimensionKind.XYZ), triangle.C, DimensionKind.XYZ);
                        Triangle third = new Triangle(new Point3(s.P0, DimensionKind.XYZ), new Point3(s.P1, DimensionKind.XYZ), triangle.C, DimensionKind.XYZ);

                        // CA is not crossed, so its kind is the side shared by A and C. B, and
                        // therefore first, lies on the other side.
                        if (ca == PlaneIntersectionKind.Front)
                        {
                            back.Add(first);
                            front.Add(second);
                            front.Add(third);
                        }
                        else
                        {
                            front.Add(first);
                            back.Add(second);
                            back.Add(third);
                        }
                        return PlaneIntersectionKind.Intersecting;
                    }

                    if (ca == PlaneIntersectionKind.Intersecting)
                    {
                        // Here s.P0 lies on AB and s.P1 on CA, so first is the corner at A and the
                        // other two cover P0, B, C, P1. BC gives the side of B and C.
                        Triangle first = new Triangle(triangle.A, new Point3(s.P0, DimensionKind.XYZ), new Point3(s.P1, DimensionKind.XYZ), DimensionKind.XYZ);
                        Triangle second = new Triangle(new Point3(s.P0, DimensionKind.XYZ), triangle.B, triangle.C, DimensionKind.XYZ);
                        Triangle third = new Triangle( new Point3(s.P0, DimensionKind.XYZ), triangle.C, new Point3(s.P1, DimensionKind.XYZ), DimensionKind.XYZ);

                        if (bc == PlaneIntersectionKind.Front)
                        {
                            back.Add(first);
                            front.Add(second);
                            front.Add(third);
                        }
                        else
                        {
                            front.Add(first);
                            back.Add(second);
                            back.Add(third);
                        }

                        return PlaneIntersectionKind.Intersecting;
                    }
                }
                else
                {
                    if (bc == PlaneIntersectionKind.Intersecting && ca == PlaneIntersectionKind.Intersecting)
                    {
                        // Here s.P0 lies on BC and s.P1 on CA, so first is the corner at C and the
                        // other two cover B, A, P1, P0. AB gives the side of A and B.
                        Triangle first = new Triangle(triangle.C, new Point3(s.P1, DimensionKind.XYZ), new Point3(s.P0, DimensionKind.XYZ), DimensionKind.XYZ);
                        Triangle second = new Triangle(triangle.B, new Point3(s.P0, DimensionKind.XYZ), triangle.A, DimensionKind.XYZ);
                        Triangle third = new Triangle(new Point3(s.P0, DimensionKind.XYZ), new Point3(s.P1, DimensionKind.XYZ), triangle.A, DimensionKind.XYZ);

                        if (ab == PlaneIntersectionKind.Front)
                        {
                            back.Add(first);
                            front.Add(second);
                            front.Add(third);
                        }
                        else
                        {
                            front.Add(first);
                            back.Add(second);
                            back.Add(third);
                        }

                        return PlaneIntersectionKind.Intersecting;
                    }
                }
            }
           
            // Both lists stay empty unless the triangle is cut. A triangle wholly in front or
            // behind is reported only through this return value, taken from edge AB.
            return ab;
        }

        #endregion

        #region Miscellaneous Methods

        /// <summary>
        /// Changes the coefficients of the normal vector of the plane to make it of unit length.
        /// </summary>
        public void Normalize()
        {
            double length = Normal.X * Normal.X + Normal.Y * Normal.Y + Normal.Z * Normal.Z;
            // A fixed tolerance on the squared length, separate from the AlmostEqual tolerance of
            // the static overloads.
            if (System.Math.Abs(length - 1) < 1.1920929e-07)
            {
                return;
            }

            double inv = 1.0 / System.Math.Sqrt(length);
            Normal.X = Normal.X * inv;
            Normal.Y = Normal.Y * inv;
            Normal.Z = Normal.Z * inv;
            D = D * inv;
        }

        /// <summary>
        /// Projects specified point to plane along plane's normal vector.
        /// </summary>
        public Vector3D Project(Vector3D point)
        {
            Distance(ref point, out double dist);

            // The result lands exactly on the plane only for a unit normal. Example: z = 1 written
            // as (0, 0, 1, -1) takes (1, 2, 5) to (1, 2, 1); written as (0, 0, 2, -2) it gives (1,
            // 2, -11).
            return point - dist * Normal;
        }

        /// <summary>
        /// Projects specified point to plane along plane's normal vector.
        /// </summary>
        public void Project(ref Vector3D point, out Vector3D projected)
        {
            Distance(ref point, out double dist);

            projected = point - dist * Normal;
        }

        /// <summary>
        /// Projects specified point to plane along plane's normal vector.
        /// </summary>
        public Vector3D Project(IPoint3 point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            var pointVector = Point3.ToVector3(point);

            Distance(ref pointVector, out double dist);

            return pointVector - dist * Normal;
        }

        #endregion

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            // Doubled braces emit literal ones around the text.
            return string.Format(currentCulture, "{{Normal:{0} D:{1}}}", new object[] { this.Normal.ToString(), this.D.ToString(currentCulture) });
        }
    }
}
