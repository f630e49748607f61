using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows.Controls.Xna;

/// <summary>
/// Raw memory buffer interop between (mostly 3D) rendering and UI.
/// </summary>
internal sealed class DxWriteableRenderBitmap
{
  #region Fields

  private readonly WriteableBitmap bitmap;
  private readonly Int32Rect entireImage;
  private readonly Dispatcher dispatcher;

  #endregion

  #region Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="DxWriteableRenderBitmap"/> class.
  /// </summary>
  /// <param name="width">The memory buffer width.</param>
  /// <param name="height">The memory buffer height.</param>
  public DxWriteableRenderBitmap(int width, int height)
  {
    // Captured at construction, so the constructing thread's dispatcher owns the bitmap and
    // receives all copies.
    dispatcher = Dispatcher.CurrentDispatcher;
    // Bgra32 uses four bytes per pixel, matching the buffer size Width * Height * 4 in
    // DxImageSource.
    bitmap = new WriteableBitmap(width, height, 96.0, 96.0, PixelFormats.Bgra32, null);
    entireImage = new Int32Rect(0, 0, width, height);
  }

  #endregion

  #region Properties

  /// <summary>
  /// Gets the underlying WPF image source.
  /// </summary>
  public ImageSource ImageSource
  {
    get { return bitmap; }
  }

  #endregion

  #region Methods

  /// <summary>
  /// Copies a managed 8-bit unsigned integer array into the bitmap memory on the dispatcher thread.
  /// </summary>
  /// <param name="buffer">The source managed memory buffer.</param>
  /// <param name="rendering">An optional delegate that is scheduled for invocation when the redraw has been completed.</param>
  public async void Invalidate(byte[] buffer, Action? rendering)
  {
    // On the owning thread the copy runs at once, so the callback runs before Invalidate returns.
    if (dispatcher.CheckAccess())
    {
      // We already are on a thread in the WPF dispatcher, so do the copy.
      Copy(buffer, rendering);
    }
    else
    {
      // Schedule invalidation on UI thread (asynchronous)
      await dispatcher.InvokeAsync(() => Copy(buffer, rendering), DispatcherPriority.Render).Task;
    }
  }

  /// <summary>
  /// Copies exactly buffer.Length bytes into the back buffer, so the buffer must not exceed the
  /// bitmap size.
  /// </summary>
  private void Copy(byte[] buffer, Action? rendering)
  {
    // Must only be called from Dispatcher
    bitmap.Lock();
    try
    {
      // The Lock/Unlock method calls were not sufficient - explicitly add dirty rectangle (entire bitmap)
      Marshal.Copy(buffer, 0, bitmap.BackBuffer, buffer.Length);
      // Without the dirty rectangle the unlock does not present the new pixels.
      bitmap.AddDirtyRect(entireImage);
    }
    finally
    {
      // The callback runs even when the copy throws, so it signals the end of the attempt rather
      // than success.
      bitmap.Unlock();
      // Redraw done, schedule callback
      rendering?.Invoke();
    }
  }

  #endregion
}
