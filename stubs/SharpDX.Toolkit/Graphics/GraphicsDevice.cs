// Stands in for SharpDX.Toolkit.Graphics.GraphicsDevice: the GPU device can't run here, so this keeps
// the device state the callers set and read (viewport, render states) and draws nothing.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    public class GraphicsDevice : IDisposable
    {
        public GraphicsDevice()
        {
            // Starts with a 1 by 1 viewport, since no back buffer exists to size it from.
            this.Viewport = new ViewportF(0, 0, 1, 1);
            this.RasterizerStates = new RasterizerStateCollection(this);
            this.SamplerStates = new SamplerStateCollection(this);
        }

        public SamplerStateCollection SamplerStates { get; private set; }

        public DepthStencilStateCollection DepthStencilStates { get; } = new DepthStencilStateCollection();

        public RasterizerState RasterizerState { get; private set; }

        public Buffer VertexBuffer { get; private set; }

        public Buffer IndexBuffer { get; private set; }

        public VertexInputLayout VertexInputLayout { get; private set; }

        public RasterizerStateCollection RasterizerStates { get; private set; }

        public BlendStateCollection BlendStates { get; } = new BlendStateCollection();

        public BlendState BlendState { get; private set; }

        /// <summary>
        /// Gets the number of vertices or indices drawn so far; nothing reaches a screen.
        /// </summary>
        public long DrawnCount { get; private set; }

        public static GraphicsDevice New()
        {
            return new GraphicsDevice();
        }

        public static GraphicsDevice New(GraphicsAdapter adapter)
        {
            return new GraphicsDevice { Adapter = adapter };
        }

        /// <summary>
        /// Gets the adapter the device was created on (null for a device made without one).
        /// </summary>
        public GraphicsAdapter Adapter { get; private set; }

        /// <summary>
        /// There is no native Direct3D device behind the stand-in.
        /// </summary>
        public static explicit operator SharpDX.Direct3D11.Device(GraphicsDevice device) => null;

        public void Draw(PrimitiveType primitiveType, int vertexCount, int startVertex = 0)
        {
            this.DrawnCount += vertexCount;
        }

        public void DrawIndexed(PrimitiveType primitiveType, int indexCount, int startIndexLocation = 0, int baseVertexLocation = 0)
        {
            this.DrawnCount += indexCount;
        }

        public void ResetVertexBuffers()
        {
        }

        public void Clear(SharpDX.Direct3D11.RenderTargetView renderTargetView, Color4 color)
        {
        }

        public void Clear(SharpDX.Direct3D11.DepthStencilView depthStencilView, SharpDX.Direct3D11.DepthStencilClearFlags flags, float depth, byte stencil)
        {
        }

        public void Copy(SharpDX.Direct3D11.Resource source, int sourceSubresource, SharpDX.Direct3D11.Resource destination, int destinationSubresource, SharpDX.DXGI.Format format)
        {
        }

        public void Flush()
        {
        }

        public void ResetTargets()
        {
        }

        public void SetRenderTargets(SharpDX.Direct3D11.DepthStencilView depthStencilView, params SharpDX.Direct3D11.RenderTargetView[] renderTargetViews)
        {
        }

        public void SetRasterizerState(RasterizerState rasterizerState)
        {
            this.RasterizerState = rasterizerState;
        }

        public void SetVertexBuffer<T>(Buffer<T> vertexBuffer, int vertexIndex = 0) where T : struct
        {
            this.VertexBuffer = vertexBuffer;
        }

        public void SetVertexBuffer(int slot, Buffer vertexBuffer, int vertexStride, int offsetInBytes = 0)
        {
            // The slot, stride and offset are ignored; only the buffer is kept for reading back.
            this.VertexBuffer = vertexBuffer;
        }

        public void SetIndexBuffer(Buffer indexBuffer, bool is32Bit, int offset = 0)
        {
            // The is32Bit flag and offset are ignored; only the buffer is kept.
            this.IndexBuffer = indexBuffer;
        }

        public void SetVertexInputLayout(VertexInputLayout inputLayout)
        {
            this.VertexInputLayout = inputLayout;
        }

        public void SetBlendState(BlendState blendState)
        {
            this.BlendState = blendState;
        }

        public event EventHandler<EventArgs> Disposing;

        public ViewportF Viewport { get; set; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (!this.IsDisposed)
            {
                this.Disposing?.Invoke(this, EventArgs.Empty);
                this.IsDisposed = true;
            }
        }
    }
}
