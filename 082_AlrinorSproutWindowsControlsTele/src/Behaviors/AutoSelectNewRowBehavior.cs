/*
 * Selects and focuses whatever items are added to a RadGridView's Items collection. All other
 * kinds of collection change are ignored.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Interactivity;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class AutoSelectNewRowBehavior : Behavior<RadGridView>
    {
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Items.CollectionChanged += Items_CollectionChanged;
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null && e.NewItems.Count > 0)
                    {
                        // Clearing the single selection first leaves only the newly added items
                        // selected. For example, adding two rows selects both of them.
                        AssociatedObject.SelectedItem = null;
                        AssociatedObject.Select(e.NewItems);
                        AssociatedObject.Focus();
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
                // Any action value outside the five known ones throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
