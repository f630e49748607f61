using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.CodeContracts;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geometry
{
  /// <summary>
  /// Represents a plane.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Complies with the XNA design guidelines.")]
  [SuppressMessage("Sonarqube", "S2437", Justification = "Complies with the XNA design guidelines.")]
  [SuppressMessage("Sonarqube", "S2234", Justification = "Decision taken for API consistency.")]
  [SuppressMessage("Sonarqube", "S2345", Justification = "Decision taken for API consistency.")]
  [Serializable]
  public partial struct Plane3 : IEquatable<Plane3>
  {
    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of <see cref="Plane3"/>.
    /// </summary>
    /// <param name="a">The X component of the normal of the plane.</param>
    /// <param name="b">The Y component of the normal of the plane.</param>
    /// <param name="c">The Z component of the normal of the plane.</param>
    /// <param name="d">The D component of the normal of the plane.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Plane3(double a, double b, double c, double d) :
      this(new Vector3D(a, b, c), d)
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Plane3"/>.
    /// </summary>
    /// <param name="normal">The normal of the plane.</param>
    /// <param name="d">The distance from the origin.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Plane3(Vector3D normal, double d)
    {
      Normal = normal;
      D = d;
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">A Vector 4D that contains the normal and D components of the plane.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Plane3(Vector4D value) :
      this(new Vector3D(value.X, value.Y, value.Z), value.W)
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Plane3"/>.
    /// </summary>
    /// <param name="point1">The first point of the plane.</param>
    /// <param name="point2">The second point of the plane.</param>
    /// <param name="point3">The third point of the plane.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Plane3(Vector3D point1, Vector3D point2, Vector3D point3)
    {
      var ab = point2 - point1;
      var ac = point3 - point1;

      // The normal follows the right-hand rule on point1→point2→point3, so swapping two points
      // flips the normal and the sign of D. Collinear or coincident points give a zero cross
      // product, whose normalization is left to Vector3D.Normalize.
      var cross = Sprout.Math.Vector3D.Cross(ab, ac);
      var normalized = Sprout.Math.Vector3D.Normalize(cross);

      Normal = normalized;
      // D is chosen so that Dot(Normal, p) + D is zero for point1; with the normal (0, 0, 1) and
      // point1 (0, 0, 5), D is -5.
      D = -Sprout.Math.Vector3D.Dot(normalized, point1);
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Plane3"/>.
    /// </summary>
    /// <param name="point1">The first point of the plane.</param>
    /// <param name="point2">The second point of the plane.</param>
    /// <param name="point3">The third point of the plane.</param>
    /// <exception cref="ArgumentNullException"><paramref name="point1"/> is <see langword="null"/>, or <paramref name="point2"/> is <see langword="null"/>, or <paramref name="point3"/> is <see langword="null"/>.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Plane3(IPoint3 point1, IPoint3 point2, IPoint3 point3)
    {
      // The null checks must come first because every later step dereferences the points.
      Contract.Requires<ArgumentNullException>(point1 != null);
      Contract.Requires<ArgumentNullException>(point2 != null);
      Contract.Requires<ArgumentNullException>(point3 != null);

      // Each point is converted to a vector before subtracting, and point1 is converted again for
      // D below; the result is the same as with the Vector3D overload.
      var ab = point2.ToVector3() - point1.ToVector3();
      var ac = point3.ToVector3() - point1.ToVector3();

      var cross = Sprout.Math.Vector3D.Cross(ab, ac);
      var normalized = Sprout.Math.Vector3D.Normalize(cross);

      Normal = normalized;
      D = -Sprout.Math.Vector3D.Dot(normalized, point1.ToVector3());
    }

    #endregion
    #region Custom operator(s)

    /// <summary>
    /// Indicates whether the specified <paramref name="left"/> plane equals the specified <paramref name="right"/> plane.
    /// </summary>
    /// <param name="left">The plane to compare.</param>
    /// <param name="right">The other plane to compare.</param>
    /// <returns>True if <paramref name="left"/> equals the <paramref name="right"/> plane; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static bool operator ==(Plane3 left, Plane3 right) =>
      Planes.AreEqual(left.Normal.X, right.Normal.X) && Planes.AreEqual(left.Normal.Y, right.Normal.Y) &&
      Planes.AreEqual(left.Normal.Z, right.Normal.Z) && Planes.AreEqual(left.D, right.D);

    /// <summary>
    /// Indicates whether the specified <paramref name="left"/> plane does not equal the specified <paramref name="right"/> plane.
    /// </summary>
    /// <param name="left">The plane to compare.</param>
    /// <param name="right">The other plane to compare.</param>
    /// <returns>True if <paramref name="left"/> does not equal the <paramref name="right"/> plane; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static bool operator !=(Plane3 left, Plane3 right) =>
      !Planes.AreEqual(left.Normal.X, right.Normal.X) || !Planes.AreEqual(left.Normal.Y, right.Normal.Y) ||
      !Planes.AreEqual(left.Normal.Z, right.Normal.Z) || !Planes.AreEqual(left.D, right.D);

    #endregion
    #region Method(s) - Public

    /// <summary>
    /// Creates a 4x4 reflection <see cref="Matrix4D"/> from a specified <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Plane3"/>.</param>
    /// <returns>A 4x4 reflection <see cref="Matrix4D"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static Matrix4D CreateReflection(Plane3 value)
    {
      // The normal is normalized for the rotational part, but the translation row uses the stored
      // D unscaled, so a plane whose normal is not unit length gives a translation that is off by
      // that length.
      var planeNormal = value.Normal;
      var normalized = Sprout.Math.Vector3D.Normalize(planeNormal);

      // Row-vector layout: the upper 3x3 is I - 2nnᵀ and the last row carries the translation
      // -2nD. For the plane z = 0, the matrix maps (x, y, z) to (x, y, -z).
      return new Matrix4D(
        1 - 2 * normalized.X * normalized.X, -2 * normalized.X * normalized.Y, -2 * normalized.X * normalized.Z, 0,
        -2 * normalized.Y * normalized.X, 1 - 2 * normalized.Y * normalized.Y, -2 * normalized.Y * normalized.Z, 0,
        -2 * normalized.Z * normalized.X, -2 * normalized.Z * normalized.Y, 1 - 2 * normalized.Z * normalized.Z, 0,
        -2 * normalized.X * value.D, -2 * normalized.Y * value.D, -2 * normalized.Z * value.D, 1);
    }

    /// <summary>
    /// Creates a 4x4 reflection <see cref="Matrix4D"/> from a specified <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Plane3"/>.</param>
    /// <param name="result">When the method completes, contains the matrix transformation for this <see cref="Plane3"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static void CreateReflection(ref Plane3 value, out Matrix4D result)
    {
      // This is the same computation as the returning overload; keep the two in step when either
      // changes.
      var planeNormal = value.Normal;
      var normalized = Sprout.Math.Vector3D.Normalize(planeNormal);

      result = new Matrix4D(
        1 - 2 * normalized.X * normalized.X, -2 * normalized.X * normalized.Y, -2 * normalized.X * normalized.Z, 0,
        -2 * normalized.Y * normalized.X, 1 - 2 * normalized.Y * normalized.Y, -2 * normalized.Y * normalized.Z, 0,
        -2 * normalized.Z * normalized.X, -2 * normalized.Z * normalized.Y, 1 - 2 * normalized.Z * normalized.Z, 0,
        -2 * normalized.X * value.D, -2 * normalized.Y * value.D, -2 * normalized.Z * value.D, 1);
    }

    /// <summary>
    /// Creates a 4x4 shadow <see cref="Matrix4D"/> from a specified <see cref="Plane3"/>.
    /// </summary>
    /// <param name="direction">The source <see cref="Vector3D"/>.</param>
    /// <param name="plane">The source <see cref="Plane3"/>.</param>
    /// <returns>A 4x4 shadow <see cref="Matrix4D"/> from a specified <see cref="Plane3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static Matrix4D CreateShadow(Vector3D direction, Plane3 plane)
    {
      var planeNormal = plane.Normal;
      // Only the dot uses the normalized normal, while the matrix entries use the raw normal and
      // D, so the two agree only when the normal is already unit length.
      var dot = Sprout.Math.Vector3D.Dot(Sprout.Math.Vector3D.Normalize(planeNormal), direction);

      // The diagonal is dot - direction·normal and the last row is -direction·D, which together
      // project points along the direction onto the plane. A direction parallel to the plane makes
      // dot zero and collapses the W column.
      return new Matrix4D(
        dot - direction.X * planeNormal.X, -direction.Y * planeNormal.X, -direction.Z * planeNormal.X, 0,
        -direction.X * planeNormal.Y, dot - direction.Y * planeNormal.Y, -direction.Z * planeNormal.Y, 0,
        -direction.X * planeNormal.Z, -direction.Y * planeNormal.Z, dot - direction.Z * planeNormal.Z, 0,
        -direction.X * plane.D, -direction.Y * plane.D, -direction.Z * plane.D, dot);
    }

    /// <summary>
    /// Creates a 4x4 shadow <see cref="Matrix4D"/> from a specified <see cref="Plane3"/>.
    /// </summary>
    /// <param name="direction">The source <see cref="Vector3D"/>.</param>
    /// <param name="plane">The source <see cref="Plane3"/>.</param>
    /// <param name="result">When the method completes, contains the matrix transformation for this <see cref="Plane3"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static void CreateShadow(ref Vector3D direction, ref Plane3 plane, out Matrix4D result)
    {
      // This mirrors the returning overload step by step; keep both identical.
      var planeNormal = plane.Normal;
      var normalized = Sprout.Math.Vector3D.Normalize(planeNormal);
      var dot = Sprout.Math.Vector3D.Dot(normalized, direction);

      result = new Matrix4D(
        dot - direction.X * planeNormal.X, -direction.Y * planeNormal.X, -direction.Z * planeNormal.X, 0,
        -direction.X * planeNormal.Y, dot - direction.Y * planeNormal.Y, -direction.Z * planeNormal.Y, 0,
        -direction.X * planeNormal.Z, -direction.Y * planeNormal.Z, dot - direction.Z * planeNormal.Z, 0,
        -direction.X * plane.D, -direction.Y * plane.D, -direction.Z * plane.D, dot);
    }

    /// <summary>
    /// Returns a normalized <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Plane3"/>.</param>
    /// <returns>A normalized <see cref="Plane3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static Plane3 Normalize(Plane3 value)
    {
      // The length is rounded to float before it is compared with one, so lengths within float
      // tolerance are treated as already unit and returned unchanged.
      double normalLength = value.Normal.Length;

      if (Planes.AreEqual((float)normalLength, Planes.One))
      {
        return value;
      }
      else
      {
        // Every component, D included, is scaled by the same inverse, so the plane keeps its
        // position. A zero-length normal divides by zero here.
        var invLength = 1.0 / normalLength;
        // Each value is rounded to float, so this loses precision compared with the instance
        // Normalize, which keeps D as a double.
        return new Plane3((float)(value.Normal.X * invLength), (float)(value.Normal.Y * invLength),
          (float)(value.Normal.Z * invLength), (float)(value.D * invLength));
      }
    }

    /// <summary>
    /// Returns a normalized <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Plane3"/>.</param>
    /// <param name="result">When the method completes, contains the normalized <see cref="Plane3"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static void Normalize(ref Plane3 value, out Plane3 result)
    {
      // This is the same logic as the returning Normalize; keep the two identical.
      double normalLength = value.Normal.Length;

      if (Planes.AreEqual((float)normalLength, Planes.One))
      {
        result = value;
      }
      else
      {
        var invLength = 1.0 / normalLength;
        result = new Plane3((float)(value.Normal.X * invLength), (float)(value.Normal.Y * invLength),
          (float)(value.Normal.Z * invLength), (float)(value.D * invLength));
      }
    }

    /// <summary>
    /// Transforms a specified <see cref="Plane3"/> by a specified <see cref="Matrix4D"/> and by applying the result to the <see cref="Normal"/> and <see cref="D"/>.
    /// </summary>
    /// <param name="plane">The source <see cref="Plane3"/>.</param>
    /// <param name="matrix">The source <see cref="Matrix4D"/>.</param>
    /// <returns>The transformed <see cref="Plane3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static Plane3 Transform(Plane3 plane, Matrix4D matrix)
    {
      // Passing plane as both the ref input and the out target is safe because the callee copies
      // Normal and D into locals before it writes result.
      Transform(ref plane, ref matrix, out plane);
      return plane;
    }

    /// <summary>
    /// Transforms a specified <see cref="Plane3"/> by a specified <see cref="Matrix4D"/> and by applying the result to the <see cref="Normal"/> and <see cref="D"/>.
    /// </summary>
    /// <param name="plane">The source <see cref="Plane3"/>.</param>
    /// <param name="matrix">The source <see cref="Matrix4D"/>.</param>
    /// <param name="result">When the method completes, contains the transformed <see cref="Plane3"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static void Transform(ref Plane3 plane, ref Matrix4D matrix, out Plane3 result)
    {
      var planeNormal = plane.Normal;
      var planeD = plane.D;
      // The normal is normalized but D is not rescaled with it, so the input is expected to
      // already have a unit normal for the result to be consistent.
      var normalized = Sprout.Math.Vector3D.Normalize(planeNormal);

      // Planes transform by the inverse transpose of the point matrix. A singular matrix leaves
      // the result to Matrix4D.Invert.
      var inv = Matrix4D.Transpose(Matrix4D.Invert(matrix));

      // Each component is rounded to float before it is stored.
      planeNormal.X = (float)(normalized.X * inv.M11 + normalized.Y * inv.M21 + normalized.Z * inv.M31 + planeD * inv.M41);
      planeNormal.Y = (float)(normalized.X * inv.M12 + normalized.Y * inv.M22 + normalized.Z * inv.M32 + planeD * inv.M42);
      planeNormal.Z = (float)(normalized.X * inv.M13 + normalized.Y * inv.M23 + normalized.Z * inv.M33 + planeD * inv.M43);
      // D is recomputed last, from the original D held in planeD, before planeD itself is
      // overwritten.
      planeD = (float)(normalized.X * inv.M14 + normalized.Y * inv.M24 + normalized.Z * inv.M34 + planeD * inv.M44);

      result = new Plane3(planeNormal, planeD);
    }

    /// <summary>
    /// Transforms a specified <see cref="Plane3"/> by a specified <see cref="Quaternion4D "/> rotation and by applying the result to the <see cref="Normal"/> and <see cref="D"/>.
    /// </summary>
    /// <param name="plane">The source <see cref="Plane3"/>.</param>
    /// <param name="rotation">The source <see cref="Quaternion4D "/>.</param>
    /// <returns>The transformed <see cref="Plane3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static Plane3 Transform(Plane3 plane, Quaternion4D rotation)
    {
      // This reuses plane as both input and output, just like the matrix overload.
      Transform(ref plane, ref rotation, out plane);
      return plane;
    }

    /// <summary>
    /// Transforms a specified <see cref="Plane3"/> by a specified <see cref="Quaternion4D "/> rotation and by applying the result to the <see cref="Normal"/> and <see cref="D"/>.
    /// </summary>
    /// <param name="plane">The source <see cref="Plane3"/>.</param>
    /// <param name="rotation">The source <see cref="Quaternion4D "/>.</param>
    /// <param name="result">When the method completes, contains the transformed <see cref="Plane3"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static void Transform(ref Plane3 plane, ref Quaternion4D rotation, out Plane3 result)
    {
      var normalized = Sprout.Math.Vector3D.Normalize(plane.Normal);
      // These are the doubled quaternion products of the standard rotation matrix. The rotation is
      // expected to be a unit quaternion, since no normalization is done.
      var x2 = rotation.X + rotation.X;
      var y2 = rotation.Y + rotation.Y;
      var z2 = rotation.Z + rotation.Z;
      var wx2 = rotation.W * x2;
      var wy2 = rotation.W * y2;
      var wz2 = rotation.W * z2;
      var xx2 = rotation.X * x2;
      var xy2 = rotation.X * y2;
      var xz2 = rotation.X * z2;
      var yy2 = rotation.Y * y2;
      var yz2 = rotation.Y * z2;
      var zz2 = rotation.Z * z2;
      var planeNormal = new Vector3D(normalized.X * (1 - yy2 - zz2) + normalized.Y * (xy2 - wz2) + normalized.Z * (xz2 + wy2),
        normalized.X * (xy2 + wz2) + normalized.Y * (1 - xx2 - zz2) + normalized.Z * (yz2 - wx2),
        normalized.X * (xz2 - wy2) + normalized.Y * (yz2 + wx2) + normalized.Z * (1 - xx2 - yy2));

      // Only the normal is rotated and D is kept, so the plane turns about the origin. A
      // unit-length normal keeps its distance from the origin.
      result = new Plane3(planeNormal, plane.D);
    }
    #endregion
    #region Method(s) - Public - Instance

    /// <summary>
    /// Determines the dot product of a 4 vector resulting from the combination of this <see cref="Plane3"/> and a specified <see cref="Vector4D"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Vector4D"/>.</param>
    /// <returns>The result of the dot product.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public double Dot(Vector4D value)
    {
      // For a point use W = 1 and for a direction use W = 0; with W = 1 this equals Distance.
      return Normal.X * value.X + Normal.Y * value.Y + Normal.Z * value.Z + D * value.W;
    }

    /// <summary>
    /// Determines the dot product of a 4 vector resulting from the combination of this <see cref="Plane3"/> and a specified <see cref="Vector4D"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Vector4D"/>.</param>
    /// <param name="result">When the method completes, contains the result of the dot product.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public void Dot(ref Vector4D value, out double result)
    {
      result = Normal.X * value.X + Normal.Y * value.Y + Normal.Z * value.Z + D * value.W;
    }

    /// <summary>
    /// Determines the dot product of a 3 vector and the <see cref="Normal"/> of this <see cref="Plane3"/>, plus <see cref="D"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Vector3D"/>.</param>
    /// <returns>The result of the dot product.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public double Distance(Vector3D value)
    {
      // This is a signed value that is positive on the side the normal points to. It equals the
      // true distance only when the normal is unit length; for the normal (0, 0, 2), D = 0 and the
      // point (0, 0, 1), it returns 2.
      return Normal.X * value.X + Normal.Y * value.Y + Normal.Z * value.Z + D;
    }

    /// <summary>
    /// Determines the dot product of a 3 vector and the <see cref="Normal"/> of this <see cref="Plane3"/>, plus <see cref="D"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Vector3D"/>.</param>
    /// <param name="result">When the method completes, contains the result of the dot product.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public void Distance(ref Vector3D value, out double result)
    {
      result = Normal.X * value.X + Normal.Y * value.Y + Normal.Z * value.Z + D;
    }

    /// <summary>
    /// Determines the dot product of a 3 vector and the <see cref="Normal"/> of this <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Vector3D"/>.</param>
    /// <returns>The result of the dot product.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public double DotNormal(Vector3D value)
    {
      return (Normal.X * value.X) + (Normal.Y * value.Y) + (Normal.Z * value.Z);
    }

    /// <summary>
    /// Determines the dot product of a 3 vector and the <see cref="Normal"/> of this <see cref="Plane3"/>.
    /// </summary>
    /// <param name="value">The source <see cref="Vector3D"/>.</param>
    /// <param name="result">When the method completes, contains the result of the dot product.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public void DotNormal(ref Vector3D value, out double result)
    {
      result = (Normal.X * value.X) + (Normal.Y * value.Y) + (Normal.Z * value.Z);
    }

    #endregion
    #region IEquatable<Plane3> Member(s)

    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Plane3"/>.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="Plane3"/>.</param>
    /// <returns>true if the specified <see cref="object"/> is equal to the current <see cref="Plane3"/>; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public override bool Equals(object obj) => obj is Plane3 matrix && Equals(matrix);

    /// <summary>
    /// Determines whether the specified <see cref="Plane3"/> is equal to the current <see cref="Plane3"/>.
    /// </summary>
    /// <param name="other">The <see cref="Plane3"/> to compare with the current <see cref="Plane3"/>.</param>
    /// <returns>true if the specified <see cref="Plane3"/> is equal to the current <see cref="Plane3"/>; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public bool Equals(Plane3 other) => this == other;

    #endregion
    #region Method(s) - Public - Overrides

    /// <summary>
    /// Returns a <see langword="int"/> that represents the current <see cref="Plane3"/>.
    /// </summary>
    /// <returns>A <see langword="int"/> that represents the current <see cref="Plane3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public override int GetHashCode() => (Normal.GetHashCode() * 397) ^ D.GetHashCode();

    #endregion
    #region Method(s) - Public - Instance

    /// <summary>
    /// Returns the type of intersection between this <see cref="Plane3"/> and a specified <see cref="AxisAlignedBox"/>.
    /// </summary>
    /// <param name="axisAlignedBox">The bounding box to check for intersection with this <see cref="Plane3"/>.</param>
    /// <returns>A <see cref="PlaneIntersectionKind"/> value that describes how this <see cref="Plane3"/> intersects the specified <see cref="AxisAlignedBox"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public PlaneIntersectionKind Intersects(AxisAlignedBox axisAlignedBox)
    {
      // The intersection logic lives in AxisAlignedBox, and this simply forwards to it.
      Intersects(ref axisAlignedBox, out PlaneIntersectionKind result);
      return result;
    }

    /// <summary>
    /// Returns the type of intersection between this <see cref="Plane3"/> and a specified <see cref="AxisAlignedBox"/>.
    /// </summary>
    /// <param name="axisAlignedBox">The bounding box to check for intersection with this <see cref="Plane3"/>.</param>
    /// <param name="result">When the method completes, contains a <see cref="PlaneIntersectionKind"/> value that describes how this <see cref="Plane3"/> intersects the specified <see cref="AxisAlignedBox"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public void Intersects(ref AxisAlignedBox axisAlignedBox, out PlaneIntersectionKind result)
    {
      axisAlignedBox.Intersects(ref this, out result);
    }

    /// <summary>
    /// Returns the type of intersection between this <see cref="Plane3"/> and a specified <see cref="Sphere3"/>.
    /// </summary>
    /// <param name="sphere">The source <see cref="Sphere3"/>.</param>
    /// <returns>A <see cref="PlaneIntersectionKind"/> value that describes how this <see cref="Plane3"/> intersects the specified <see cref="Sphere3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public PlaneIntersectionKind Intersects(Sphere3 sphere)
    {
      // The intersection logic lives in Sphere3, and this simply forwards to it.
      Intersects(ref sphere, out PlaneIntersectionKind result);
      return result;
    }

    /// <summary>
    /// Returns the type of intersection between this <see cref="Plane3"/> and a specified <see cref="Sphere3"/>.
    /// </summary>
    /// <param name="sphere">The source <see cref="Sphere3"/>.</param>
    /// <param name="result">When the method completes, contains a <see cref="PlaneIntersectionKind"/> value that describes how this <see cref="Plane3"/> intersects the specified <see cref="Sphere3"/>.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public void Intersects(ref Sphere3 sphere, out PlaneIntersectionKind result)
    {
      sphere.Intersects(ref this, out result);
    }

    /// <summary>
    /// Normalizes this <see cref="Plane3"/>.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Normalize()
    {
      // This uses the same float-tolerance early return as the static Normalize.
      var normalLength = Normal.Length;

      if (Planes.AreEqual((float)normalLength, Planes.One))
      {
        return;
      }

      var invLength = 1.0 / normalLength;
      Normal = new Vector3D((float)(Normal.X * invLength), (float)(Normal.Y * invLength), (float)(Normal.Z * invLength));

      // Unlike the static overloads, D keeps double precision here while the normal components are
      // rounded to float.
      D *= invLength;
    }
    #endregion
    #region Method(s) - Public - Overrides

    /// <summary>
    /// Returns a <see langword="string"/> that represents the current <see cref="Plane3"/>.
    /// </summary>
    /// <returns>A <see langword="string"/> that represents the current <see cref="Plane3"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public override string ToString() =>
      $"{{ {nameof(Normal)}: {Normal}, {nameof(D)}: {D} }}";
    #endregion
  }
}
