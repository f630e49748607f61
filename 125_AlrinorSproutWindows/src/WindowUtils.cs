using System;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;




namespace Alrinor.Sprout.Windows
{
  /// <summary>
  /// Extension tools for interacting with service providers such as ISproutWindowManager.
  /// </summary>
  public static class WindowUtils
  {
    /// <summary>
    /// Gets the active WPF window, if available.
    /// </summary>
    /// <value>The active WPF window.</value>
    public static Window ActiveWindow
    {
      get
      {
        if (Application.Current == null)
        {
          return null;
        }
        // Get the active window and therefore an open dialog, if there is one.
        // Otherwise the view would be shown behind the dialog window.
        var activeWindow = Application.Current.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive) ??
                           Application.Current.MainWindow;
        
        return activeWindow;
      }
    }


    /// <summary>
    /// Gets the window manager, if available.
    /// </summary>
    /// <value>The window manager.</value>
    public static ISproutWindowManager WindowManager
    {
      get
      {
        if (ServiceProvider.Current == null)
        {
          // Thrown as NullReferenceException so callers get a message instead of a failed
          // dereference.
          throw new NullReferenceException("ServiceProvider could not be found.");
        }

        var windowManager = ServiceProvider.Current.GetExport<ISproutWindowManager>().Value;
        if (windowManager == null)
        {
          throw new NullReferenceException("WindowManager could not be found.");
        }

        return windowManager;
      }
    }
  }
}
