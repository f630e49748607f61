// Stands in for SharpDX.Toolkit.Graphics.GraphicsResource: a resource owned by a graphics device.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    public abstract class GraphicsResource : IDisposable
    {
        protected GraphicsResource(GraphicsDevice graphicsDevice)
        {
            this.GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public string Name { get; set; }

        public bool IsDisposed { get; private set; }

        public event EventHandler<EventArgs> Disposing;

        public void Dispose()
        {
            if (!this.IsDisposed)
            {
                this.Disposing?.Invoke(this, EventArgs.Empty);
            }

            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            this.IsDisposed = true;
        }
    }
}
