using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Utility;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    /// <summary>
    /// Sets the maximun width each column of the <see cref="Grid"/> this behavior is attached to.
    /// The with is taken from the parent <see cref="System.Windows.Window"/>. Every parent of the attached <see cref="Grid"/>,
    /// which is added after its initialization phase is not recognized.
    /// 
    /// <remarks>Use this behavior only as a last resort to solve bad-looking UI!</remarks>
    /// </summary>
    internal class GridColumnMaxWidthFromWindowWidthBehavior : Behavior<Grid>
    {
        /// <summary>
        /// Gets or sets the index of the column.
        /// </summary>
        /// <value>
        /// The index of the column to set.
        /// </value>
        public int ColumnIndexToSet { get; set; }

        /// <summary>
        /// Gets or sets the width delta to actual width.
        /// This is difference added or substracted from the size of the window this behavior is attached to.
        /// This is the setting of the width of the column in this window.
        /// </summary>
        /// <value>
        /// The width delta to actual width.
        /// </value>
        public double WidthDeltaToActualWidth { get; set; }

        /// <summary>
        /// Hooks up to the size changes of the parent <see cref="Window"/> once the <see cref="Grid"/> is initialized.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // An already initialized grid will not raise Initialized again, so the handler is
            // called directly.
            if (AssociatedObject.IsInitialized)
            {
                AssociatedObject_Initialized(null, EventArgs.Empty);
            }
            else
            {
                AssociatedObject.Initialized += AssociatedObject_Initialized;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            // The window is found again from the current parents. With no Window ancestor there is
            // nothing to unhook.
            var window = AssociatedObject.ParentOfType<Window>();

            if (window == null)
            {
                return;
            }

            window.SizeChanged -= GridColumnMaxWidthFromWindowWidthBehavior_SizeChanged;
        }

        private void AssociatedObject_Initialized(object sender, EventArgs e)
        {
            var window = AssociatedObject.ParentOfType<Window>();

            if (window == null)
            {
                return;
            }

            window.SizeChanged += GridColumnMaxWidthFromWindowWidthBehavior_SizeChanged;

            // ActualWidth is 0 before the window's first layout. In that case the SizeChanged
            // handler applies the limit once the window is measured.
            if (window.ActualWidth > 0)
            {
                SetSize(window.ActualWidth);
            }
        }

        private void GridColumnMaxWidthFromWindowWidthBehavior_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetSize(e.NewSize.Width);
        }

        private void SetSize(double windowWidth)
        {
            // An index beyond the defined columns is ignored rather than throwing.
            if (AssociatedObject.ColumnDefinitions.Count <= ColumnIndexToSet)
            {
                return;
            }

            var currentColumn = AssociatedObject.ColumnDefinitions[ColumnIndexToSet];
            // For example, a window 1000 wide with a delta of 250 gives a maximum of 750. A
            // negative delta allows the column to be wider than the window.
            var maxColumnWidth = windowWidth - WidthDeltaToActualWidth;

            // MaxWidth never drops below MinWidth. A window 300 wide with a delta of 250 and
            // MinWidth 100 gives MaxWidth 100, not 50.
            if (maxColumnWidth > currentColumn.MinWidth)
            {
                currentColumn.MaxWidth = maxColumnWidth;
            }
            else
            {
                currentColumn.MaxWidth = currentColumn.MinWidth;
            }
        }
    }
}
