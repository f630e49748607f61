/*
 * Adapts the base drag-and-drop behavior to a tree list view. During drag-over and drop, it finds
 * the TreeListViewRow under the pointer and passes that row's DataContext to the handler as the
 * drop target. Hovering over a row during a drag expands it. A GiveFeedback handler makes the
 * default cursors show.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Windows;

    using global::Telerik.Windows;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.DragDrop;

    using Alrinor.Sprout.Windows;

    using DragEventArgs = global::Telerik.Windows.DragDrop.DragEventArgs;
    using GiveFeedbackEventArgs = global::Telerik.Windows.DragDrop.GiveFeedbackEventArgs;

    public class DragDropTreeListViewBehavior : DragDropBehavior
    {
        #region Methods

        protected override void OnAttached()
        {
            base.OnAttached();
            // Passing true lets the handler run even after another handler has marked the feedback
            // event handled.
            DragDropManager.AddGiveFeedbackHandler(this.AssociatedObject, this.OnGiveFeedback, true);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            DragDropManager.RemoveGiveFeedbackHandler(this.AssociatedObject, this.OnGiveFeedback);
        }

        protected override void OnDragOver(object sender, DragEventArgs e)
        {
            // The original source is either the row itself or an element inside its template, so
            // the lookup walks up to the row. Over empty space the row is null.
            var row = e.OriginalSource as global::Telerik.Windows.Controls.TreeListView.TreeListViewRow
                      ?? (e.OriginalSource as FrameworkElement)?.ParentOfType<global::Telerik.Windows.Controls.TreeListView.TreeListViewRow>();

            if (row != null)
            {
                // Expanding the hovered row exposes its children, so the user can drop onto nested
                // rows in the same drag.
                row.IsExpanded = true;
            }

            // The second argument is the item under the pointer; it is null when no row was hit.
            var dropDetails = new DropDetails(
                DragDropPayloadManager.GetDataFromObject(e.Data, this.DragDropHandler.Format),
                row?.DataContext);

            e.Effects = this.DragDropHandler.DragOver(dropDetails);
            e.Handled = true;
        }

        protected override void OnDrop(object sender, DragEventArgs e)
        {
            var row = e.OriginalSource as global::Telerik.Windows.Controls.TreeListView.TreeListViewRow
                      ?? (e.OriginalSource as FrameworkElement)?.ParentOfType<global::Telerik.Windows.Controls.TreeListView.TreeListViewRow>();

            var dropDetails = new DropDetails(
                DragDropPayloadManager.GetDataFromObject(e.Data, this.DragDropHandler.Format),
                row?.DataContext);

            this.DragDropHandler.Drop(dropDetails);

            e.Handled = true;
        }

        private void OnGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = true;
            e.Handled = true;
        }

        #endregion
    }
}
