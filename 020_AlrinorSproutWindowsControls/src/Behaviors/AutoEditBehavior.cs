/*
 * Keeps the realized rows of a Telerik RadGridView in edit mode. Each RowLoaded event queues a
 * dispatcher pass. That pass walks the grid's GridViewRow children and sets IsInEditMode on each
 * one. A row that has not finished loading is re-queued until it loads or its retries run out.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class AutoEditBehavior : Behavior<RadGridView>
    {
        public AutoEditBehavior()
        {
            _refresh = Refresh;
        }

        #region Overrides of Behavior

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.RowLoaded += RowLoaded;
        }

        #endregion Overrides of Behavior

        #region RowLoaded
        private Action _refresh;
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private void RowLoaded(object sender, RowLoadedEventArgs e)
        {
            // BeginInvoke runs the walk after the current load work, so rows realized in the same
            // pass are found.
            if (_refresh != null) AssociatedObject.Dispatcher.BeginInvoke(_refresh);
        }
        #endregion RowLoaded

        #region Refresh
        private void Refresh()
        {
            if (!AssociatedObject.IsLoaded) return;
            foreach (var row in AssociatedObject.ChildrenOfType<GridViewRow>())
            {
                Refresh(new RowLoadedEventArgs(row, AssociatedObject), 0);
            }
        }

        private void Refresh(RowLoadedEventArgs e, int tryNumber)
        {
            // Caps the retries for a row that never loads. Starting at 0, the row is re-queued
            // with tries 1 through 100, and the pass with 100 returns at once.
            if (tryNumber >= 100) return;
            if (!e.Row.IsLoaded)
            {
                AssociatedObject.Dispatcher.BeginInvoke(new Action(() => Refresh(e, ++tryNumber)));
                return;
            }
            var row = e.Row as GridViewRow;
            if (row == null) return;
            row.IsInEditMode = true;
        }
        #endregion Refresh
    }
}
