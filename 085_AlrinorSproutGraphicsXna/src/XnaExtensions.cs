namespace Alrinor.Sprout.Graphics.Xna
{
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Math;
  using SharpDX;

  /// <summary>
  /// Various extensions for converting wrapped SharpDX objects.
  /// </summary>
  public static class XnaExtensions
  {
    /// <summary>
    /// Returns a <see cref="BoundingBox"/> representation of an <see cref="AxisAlignedBox"/>.
    /// </summary>
    /// <param name="axisAlignedBox">The box.</param>
    /// <returns>A <see cref="BoundingBox"/>.</returns>
    /// <seealso cref="AxisAlignedBox" />
    public static BoundingBox AsBoundingBox(this AxisAlignedBox axisAlignedBox)
    {
      // Each corner is narrowed from double to float, so precision beyond float is lost.
      return new BoundingBox(AsVector3(axisAlignedBox.Min), AsVector3(axisAlignedBox.Max));
    }

    /// <summary>
    /// Converts a <see cref="Matrix4D"/> to a <see cref="Matrix"/>.
    /// </summary>
    /// <param name="src">The source <see cref="Matrix4D"/> instance.</param>
    /// <param name="dst">The destination <see cref="Matrix"/> instance.</param>
    /// <seealso cref="Matrix4D" />
    /// <seealso cref="AsMatrix4(Matrix,ref Matrix4D)" />
    /// <seealso cref="Matrix" />
    public static void AsMatrix4(this Matrix4D src, ref Matrix dst)
    {
      // Copies all 16 elements in the order of the shared index, so both types must index their
      // elements in the same layout or the matrix comes out transposed.
      for (int i = 0; i < 16; ++i)
      {
        // Each element is narrowed from double to float.
        dst[i] = (float) src[i];
      }
    }

    /// <summary>
    /// Converts a <see cref="Matrix"/> to a <see cref="Matrix4D"/>.
    /// </summary>
    /// <param name="src">The source <see cref="Matrix"/> instance.</param>
    /// <param name="dst">The destination <see cref="Matrix4D"/> instance.</param>
    /// <seealso cref="Matrix" />
    /// <seealso cref="AsMatrix4(Matrix4D,ref Matrix)" />
    /// <seealso cref="Matrix4D" />
    public static void AsMatrix4(this Matrix src, ref Matrix4D dst)
    {
      for (int i = 0; i < 16; ++i)
      {
        // Going from float to double widens the value, so no precision is lost.
        dst[i] = src[i];
      }
    }

    /// <summary>
    /// Returns a <see cref="Ray"/> representation of an <see cref="Ray3"/>.
    /// </summary>
    /// <param name="ray">The ray.</param>
    /// <returns>A <see cref="Ray"/>.</returns>
    /// <seealso cref="AsRay3"/>
    /// <seealso cref="Ray" />
    /// <seealso cref="Ray3" />
    public static Ray AsRay(this Ray3 ray)
    {
      // The direction is converted as it stands and is not normalized here.
      return new Ray(AsVector3(ray.Position), AsVector3(ray.Direction));
    }

    /// <summary>
    /// Returns a <see cref="Ray3"/> representation of a <see cref="Ray"/>.
    /// </summary>
    /// <param name="ray">The ray.</param>
    /// <returns>A <see cref="Ray3"/>.</returns>
    /// <seealso cref="AsRay(Ray3)" />
    /// <seealso cref="Ray" />
    /// <seealso cref="Ray3" />
    public static Ray3 AsRay3(this Ray ray)
    {
      // Converting from float to double keeps position and direction exactly.
      return new Ray3(AsVector3D(ray.Position), AsVector3D(ray.Direction));
    }

    /// <summary>
    /// Converts a <see cref="Vector2"/> into a <see cref="Vector2D"/>.
    /// </summary>
    /// <param name="vector2">The source vector2.</param>
    /// <returns>
    /// Returns the matching <see cref="Vector2D" />.
    /// </returns>
    /// <seealso cref="Vector2"/>
    /// <seealso cref="Vector2D" />
    public static Vector2D AsVector2D(this Vector2 vector2)
    {
      return new Vector2D(vector2.X, vector2.Y);
    }

    /// <summary>
    /// Converts a <see cref="Vector2D"/> into a <see cref="Vector2"/>.
    /// </summary>
    /// <param name="vector2D">The source vector2d.</param>
    /// <returns>
    /// Returns the matching <see cref="Vector2"/>.
    /// </returns>
    /// <seealso cref="Vector2" />
    /// <seealso cref="Vector2D"/>
    public static Vector2 AsVector3(this Vector2D vector2D)
    {
      // Although it is named AsVector3, this returns a Vector2, narrowing each component from
      // double to float.
      return new Vector2((float) vector2D.X, (float) vector2D.Y);
    }

    /// <summary>
    /// Converts a <see cref="Vector3D"/> into a <see cref="Vector3"/>.
    /// </summary>
    /// <param name="vector3D">The source vector3d.</param>
    /// <returns>
    /// Returns the matching <see cref="Vector3"/>.
    /// </returns>
    /// <seealso cref="Vector3" />
    /// <seealso cref="Vector3D"/>
    public static Vector3 AsVector3(this Vector3D vector3D)
    {
      return new Vector3((float) vector3D.X, (float) vector3D.Y, (float) vector3D.Z);
    }

    /// <summary>
    /// Converts a <see cref="Vector3"/> into a <see cref="Vector3D"/>.
    /// </summary>
    /// <param name="vector3">The source vector3.</param>
    /// <returns>
    /// Returns the matching <see cref="Vector3D" />.
    /// </returns>
    /// <seealso cref="Vector3"/>
    /// <seealso cref="Vector3D" />
    public static Vector3D AsVector3D(this Vector3 vector3)
    {
      // Widening each component to double keeps the values exact.
      return new Vector3D(vector3.X, vector3.Y, vector3.Z);
    }
    
    /// <summary>
    /// Returns a <see cref="Vector3"/> representation of a four dimensional vector.
    /// </summary>
    /// <param name="v">The source <see cref="Vector4"/> instance.</param>
    /// <returns>A <see cref="Vector3"/>.</returns>
    /// <seealso cref="Vector4" />
    /// <seealso cref="Vector3" />
    public static Vector3 ToVector3(this Vector4 v)
    {
      // The W component is dropped without dividing by it, so homogeneous points are not
      // projected. For example, (2, 4, 6, 2) becomes (2, 4, 6).
      return new Vector3(v.X, v.Y, v.Z);
    }
  }
}
