/*
 * Creates a WPF window for a view model and shows it modally or not. Every public entry point
 * funnels into CreateWindow, which locates the view through Caliburn.Micro's ViewLocator, wraps it
 * in a window when it is not one itself, binds the model, takes the title from IHaveDisplayName,
 * attaches the visible main window as owner and finally applies the caller's settings by
 * reflection. ShowDialog then blocks until the window closes, whereas the other paths return as
 * soon as the window is shown.
 */
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Shows the view models of the components in windows: the view is found and bound by Caliburn.Micro's
    /// conventions and hosted in a window owned by the main window. One instance serves the window manager contracts
    /// of Caliburn.Micro, of Alrinor.Sprout.ComponentModel and of Alrinor.Sprout.Windows.
    /// </summary>
    public sealed class SproutWindowManager : Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager, ISproutWindowManager
    {
        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            // Window.ShowDialog blocks until the window closes and returns the window's
            // DialogResult.
            return CreateWindow(rootModel, context, settings).ShowDialog();
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, context, settings).Show();
        }

        public void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            // Popups and progress windows get no special treatment: both become ordinary non-modal
            // windows through ShowWindow.
            ShowWindow(rootModel, context, settings);
        }

        public void ShowProgressWindow(object rootModel, object context = null)
        {
            ShowWindow(rootModel, context);
        }

        public bool? ShowRadWindow(object viewModel, Alrinor.Sprout.ComponentModel.DialogStyle style = Alrinor.Sprout.ComponentModel.DialogStyle.Default,
            IDictionary<string, object> settings = null, bool isModal = true)
        {
            // A window that is not modal gives no result.
            if (!isModal)
            {
                ShowWindow(viewModel, null, settings);
                return null;
            }

            return ShowDialog(viewModel, null, settings);
        }

        public bool? ShowRadWindow(object viewModel, IDictionary<string, object> settings, bool isModal = true)
        {
            return ShowRadWindow(viewModel, Alrinor.Sprout.ComponentModel.DialogStyle.Default, settings, isModal);
        }

        bool? ISproutWindowManager.ShowDialog(object rootModel, object context, DialogStyle style)
        {
            return ShowDialog(rootModel, context);
        }

        bool? ISproutWindowManager.ShowRadWindow(object viewModel, DialogStyle style)
        {
            return ShowDialog(viewModel);
        }

        bool? ISproutWindowManager.ShowRadWindow(object viewModel, IDictionary<string, object> settings)
        {
            return ShowDialog(viewModel, null, settings);
        }

        /// <summary>
        /// Each setting names a window property (Title, Width, ...) and its value.
        /// </summary>
        private static Window CreateWindow(object rootModel, object context, IDictionary<string, object> settings)
        {
            UIElement view = ViewLocator.LocateForModel(rootModel, null, context);
            // A located view that is already a Window is used as is; any other element is placed
            // in a new window sized to its content, so its size comes from the view unless a
            // setting overrides it.
            Window window = view as Window ?? new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
            ViewModelBinder.Bind(rootModel, window, context);

            if (rootModel is IHaveDisplayName haveDisplayName)
            {
                window.Title = haveDisplayName.DisplayName;
            }

            // Application.Current is null when no WPF application object exists, leaving the
            // window unowned; WPF refuses an owner that is the window itself or has not been
            // shown, which is why both are checked before Owner is set.
            Window owner = System.Windows.Application.Current?.MainWindow;
            if (owner != null && owner != window && owner.IsVisible)
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            if (settings != null)
            {
                foreach (KeyValuePair<string, object> setting in settings)
                {
                    // Settings run last, so a Title setting overrides the display name and a
                    // SizeToContent setting overrides the default; a key with no public property
                    // of that exact name is skipped, while a value of the wrong type makes
                    // SetValue throw.
                    window.GetType().GetProperty(setting.Key)?.SetValue(window, setting.Value);
                }
            }

            return window;
        }
    }
}
