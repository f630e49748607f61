using System;
using System.ComponentModel;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    public partial class WindowPersistenceBehavior
    {
        /// <summary>
        /// Stores the five values that TryGetSettings and LoadSettings read back (state as int,
        /// then the bounds), so the next window of this view opens where this one closed.
        /// </summary>
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            var closingWindow = (Window)sender;
            closingWindow.Closing -= WindowClosing;

            try
            {
                var setting = SettingCache.GetOrAdd(key, LoadOrCreateSetting);
                setting.Properties[nameof(Window.WindowState)] = (int)closingWindow.WindowState;
                setting.Properties[nameof(Window.Top)] = closingWindow.Top;
                setting.Properties[nameof(Window.Left)] = closingWindow.Left;
                setting.Properties[nameof(FrameworkElement.Width)] = closingWindow.ActualWidth;
                setting.Properties[nameof(FrameworkElement.Height)] = closingWindow.ActualHeight;

                lock (Catalog)
                {
                    using (var operationUnit = Catalog.Value.BeginReadWrite())
                    {
                        operationUnit.Put(setting, true);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }
    }
}
