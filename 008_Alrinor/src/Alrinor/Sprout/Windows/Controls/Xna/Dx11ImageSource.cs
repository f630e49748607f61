using System;
using System.Windows;
using System.Windows.Interop;
using Texture2D = SharpDX.Direct3D11.Texture2D;

namespace Alrinor.Sprout.Windows.Controls.Xna;

/// <summary>
/// Image source that shows a Direct3D 11 texture through WPF's D3DImage. Only the texture is
/// kept here: the Direct3D 9 surface that would share it with WPF needs a GPU device, so no back
/// buffer is set and invalidating draws nothing new.
/// </summary>
internal sealed class Dx11ImageSource : D3DImage, IDisposable
{
  private Texture2D renderTarget;

  /// <summary>
  /// Points the image at a new texture, or at none with null.
  /// </summary>
  public void SetRenderTargetDX11(Texture2D target)
  {
    this.renderTarget = target;
  }

  /// <summary>
  /// Marks the whole back buffer dirty, so WPF shows the latest frame.
  /// </summary>
  public void InvalidateD3DImage()
  {
    if (this.renderTarget != null && this.IsFrontBufferAvailable && this.PixelWidth > 0 && this.PixelHeight > 0)
    {
      this.Lock();
      this.AddDirtyRect(new Int32Rect(0, 0, this.PixelWidth, this.PixelHeight));
      this.Unlock();
    }
  }

  public void Dispose()
  {
    this.SetRenderTargetDX11(null);
  }
}
