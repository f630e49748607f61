using SharpDX.Toolkit.Graphics;
using Texture2D = SharpDX.Direct3D11.Texture2D;

namespace Alrinor.Sprout.Windows.Controls.Xna;

internal sealed partial class DxImageSource
{
  /// <summary>
  /// Wraps a texture of the graphics device in a render target of the texture's size.
  /// </summary>
  public DxImageSource(GraphicsDevice graphicsDevice, Texture2D texture)
    : this(RenderTarget2D.New(graphicsDevice, texture), texture.Description.Width, texture.Description.Height)
  {
  }
}
