/*
 * Contract for a renderable item: Initialize and Uninitialize take a graphics device, and Draw
 * also receives a render viewport.
 */
namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX.Toolkit.Graphics;

  public interface IXnaDrawable
  {
    bool IsVisible
    {
      get;
      set;
    }

    void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice);

    void Initialize(GraphicsDevice graphicsDevice);

    void Uninitialize(GraphicsDevice graphicsDevice);
  }
}
