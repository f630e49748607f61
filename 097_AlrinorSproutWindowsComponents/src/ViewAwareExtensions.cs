/*
 * Finds the WPF window that hosts a Caliburn.Micro screen's view, falling back to a given window
 * or to the application's main window.
 */
namespace Alrinor.Sprout.Windows.Components;
using Caliburn.Micro;
using System;
using System.Windows;

public static class ViewAwareExtensions
{
    public static Window GetWindow(this IViewAware screen, Window fallback)
    {
        if (fallback == null)
        {
            throw new ArgumentNullException("fallback");
        }

        object window;
        // GetView(null) asks for the default view context; a view that is not a DependencyObject
        // throws InvalidCastException here.
        var dependencyObject = (DependencyObject)screen.GetView(null);
        if (dependencyObject == null)
        {
            return fallback;
        }

        window = Window.GetWindow(dependencyObject);
        if (window == null)
        {
            window = fallback;
        }

        return (Window)window;
    }

    public static Window GetWindow(this IViewAware screen)
    {
        var application = Application.Current;
        var mainWindow = application == null ? null : application.MainWindow;
        if (mainWindow == null)
        {
            // Throws when there is no running application or its main window is not set yet.
            throw new InvalidOperationException();
        }

        return screen.GetWindow(Application.Current.MainWindow);
    }
}
