/*
 * Attaches to a Telerik grid data control and subscribes the behavior's own handlers to the grid's
 * Selected and Deselected routed events.
 */
using System.Windows;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Events;
using Telerik.Windows.Controls.GridView;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Processing
{
	internal class DeselectTPSSetsOfAngleApplicationtHackBehavior : Behavior<GridViewDataControl>
	{
		protected override void OnAttached()
		{
			// Subscribing here works because AssociatedObject is set only once the behavior has
			// been attached to the grid.
			AssociatedObject.Selected += OnSelected;
			AssociatedObject.Deselected += OnDeselected;
		}

		private void OnDeselected(object sender, RoutedEventArgs args)
		{
		}

		private void OnSelected(object sender, RoutedEventArgs args)
		{
		}
	}
}
