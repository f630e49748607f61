using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Caliburn.Micro;

using Telerik.Windows.Controls;

using Action = System.Action;
using RadWindow = Telerik.Windows.Controls.RadWindow;
using Window = System.Windows.Window;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    ///   Used to create and show dialog windows.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    internal class WindowManager : ISproutWindowManager, IWindowManager
    {
        #region Methods

        /// <summary>
        ///  Creates a page for the given view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="context">The context.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public virtual Page CreatePage(object viewModel, object context, IDictionary<string, object> settings)
        {
            // Returns null, so callers must handle a missing page before they navigate to it.
            return null;
        }

        /// <summary>
        ///   Shows a dialog.
        /// </summary>
        /// <param name = "viewModel">The view model</param>
        /// <param name = "context">The context.</param>
        /// <param name = "settings">The optional dialog window settings.</param>
        public virtual bool? ShowDialog(object viewModel, object? context = null, IDictionary<string, object>? settings = null)
        {
            // Returns null for every view model. Callers get the same result they would get if the
            // dialog closed without a DialogResult.
            return null;
        }

        /// <summary>
        ///   Shows a dialog.
        /// </summary>
        /// <param name = "viewModel">The view model</param>
        /// <param name = "context">The context.</param>
        /// <param name="style"></param>
        public bool? ShowDialog(object viewModel, object? context = null, DialogStyle style = DialogStyle.Default) => null;

        /// <summary>
        ///   Shows a popup at the current mouse position.
        /// </summary>
        /// <param name = "viewModel">The view model.</param>
        /// <param name = "context">The view context.</param>
        /// <param name = "settings">The optional popup settings.</param>
        public virtual void ShowPopup(object viewModel, object? context = null, IDictionary<string, object>? settings = null)
        {
        }

        /// <summary>
        /// Takes no settings, unlike ShowWindow, so a progress window cannot be configured through
        /// a dictionary.
        /// </summary>
        public void ShowProgressWindow(object viewModel, object? context = null)
        {
        }

        /// <summary>
        ///   Shows a RadWindow.
        /// </summary>
        /// <param name = "viewModel">The view model</param>
        /// <param name = "settings">The optional RadWindow settings.</param>
        public bool? ShowRadWindow(object viewModel, IDictionary<string, object> settings) => null;

        /// <summary>
        ///   Shows a RadWindow.
        /// </summary>
        /// <param name = "viewModel">The view model</param>
        /// <param name="style"></param>
        public bool? ShowRadWindow(object viewModel, DialogStyle style = DialogStyle.Default) => null;

        /// <summary>
        ///   Shows a window.
        /// </summary>
        /// <param name = "viewModel">The view model.</param>
        /// <param name = "context">The view context.</param>
        /// <param name = "settings">The optional popup settings.</param>
        public virtual void ShowWindow(object viewModel, object? context = null, IDictionary<string, object>? settings = null)
        {
        }

        /// <summary>
        ///   Creates and configures a popup.
        /// </summary>
        /// <param name = "viewModel">The view model.</param>
        /// <param name = "settings">The optional popup settings.</param>
        protected virtual Popup CreatePopup(object viewModel, IDictionary<string, object> settings)
        {
            return null;
        }

        /// <summary>
        ///   Creates and configures a window.
        /// </summary>
        /// <param name = "viewModel">The view model.</param>
        /// <param name = "isDialog">Whether the window is a dialog.</param>
        /// <param name = "context">The view context.</param>
        /// <param name = "settings">The optional popup settings.</param>
        protected virtual Window CreateWindow(object viewModel, bool isDialog, object? context, IDictionary<string, object>? settings)
        {
            // Returns null. ShowWindow and ShowDialog take no window from here.
            return null;
        }

        /// <summary>
        ///   Sets the owner of the window, tries to create a view first.
        /// </summary>
        /// <param name = "page">The page.</param>
        /// <param name = "context">The view context.</param>
        /// <returns>The view.</returns>
        protected virtual Page EnsurePage(object? page, object? context)
        {
            return null;
        }

        /// <summary>
        ///   Sets the owner of the window, tries to create a view first.
        /// </summary>
        /// <param name = "window">The window.</param>
        /// <param name = "context">The view context.</param>
        /// <param name = "isDialog">Whether the window is a dialog.</param>
        /// <returns>The view.</returns>
        protected virtual Window EnsureWindow(object? window, object? context, bool isDialog)
        {
            return null;
        }

        /// <summary>
        ///   Infers the window's owner
        /// </summary>
        /// <param name = "window">The window.</param>
        /// <returns>The window's owner</returns>
        protected virtual Window InferOwnerOf(Window window)
        {
            // Returns null, which WPF treats as a window with no owner.
            return null;
        }

        /// <summary>
        /// Returns true for every target and every settings sequence, including an empty one.
        /// Callers cannot use the result to tell applied settings from skipped ones.
        /// </summary>
        private static bool ApplySettings(object target, IEnumerable<KeyValuePair<string, object>> settings)
        {
            return true;
        }

        /// <summary>
        /// Accepts any target, so no settings target is rejected here.
        /// </summary>
        private static bool IsValidTarget(object target)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Pairs one view model with one RadWindow, so that closing the window and deactivating the
        /// model each follow the other once. One instance is meant per window shown through
        /// ShowRadWindow.
        /// </summary>
        private sealed class RadWindowConductor
        {
            private readonly object model;
            private readonly object view;
            /// <summary>
            /// The three flags below are per-window state. They are kept apart so that each
            /// conductor only tracks its own window's close.
            /// </summary>
            private bool deactivatingFromView;
            private bool deactivateFromViewModel;
            private bool actuallyClosing;

            public RadWindowConductor(object model, RadWindow view)
            {
            }

            private void OnClosed(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Handles the RadWindow's PreviewClosed event, which is raised before the window
            /// closes.
            /// </summary>
            private void OnPreviewClosed(object sender, WindowPreviewClosedEventArgs e)
            {
            }

            private void OnDeactivated(object sender, DeactivationEventArgs e)
            {
            }
        }

        /// <summary>
        /// Does the same job as RadWindowConductor for a plain WPF Window. It uses Closing in place
        /// of PreviewClosed, because a Window has no preview event.
        /// </summary>
        private sealed class WindowConductor
        {
            private readonly object model;
            private readonly object view;
            private bool deactivatingFromView;
            private bool deactivateFromViewModel;
            private bool actuallyClosing;

            public WindowConductor(object model, Window view)
            {
            }

            private void OnClosed(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Closing carries a CancelEventArgs. Setting Cancel there keeps the window open.
            /// </summary>
            private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
            {
            }

            /// <summary>
            /// Raised by a view model that implements IDeactivate. DeactivationEventArgs.WasClosed
            /// tells a plain deactivation from a close.
            /// </summary>
            private void OnDeactivated(object sender, DeactivationEventArgs e)
            {
            }
        }
    }
}
