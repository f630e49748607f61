using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;


namespace Alrinor.Sprout.Windows
{
  /// <summary>
  /// Wrapper class for WPF Window to IWin32Window.
  /// </summary>
  public class Win32WpfWindow : System.Windows.Forms.IWin32Window
  {
    /// <summary>
    /// Read once in the constructor; if the window has no handle yet, this holds zero.
    /// </summary>
    private readonly nint handle;


    public Win32WpfWindow(Window window)
    {
      handle = new WindowInteropHelper(window).Handle;
    }

    public nint Handle
    {
      get { return handle; }
    }
  }
}
