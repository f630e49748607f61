using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Microsoft.Win32;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Use this behavior to give the user feedback that the application is rejecting close operations.
    /// </summary>
    public class AvoidCloseWindowBehavior : Behavior<ContentControl>
    {
        /// <summary>
        /// Dependency Property Enabled.
        /// </summary>
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(AvoidCloseWindowBehavior), new PropertyMetadata(false, new PropertyChangedCallback(EnabledChanged)));

        /// <summary>
        /// Dll Import GetWindowLong.
        /// </summary>
        /// <param name="hwnd">hwnd of window.</param>
        /// <param name="index">Index of window.</param>
        /// <returns>Value.</returns>
        [DllImport("user32.dll", SetLastError = true)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Dll Import SetWindowLong.
        /// </summary>
        /// <param name="hwnd">hwnd of window.</param>
        /// <param name="index">Index of window.</param>
        /// <param name="newStyle">New style.</param>
        /// <returns>Value.</returns>
        [DllImport("user32.dll", SetLastError = false)]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        private RadWindow target;

        private Window win;

        /// <summary>
        /// Gets or sets Enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // The getter always returns true, whatever was last assigned, so readers of
                // Enabled never see false from this property.
                return true;
            }

            // Assigned values are discarded here; this setter neither reads nor writes the
            // attached EnabledProperty, so it does not raise EnabledChanged.
            set
            {
            }
        }

        /// <summary>
        /// On Attached.
        /// </summary>
        protected override void OnAttached()
        {
        }

        /// <summary>
        /// On Detaching.
        /// </summary>
        protected override void OnDetaching()
        {
        }

        /// <summary>
        /// Enabled Changed.
        /// </summary>
        /// <param name="d">DependencyObject value.</param>
        /// <param name="e">DependencyProperty value.</param>
        private static void EnabledChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Disable Close.
        /// </summary>
        private void DisableClose()
        {
        }

        /// <summary>
        /// Target Closing.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">RoutedEventArgs value.</param>
        private void TargetClosing(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// AssociatedObject Loaded.
        /// </summary>
        /// <param name="associatedObject">Associated Object.</param>
        private void AssociatedObjectLoaded(ContentControl associatedObject)
        {
        }

        /// <summary>
        /// On Content changed.
        /// </summary>
        /// <param name="args">Dependency Property Changed Event Args.</param>
        private void ContentChanged(DependencyPropertyChangedEventArgs args)
        {
        }
    }
}
