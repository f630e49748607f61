// Stands in for SharpDX.Toolkit.Graphics.Buffer and Buffer<T>: keeps the buffer's contents in memory instead of on the GPU.
namespace SharpDX.Toolkit.Graphics
{
    using System;
    using System.Runtime.InteropServices;
    using SharpDX.Direct3D11;

    public class Buffer : GraphicsResource
    {
        protected Buffer(GraphicsDevice graphicsDevice, BufferDescription description, BufferFlags bufferFlags, PixelFormat viewFormat, IntPtr dataPointer)
            : base(graphicsDevice)
        {
            this.Description = description;
            this.BufferFlags = bufferFlags;
            this.ViewFormat = viewFormat;
            this.Data = new byte[description.SizeInBytes];
            if (dataPointer != IntPtr.Zero)
            {
                Marshal.Copy(dataPointer, this.Data, 0, this.Data.Length);
            }
        }

        public BufferDescription Description { get; private set; }

        public BufferFlags BufferFlags { get; private set; }

        public PixelFormat ViewFormat { get; private set; }

        public int ElementCount => this.Description.SizeInBytes / System.Math.Max(1, this.ElementSize);

        /// <summary>
        /// Gets the size of one element: the structure stride, else the element type's size, else one byte.
        /// </summary>
        protected virtual int ElementSize => this.Description.StructureByteStride > 0 ? this.Description.StructureByteStride : 1;

        internal byte[] Data { get; private set; }

        public static Buffer<T> New<T>(GraphicsDevice device, T[] initialValue, BufferFlags bufferFlags, ResourceUsage usage = ResourceUsage.Default) where T : struct
        {
            var elementSize = Utilities.SizeOf<T>();
            var description = NewDescription(elementSize * initialValue.Length, elementSize, bufferFlags, usage);
            var handle = GCHandle.Alloc(initialValue, GCHandleType.Pinned);
            try
            {
                return new Buffer<T>(device, description, bufferFlags, CheckPixelFormat(bufferFlags, elementSize, PixelFormat.Unknown), handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }

        public static Buffer New(GraphicsDevice device, DataPointer dataPointer, int elementSize, BufferFlags bufferFlags, ResourceUsage usage = ResourceUsage.Default)
        {
            var description = NewDescription(dataPointer.Size, elementSize, bufferFlags, usage);
            return new Buffer(device, description, bufferFlags, CheckPixelFormat(bufferFlags, elementSize, PixelFormat.Unknown), dataPointer.Pointer);
        }

        /// <summary>
        /// A view format given by the caller is kept; an index buffer without one is read as 16- or
        /// 32-bit indices after its element size.
        /// </summary>
        private static PixelFormat CheckPixelFormat(BufferFlags bufferFlags, int elementSize, PixelFormat viewFormat)
        {
            if (viewFormat.Value != SharpDX.DXGI.Format.Unknown || (bufferFlags & BufferFlags.IndexBuffer) == 0)
            {
                return viewFormat;
            }

            return elementSize == 2 ? SharpDX.DXGI.Format.R16_UInt : SharpDX.DXGI.Format.R32_UInt;
        }

        private static BufferDescription NewDescription(int sizeInBytes, int elementSize, BufferFlags bufferFlags, ResourceUsage usage)
        {
            var bindFlags = BindFlags.None;
            if ((bufferFlags & BufferFlags.ConstantBuffer) != 0) bindFlags |= BindFlags.ConstantBuffer;
            if ((bufferFlags & BufferFlags.IndexBuffer) != 0) bindFlags |= BindFlags.IndexBuffer;
            if ((bufferFlags & BufferFlags.VertexBuffer) != 0) bindFlags |= BindFlags.VertexBuffer;
            if ((bufferFlags & BufferFlags.RenderTarget) != 0) bindFlags |= BindFlags.RenderTarget;
            if ((bufferFlags & BufferFlags.ShaderResource) != 0) bindFlags |= BindFlags.ShaderResource;
            if ((bufferFlags & BufferFlags.UnorderedAccess) != 0) bindFlags |= BindFlags.UnorderedAccess;

            var structured = (bufferFlags & BufferFlags.StructuredBuffer) != 0;
            return new BufferDescription
            {
                SizeInBytes = sizeInBytes,
                StructureByteStride = structured ? elementSize : 0,
                BindFlags = bindFlags,
                Usage = usage,
                CpuAccessFlags = usage == ResourceUsage.Dynamic ? CpuAccessFlags.Write : CpuAccessFlags.None,
                OptionFlags = structured ? ResourceOptionFlags.BufferStructured : ResourceOptionFlags.None
            };
        }
    }

    public class Buffer<T> : Buffer where T : struct
    {
        protected internal Buffer(GraphicsDevice device, BufferDescription description, BufferFlags bufferFlags, PixelFormat viewFormat, IntPtr dataPointer)
            : base(device, description, bufferFlags, viewFormat, dataPointer)
        {
        }

        /// <summary>
        /// The native buffer is read only for its description. Data starts all zero, whereas the
        /// library wraps the given buffer itself.
        /// </summary>
        protected Buffer(GraphicsDevice device, SharpDX.Direct3D11.Buffer nativeBuffer, BufferFlags bufferFlags, PixelFormat viewFormat)
            : base(device, nativeBuffer.Description, bufferFlags, viewFormat, IntPtr.Zero)
        {
        }

        protected override int ElementSize => this.Description.StructureByteStride > 0 ? this.Description.StructureByteStride : Utilities.SizeOf<T>();
    }
}
