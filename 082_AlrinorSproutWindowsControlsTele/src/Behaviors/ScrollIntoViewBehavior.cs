/*
 * Scrolls a RadListBox to its selected item after each selection change, but only if exactly one
 * item is selected when the deferred scroll runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class ScrollIntoViewBehavior : Behavior<RadListBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
        }

        private void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listBox = sender as RadListBox;

            if (listBox is not null && listBox.SelectedItem is not null)
            {
                // Deferred to the dispatcher so the selection change completes first. The
                // selection is checked again inside because it may have been cleared or grown to
                // several items by then.
                listBox.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    //This force scroll to work
                    listBox.UpdateLayout();

                    if (listBox.SelectedItem is not null && listBox.SelectedItems.Count == 1)
                    {
                        listBox.ScrollIntoView(listBox.SelectedItem);
                    }
                }));
            }
        }
    }
}
