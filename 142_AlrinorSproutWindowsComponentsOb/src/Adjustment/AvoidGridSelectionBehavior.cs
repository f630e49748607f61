/*
 * Attaches to a Telerik grid and cancels every selection change as it is requested, so the grid
 * keeps the selection it had when the behavior was attached.
 */
using System.Windows;
using System.Windows.Interactivity;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal class AvoidGridSelectionBehavior : Behavior<GridViewDataControl>
    {
        protected override void OnAttached()
        {
            this.AssociatedObject.SelectionChanging += this.AssociatedObject_SelectionChanging;
        }

        private void AssociatedObject_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
