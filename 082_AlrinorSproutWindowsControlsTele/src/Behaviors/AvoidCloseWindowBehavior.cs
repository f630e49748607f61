namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;
    using System.Windows.Interop;
    using System.Windows.Media;

    using global::Telerik.Windows.Controls;

    /// <summary>
    /// Disables the close button of a RadWindow.
    /// Can be used to prevent accidental window close of modal popups,
    /// e.g. when the user tries to close the window with an input dialog open.
    /// </summary>
    public class AvoidCloseWindowBehavior : Behavior<ContentControl>
    {
        #region Constants

        /// <summary>
        /// Identifies the Enabled dependency property.
        /// </summary>
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.Register(
            "Enabled", typeof(bool), typeof(AvoidCloseWindowBehavior), new PropertyMetadata(false, OnEnabledChanged));

        /// <summary>
        /// user 32 interface to change window styles
        /// </summary>
        private const int GWL_STYLE = -16;

        /// <summary>
        /// user 32 interface to change window styles
        /// </summary>
        private const int WS_SYSMENU = 524288;

        #endregion

        #region Fields

        /// <summary>
        /// if the behavior is attached to a rad window, this field will contain it
        /// </summary>
        private RadWindow radWindow;

        /// <summary>
        /// if the behavior is attached to a window, this field will contain it
        /// </summary>
        private Window window;

        #endregion

        #region Public Properties

        /// <summary>
        /// Enables or disables the close button of the attached window.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return (bool)this.GetValue(EnabledProperty);
            }

            set
            {
                this.SetValue(EnabledProperty, value);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// user 32 dll import to change window styles
        /// </summary>
        /// <param name="hWnd">
        /// The window which should be changed
        /// </param>
        /// <param name="nIndex">
        /// The index.
        /// </param>
        /// <returns>
        /// return value of changing window style
        /// </returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// user 32 dll import to change window styles
        /// </summary>
        /// <param name="hWnd">
        /// The window which should be changed
        /// </param>
        /// <param name="nIndex">
        /// The index.
        /// </param>
        /// <param name="dwNewLong">
        /// the new long value
        /// </param>
        /// <returns>
        /// return value of changing window style
        /// </returns>
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// Override this to hook up functionality to the AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            // The window can be found only once the visual tree exists, so the search waits for
            // Loaded when needed.
            if (this.AssociatedObject.IsLoaded)
            {
                this.FindWindow(this.AssociatedObject);
            }
            else
            {
                this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
            }

            base.OnAttached();
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            // Only the Loaded handler is removed; the window's close state stays as last applied.
            this.AssociatedObject.Loaded -= this.AssociatedObjectLoaded;
        }

        private static void OnEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AvoidCloseWindowBehavior)d).OnEnabledChanged(e);
        }

        /// <summary>
        /// applies the close behavior to the target window; i.e. sets "can close" to false if the option "enabled" is true or changes the window style from there
        /// </summary>
        private void ApplyCanClose()
        {
            if (this.radWindow != null)
            {
                this.radWindow.CanClose = !this.Enabled;
            }
            else if (this.window != null)
            {
                // Before the window has been shown the handle is zero and the style calls do
                // nothing.
                var hwnd = new WindowInteropHelper(this.window).Handle;

                if (this.Enabled)
                {
                    SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
                }
                else
                {
                    SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) | WS_SYSMENU);
                }
            }
        }

        /// <summary>
        /// if the content control from which the behavior was attached is loaded the window will be found now
        /// </summary>
        /// <param name="sender">
        /// don't care.
        /// </param>
        /// <param name="e">
        /// don't care.
        /// </param>
        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribed at once so the search runs only on the first load.
            this.AssociatedObject.Loaded -= this.AssociatedObjectLoaded;
            this.FindWindow(this.AssociatedObject);
        }

        /// <summary>
        /// Finds the window of the target content control to add its close button by the methods of this behavior
        /// </summary>
        /// <param name="contentControl">
        /// The content Control my truely be associated with a rad window (or a pure window)
        /// </param>
        private void FindWindow(ContentControl contentControl)
        {
            this.radWindow = null;
            this.window = null;

            var window = contentControl as Window;
            if (window != null)
            {
                this.window = window;
                this.ApplyCanClose();
                return;
            }

            var radWindow = contentControl as RadWindow;
            if (radWindow != null)
            {
                this.radWindow = radWindow;
                this.ApplyCanClose();
                return;
            }

            DependencyObject dependencyObject = contentControl;

            while ((dependencyObject = VisualTreeHelper.GetParent(dependencyObject)) != null)
            {
                if (dependencyObject is RadWindow)
                {
                    this.radWindow = dependencyObject as RadWindow;
                    break;
                }

                if (dependencyObject is Window)
                {
                    this.window = dependencyObject as Window;
                    break;
                }
            }

            this.ApplyCanClose();
        }

        /// <summary>
        /// Called when [enabled changed].
        /// </summary>
        /// <param name="e">
        /// The data of the invoked event.
        /// </param>
        private void OnEnabledChanged(DependencyPropertyChangedEventArgs e)
        {
            this.ApplyCanClose();
        }

        #endregion
    }
}
