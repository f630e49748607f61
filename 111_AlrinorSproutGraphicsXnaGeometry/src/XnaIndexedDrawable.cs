/*
 * Adds a 32-bit index buffer to a buffered drawable, built from the Indicies32 array next to the
 * base class's vertex resources. Creating and destroying it are tied to the base resource
 * lifecycle, so a derived class only supplies the index array.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  using System;
  using SharpDX.Direct3D11;
  using SharpDX.Toolkit.Graphics;

  using Buffer = SharpDX.Toolkit.Graphics.Buffer;

  internal abstract class XnaIndexedDrawable<TVertex> :
    XnaBufferedDrawable<TVertex>
    where TVertex : struct
  {
    private SharpDX.Toolkit.Graphics.Buffer<int> indexBuffer;

    protected abstract int[] Indicies32 { get; }
    protected SharpDX.Toolkit.Graphics.Buffer<int> IndexBuffer { get { return this.indexBuffer; } }

    /// <summary>
    /// The base resources are created first, and the index buffer is built only when the derived
    /// class supplies a non-null array.
    /// </summary>
    protected override void CreateResources(GraphicsDevice graphicsDevice)
    {
      base.CreateResources(graphicsDevice);

      if (this.Indicies32 != null)
      {
        this.indexBuffer = Buffer.New(
          graphicsDevice, this.Indicies32, BufferFlags.IndexBuffer, ResourceUsage.Default);
      }
    }

    protected override void DestroyResources(GraphicsDevice graphicsDevice)
    {
      // Setting the field to null after disposal makes a repeated destroy a no-op for the index
      // buffer.
      if (this.indexBuffer != null)
      {
        this.indexBuffer.Dispose();
        this.indexBuffer = null;
      }

      base.DestroyResources(graphicsDevice);
    }
  }
}
