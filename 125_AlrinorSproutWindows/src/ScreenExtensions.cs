/*
 * Closes a Caliburn.Micro screen. When its view is a Telerik RadWindow, the close runs on that
 * window's UI thread: a parent conductor closes the screen if there is one, and otherwise the
 * window's DialogResult is set and it is closed. Any other screen falls back to TryClose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Extensions for <see cref="Screen"/>.
    /// </summary>
    public static class ScreenExtensions
    {
        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <param name="screen">The screen.</param>
        /// <param name="result">The result.</param>
        public static void CloseScreen(this Screen screen, bool? result)
        {

            // Reads a private view dictionary by reflection and takes its first value; an empty
            // dictionary gives null.
            var view = ((Dictionary<object, object>)typeof(ViewAware).GetField("UNREADABLE_FIELD_NAME", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(screen)).Values.FirstOrDefault();
            var radWindow = view as RadWindow;
            if (radWindow != null)
            {
                if (radWindow.CheckAccess())
                {
                    var parent = screen.Parent as IConductor;
                    if (parent != null)
                    {
                        // The conductor path ignores result, so no dialog result is set.
                        parent.CloseItem(screen);
                        return;
                    }

                    radWindow.DialogResult = result;
                    radWindow.Close();
                    return;
                }

                // Calls this method again on the window's thread, where CheckAccess then passes.
                radWindow.Dispatcher.Invoke(new System.Action<Screen, bool?>(CloseScreen), screen, result);
                return;
            }

            screen.TryClose(result);
        }
    }
}
