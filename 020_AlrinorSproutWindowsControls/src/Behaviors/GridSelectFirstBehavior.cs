/*
 * Once after attaching, this picks an initial grid selection on the UI thread's dispatcher queue
 * instead of immediately. If the grid has items and nothing is selected, the first item becomes
 * both selected and current. If the grid is empty, two more deferred steps clear any selection at
 * ContextIdle priority.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
	public class GridSelectFirstBehavior : Behavior<RadGridView>
	{
		protected override void OnAttached()
		{
			// Deferring through the dispatcher lets the check run after the work already queued on
			// the UI thread, rather than at the moment of attaching.
			AssociatedObject.Dispatcher.BeginInvoke((Action)(() =>
			{
			    if (AssociatedObject.Items.Count > 0)
			    {
			        if (AssociatedObject.SelectedItem == null)
			        {
			            AssociatedObject.SelectedItem = AssociatedObject.Items[0];
			            AssociatedObject.CurrentItem = AssociatedObject.Items[0];
			        }
			    }
			    else
			    {
			        // The selection is checked again on a later pass, and clearing is queued at
			        // ContextIdle. That priority sits below normal priority, so the clearing comes
			        // after pending normal-priority work.
			        AssociatedObject.Dispatcher.BeginInvoke((Action)(() =>
			        {
			            if (AssociatedObject.SelectedItem != null)
			                AssociatedObject.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => AssociatedObject.SelectedItem = null));
			        }));
			    }
			}));
		}

		protected override void OnDetaching()
		{
			
		}

        /// <summary>
        /// Unlike OnAttached, this selects the first item whenever any exist, even if another is
        /// already selected, and it leaves CurrentItem untouched.
        /// </summary>
        private void AssociatedObject_ItemsChanged(object sender, EventArgs e)
        {
            if (AssociatedObject.Items.Count > 0)
                AssociatedObject.SelectedItem = AssociatedObject.Items[0];
            else
                AssociatedObject.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (AssociatedObject.SelectedItem != null)
                        AssociatedObject.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => AssociatedObject.SelectedItem = null));
                }));
        }
	}
}
