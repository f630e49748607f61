using System.Windows;
using System.Windows.Forms;


namespace Alrinor.Sprout.Windows
{
  /// <summary>
  /// Extension tools for Windows.
  /// </summary>
  public static class WindowExtensions
  {
    /// <summary>
    /// Converts the specified WPF Window to an instance of Win32WpfWindow.
    /// </summary>
    /// <param name="window">The WPF Window.</param>
    /// <returns>Win32 Window.</returns>
    public static IWin32Window AsWin32Window(this Window window)
    {
      // Allocates a new wrapper each time; the handle is taken at the moment of the call.
      return new Win32WpfWindow(window);
    }
  }
}
