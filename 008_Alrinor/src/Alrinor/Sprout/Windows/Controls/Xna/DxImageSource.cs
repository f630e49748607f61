using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Windows.Controls.Xna;

/// <summary>
/// Wraps a <see cref="GraphicsDevice"/> render target and its graphics
/// memory to provide an image source for hosting graphics in a user interface.
/// </summary>
internal sealed partial class DxImageSource : IDisposable
{
  #region Fields

  /// <summary>
  /// One 4-byte pixel per entry, so the length is Width * Height * 4 and GetData fills it whole
  /// each Commit.
  /// </summary>
  private readonly byte[] buffer;
  private readonly DxWriteableRenderBitmap renderBitmap;
  private readonly RenderTarget2D renderTarget;
  private readonly int width;
  private readonly int height;

  #endregion

  #region Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="DxImageSource"/> class.
  /// </summary>
  /// <param name="renderTarget">The <see cref="RenderTarget2D"/>.</param>
  /// <param name="width">The surface width.</param>
  /// <param name="height">The surface height.</param>
  public DxImageSource(RenderTarget2D renderTarget, int width, int height)
  {
    // Null is rejected here so Commit and Dispose can use the target without checks.
    this.renderTarget = renderTarget ?? throw new ArgumentNullException(nameof(renderTarget));
    this.width = width;
    this.height = height;

    // Create a managed memory buffer and a writeable bitmap to sync render target with image source (CPU bounded)
    buffer = new byte[Width * Height * 4];
    // The bitmap must be created on the UI thread, because it captures the current dispatcher and
    // every later copy is marshalled to it.
    renderBitmap = new DxWriteableRenderBitmap(Width, Height);
  }

  #endregion

  #region Properties

  /// <summary>
  /// Gets the image source (render target) height.
  /// </summary>
  public int Height
  {
    get { return height; }
  }

  /// <summary>
  /// Gets the WPF image source wrapping graphics memory.
  /// </summary>
  public ImageSource ImageSource
  {
    // Callers bind to this one bitmap instance; each Commit rewrites its pixels instead of
    // swapping the source.
    get { return renderBitmap.ImageSource; }
  }

  /// <summary>
  /// Gets the wrapped <see cref="RenderTarget2D"/>.
  /// </summary>
  public RenderTarget2D RenderTarget
  {
    get { return renderTarget; }
  }

  /// <summary>
  /// Gets the image source (render target) width.
  /// </summary>
  public int Width
  {
    get { return width; }
  }

  #endregion

  #region Methods

  /// <summary>
  /// Copies the contents of the <see cref="RenderTarget2D"/> to the WPF image source and schedules a redraw on the UI (dispatcher).
  /// </summary>
  /// <param name="rendering">An optional delegate that is scheduled for invocation when the redraw has been completed.</param>
  public void Commit(Action? rendering)
  {
    // Copy render target data into managed buffer (!! slow operation !!)
    renderTarget.GetData(buffer);

    // Copy managed buffer data into writeable bitmap memory on the UI (dispatcher) thread.
    renderBitmap.Invalidate(buffer, rendering);
  }

  /// <summary>
  /// Disposes the wrapped <see cref="RenderTarget2D"/>.
  /// </summary>
  public void Dispose()
  {
    // Dispose specialized implementation
    Dispose(true);

    // Suppress finalization.
    // See http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The disposing flag is ignored; both paths dispose the render target the same way.
  /// </summary>
  private void Dispose([SuppressMessage("Microsoft.Design", "CA1801:ReviewUnusedParameters", MessageId = "disposing")] bool disposing)
  {
    // Not completely safe as unreferenced image sources might outlive graphics device
    // - in this case, render target is also automatically disposed - but okay until now.
    //
    // Note: When disposing the DxImageSource, there might be situations in which the
    // graphics memory of the render target is not freed because it's still locked or the like.

    if (renderTarget != null)
    {
      // Try to free memory of render target.
      renderTarget.Dispose();
    }
  }

  #endregion
}
