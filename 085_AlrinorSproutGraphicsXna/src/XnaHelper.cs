using System;
using System.Globalization;
using System.Reflection;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// This class provides helper functions relating to the XNA framework.
    /// </summary>
    public static class XnaHelper
    {
        /// <summary>
        /// Maximum size of an XNA index buffer.
        /// </summary>
        public const int MaxIndexBufferSize = 4 * 1024 * 32;

        /// <summary>
        /// Maximum size of an XNA vertex buffer.
        /// This is (2^15) - 2 according to the XNA documentation
        /// (http://msdn.microsoft.com/en-us/library/microsoft.xna.framework.graphics.vertexbufferbinding_members.aspx).
        /// </summary>
        public const int MaxVertexBufferSize = 1024 * 32 - 2;

        /// <summary>
        /// Method for verifying/changing the given pixel format.
        /// </summary>
        private static readonly Func<BufferFlags, int, PixelFormat, PixelFormat> CheckPixelFormat =
            (Func<BufferFlags, int, PixelFormat, PixelFormat>)Delegate.CreateDelegate(
                typeof(Func<BufferFlags, int, PixelFormat, PixelFormat>),
                typeof(SharpDX.Toolkit.Graphics.Buffer).GetMethod(FieldName.CheckPixelFormat, BindingFlags.Static | BindingFlags.NonPublic));

        /// <summary>
        /// Method for creating a new description for an XNA buffer.
        /// </summary>
        private static readonly Func<int, int, BufferFlags, ResourceUsage, BufferDescription> NewDescription =
            (Func<int, int, BufferFlags, ResourceUsage, BufferDescription>)Delegate.CreateDelegate(
                typeof(Func<int, int, BufferFlags, ResourceUsage, BufferDescription>),
                typeof(SharpDX.Toolkit.Graphics.Buffer).GetMethod(FieldName.NewDescription, BindingFlags.Static | BindingFlags.NonPublic));

        /// <summary>
        /// Calculates the axis of a billboard in world space.
        /// </summary>
        /// <param name="camera">
        /// Contains all camera view information of interest.
        /// </param>
        /// <returns>
        /// The axis of a billboard in world space.
        /// </returns>
        public static Vector3 CalculateBillboardAxis(ICamera camera)
        {
            // The camera's look and up directions are both read, so a null camera is rejected
            // before any work is done.
            if (camera == null)
            {
                throw new ArgumentNullException(StringLibrary.Camera);
            }

            var viewDirection = camera.LookDirection;
            var upDirection = camera.UpDirection;
            Vector3D xAxis = default(Vector3D);
            // The cross product of look and up gives the camera's right axis; its length shrinks
            // toward zero as the two directions become parallel.
            Vector3D.Cross(ref viewDirection, ref upDirection, out xAxis);
            Vector3D yAxis = default(Vector3D);
            // Crossing the right axis with the look direction yields an up axis at right angles to
            // the view, even when the camera's up direction is tilted toward the look direction.
            Vector3D.Cross(ref xAxis, ref viewDirection, out yAxis);
            // Only this final axis is normalized, because the lengths of the intermediate cross
            // products do not affect its direction.
            yAxis.Normalize();
            return yAxis.AsVector3();
        }

        /// <summary>
        /// Creates a typed XNA buffer.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the buffer items.
        /// </typeparam>
        /// <param name="device">
        /// The graphics device which shall serve as buffer owner.
        /// </param>
        /// <param name="initialValue">
        /// The initial value of the buffer.
        /// </param>
        /// <param name="length">
        /// The buffer size.
        /// </param>
        /// <param name="bufferFlags">
        /// The buffer flags.
        /// </param>
        /// <param name="usage">
        /// Identification of the expected usage of the buffer.
        /// The default value is <see cref="ResourceUsage.Default"/>.
        /// </param>
        /// <returns>
        /// A typed XNA buffer.
        /// </returns>
        public static unsafe SharpDX.Toolkit.Graphics.Buffer<T> CreateBuffer<T>(
            GraphicsDevice device,
            T[] initialValue,
            int length,
            BufferFlags bufferFlags,
            ResourceUsage usage = ResourceUsage.Default)
            where T : unmanaged
        {
            // The byte size is the item size times the item count, so sixteen-byte items with a
            // length of 100 give 1600 bytes; a large product can overflow int.
            int itemSize = Utilities.SizeOf<T>();
            int size = itemSize * length;
            // The pixel format and the description are produced by non-public static methods of
            // the toolkit buffer, bound once through reflection, so the buffer matches the
            // toolkit's own construction.
            PixelFormat pixelFormat = CheckPixelFormat.Invoke(bufferFlags, itemSize, PixelFormat.Unknown);
            BufferDescription description = NewDescription.Invoke(size, itemSize, bufferFlags, usage);

            // The first element is taken by index, so initialValue must be non-null and hold at
            // least one item, and it should hold at least length items, since size bytes are read
            // from this address.
            fixed (T* pinnedArray = &initialValue[0])
            {
                IntPtr srcPointer = (IntPtr)pinnedArray;
                // The array stays pinned only inside this block, so the buffer has to be created
                // before the block ends and the pointer must not be kept.
                return new Buffer<T>(device, description, bufferFlags, pixelFormat, srcPointer);
            }
        }

        /// <summary>
        /// Retrieves the minimum number of vertices needed to draw a single
        /// <see cref="PrimitiveType"/>.
        /// </summary>
        /// <param name="primitiveType">
        /// The <see cref="PrimitiveType"/> for which the minimum number of
        /// vertices needed to draw a single primitive shall be retrieved.
        /// </param>
        /// <returns>
        /// The minimum number of vertices needed to draw a single
        /// <see cref="PrimitiveType"/>.
        /// </returns>
        public static int GetMinVertexCountPerPrimitive(PrimitiveType primitiveType)
        {
            // This returns the vertex count of the smallest drawable primitive; for strips that is
            // also the smallest number of vertices that draws anything.
            if (primitiveType == PrimitiveType.LineList ||
                primitiveType == PrimitiveType.LineStrip)
            {
                return 2;
            }

            if (primitiveType == PrimitiveType.TriangleList ||
                primitiveType == PrimitiveType.TriangleStrip)
            {
                return 3;
            }

            // Point lists and any other primitive type are rejected here, although the
            // per-primitive count below accepts points.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, StringLibrary.IsNotValidPrimitiveType, primitiveType));
        }

        /// <summary>
        /// Retrieves the number of vertices needed to draw a single
        /// <see cref="PrimitiveType"/>.
        /// </summary>
        /// <param name="primitiveType">
        /// The <see cref="PrimitiveType"/> for which the number of vertices needed
        /// to draw a single primitive shall be retrieved.
        /// </param>
        /// <returns>
        /// The number of vertices needed to draw a single <see cref="PrimitiveType"/>.
        /// </returns>
        public static int GetVertexCountPerPrimitive(PrimitiveType primitiveType)
        {
            if (primitiveType == PrimitiveType.TriangleList ||
                primitiveType == PrimitiveType.TriangleStrip)
            {
                return 3;
            }

            if (primitiveType == PrimitiveType.LineList ||
                primitiveType == PrimitiveType.LineStrip)
            {
                return 2;
            }

            // A point list uses one vertex for each primitive.
            if (primitiveType == PrimitiveType.PointList)
            {
                return 1;
            }

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, StringLibrary.IsNotValidPrimitiveType, primitiveType));
        }

        /// <summary>
        /// Rotates the given point around the given rotation origin with
        /// the help of the given rotation axis by the given angle.
        /// </summary>
        /// <param name="point">
        /// The point to be moved.
        /// </param>
        /// <param name="rotationOrigin">
        /// The rotation origin.
        /// </param>
        /// <param name="rotationAxis">
        /// The rotation axis.
        /// </param>
        /// <param name="angle">
        /// The rotation angle.
        /// </param>
        /// <returns>
        /// The position of the moved point.
        /// </returns>
        public static Vector3 Rotate(Vector3 point, Vector3 rotationOrigin, Vector3 rotationAxis, float angle)
        {
            // The point is moved so that the origin sits at zero, rotated by a quaternion about
            // the axis, then moved back, so the origin itself stays where it is.
            return Vector3.Transform(point - rotationOrigin,
                                     Quaternion.RotationAxis(rotationAxis, angle)) + rotationOrigin;
        }

        /// <summary>
        /// Rotates the given point around the given rotation origin with
        /// the help of the given rotation axis by the given angle.
        /// </summary>
        /// <remarks>
        /// Parameter <paramref name="angle"/> is given in degree.
        /// If the rotation axis is not an unit vector this method will fail.
        /// </remarks>
        /// <param name="point">
        /// The point to be moved.
        /// </param>
        /// <param name="rotationOrigin">
        /// The rotation origin.
        /// </param>
        /// <param name="rotationAxis">
        /// The rotation axis.
        /// </param>
        /// <param name="angle">
        /// The rotation angle.
        /// </param>
        /// <returns>
        /// The position of the moved point.
        /// </returns>
        public static Vector3D Rotate(Vector3D point, Vector3D rotationOrigin, Vector3D rotationAxis, double angle)
        {
            // This follows the same translate, rotate and translate-back order as the
            // single-precision overload, with the quaternion built by Quaternion4D from the axis
            // and angle.
            return Vector3D.Transform(point - rotationOrigin,
                                      Quaternion4D.CreateFromAxisAngle(rotationAxis, angle)) + rotationOrigin;
        }

        /// <summary>
        /// Converts the given <see cref="System.Windows.Media.Color"/> to a
        /// <see cref="Color"/>.
        /// </summary>
        /// <param name="color">
        /// The <see cref="System.Windows.Media.Color"/> to be converted.
        /// </param>
        /// <returns>
        /// The converted <see cref="System.Windows.Media.Color"/>.
        /// </returns>
        public static Color ToXnaRgba(this System.Windows.Media.Color color)
        {
            // The WPF color's byte channels are copied one to one, with alpha last.
            return new Color(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// This subclass exists so that the protected toolkit buffer constructors can be called
        /// from CreateBuffer.
        /// </summary>
        private sealed class Buffer<T> : SharpDX.Toolkit.Graphics.Buffer<T>
            where T : struct
        {
            public Buffer(GraphicsDevice device, BufferDescription description, BufferFlags bufferFlags, PixelFormat viewFormat, IntPtr dataPointer)
                : base(device, description, bufferFlags, viewFormat, dataPointer)
            {
            }

            public Buffer(GraphicsDevice device, SharpDX.Direct3D11.Buffer nativeBuffer, BufferFlags bufferFlags, PixelFormat viewFormat)
                : base(device, nativeBuffer, bufferFlags, viewFormat)
            {
            }
        }
    }
}
