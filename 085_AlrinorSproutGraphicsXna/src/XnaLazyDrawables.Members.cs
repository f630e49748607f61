namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using System.Collections.Generic;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using SharpDX.Toolkit.Graphics;

  /// <summary>
  /// The drawable members hand on to the value once it exists; before that the collection is empty.
  /// </summary>
  public partial class XnaLazyDrawables<T>
  {
    private bool isVisible = true;

    public int Count
    {
      get { return this.IsValueCreated ? this.Value.Count : 0; }
    }

    public bool IsVisible
    {
      get { return this.isVisible; }
      set { this.isVisible = value; }
    }

    /// <summary>
    /// Gets the value as a list, empty while it has not been created.
    /// </summary>
    protected List<T> Drawables
    {
      get { return this.IsValueCreated ? new List<T> { this.Value } : new List<T>(); }
    }

    public void Bind(IXnaDrawable drawable)
    {
      this.Value.Bind(drawable);
    }

    public void Clear()
    {
      if (this.IsValueCreated)
      {
        this.Value.Clear();
      }
    }

    public void ClearAndDispose()
    {
      if (this.IsValueCreated)
      {
        this.Value.ClearAndDispose();
      }
    }

    public void ClearAndUnbind()
    {
      if (this.IsValueCreated)
      {
        this.Value.ClearAndUnbind();
      }
    }

    public void Dispose()
    {
      var disposable = this.IsValueCreated ? this.Value as IDisposable : null;
      disposable?.Dispose();
    }

    /// <summary>
    /// A value created after the device was initialized is initialized on its first draw.
    /// </summary>
    public void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
    {
      if (this.isVisible && this.IsValueCreated)
      {
        if (this.graphicsDevice == null || !ReferenceEquals(this.graphicsDevice.Target, graphicsDevice))
        {
          this.Initialize(graphicsDevice);
        }

        this.Value.Draw(renderViewport, graphicsDevice);
      }
    }

    public void Initialize(GraphicsDevice graphicsDevice)
    {
      if (this.IsValueCreated)
      {
        this.graphicsDevice = new WeakReference(graphicsDevice);
        this.Value.Initialize(graphicsDevice);
      }
    }

    public bool Remove(IXnaDrawable drawable)
    {
      return this.IsValueCreated && this.Value.Remove(drawable);
    }

    public bool RemoveAndDispose(IXnaDrawable drawable)
    {
      return this.IsValueCreated && this.Value.RemoveAndDispose(drawable);
    }

    public bool RemoveAndUnbind(IXnaDrawable drawable)
    {
      return this.IsValueCreated && this.Value.RemoveAndUnbind(drawable);
    }

    public bool Unbind(IXnaDrawable drawable)
    {
      return this.IsValueCreated && this.Value.Unbind(drawable);
    }

    public void Uninitialize(GraphicsDevice graphicsDevice)
    {
      if (this.IsValueCreated && this.graphicsDevice != null)
      {
        this.Value.Uninitialize(graphicsDevice);
      }

      this.graphicsDevice = null;
    }

    /// <summary>
    /// Creates the value now, so the factory's result is fixed from here on.
    /// </summary>
    protected void ForceSelection()
    {
      var unused = this.Value;
    }
  }
}
