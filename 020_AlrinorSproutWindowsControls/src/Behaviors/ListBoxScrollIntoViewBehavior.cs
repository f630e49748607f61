/*
 * Keeps a ListBox's single selected item scrolled into view. The behavior reacts to selection
 * changes, to the control's Loaded event and to changes in its item collection. Each of these
 * paths ends in the static ScrollIntoView, which hands the actual scrolling to the dispatcher.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public sealed class ListBoxScrollIntoViewBehavior : Behavior<ListBox>
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Reviewed.")]
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.SelectionChanged += this.OnSelectionChanged;
            this.AssociatedObject.Loaded += this.OnLoaded;

            // ListBox.Items is an ItemCollection, which implements INotifyCollectionChanged, so
            // adds and removes also trigger a scroll.
            var items = this.AssociatedObject.Items as INotifyCollectionChanged;

            if (items != null)
            {
                items.CollectionChanged += this.OnCollectionChanged;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Reviewed.")]
        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.SelectionChanged -= this.OnSelectionChanged;
            this.AssociatedObject.Loaded -= this.OnLoaded;

            var items = this.AssociatedObject.Items as INotifyCollectionChanged;

            if (items != null)
            {
                items.CollectionChanged -= this.OnCollectionChanged;
            }
        }

        /// <summary>
        /// Lists with nothing selected are skipped. The queued delegate checks the selection again
        /// because it may have changed before the delegate runs, and calls UpdateLayout so
        /// containers exist for the item. It scrolls only when exactly one item is selected; with
        /// several selected, no single item is chosen.
        /// </summary>
        private static void ScrollIntoView(ListBox listBox)
        {
            if (listBox?.SelectedItem != null)
            {
                // Deferred via the dispatcher, as the collection may not be fully updated yet
                // when the change notification arrives.
                listBox.Dispatcher?.BeginInvoke(
                        new Action(
                            delegate
                            {
                                listBox.UpdateLayout();
                                if (listBox.SelectedItem != null &&
                                    listBox.SelectedItems.Count == 1)
                                {
                                    listBox.ScrollIntoView(
                                        listBox.SelectedItem);
                                }
                            }));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Reviewed.")]
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender here is the collection, not the ListBox, so the associated object is
            // passed instead.
            ScrollIntoView(this.AssociatedObject);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "RCS1163:UnusedParameter", Justification = "Mandated.")]
        [SuppressMessage("Microsoft.Design", "IDE0060:RemoveUnusedParameter", Justification = "Mandated.")]
        private void OnLoaded(object sender, EventArgs e)
        {
            // sender is the ListBox itself. If the cast gives null, ScrollIntoView's null check
            // covers it.
            ScrollIntoView(sender as ListBox);
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScrollIntoView(sender as ListBox);
        }
    }
}
