/*
 * Watches key releases on a RadGridView and reacts only to Ctrl+C or Ctrl+V while exactly one row
 * is selected.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
	public class CopyPastOperationBehavior : Behavior<RadGridView>
	{
		protected override void OnAttached()
		{
			AssociatedObject.KeyUp += OnCopyPast;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.KeyUp -= OnCopyPast;
		}

		private void OnCopyPast(object sender, KeyEventArgs e)
		{
			var selectedItems = AssociatedObject.SelectedItems;
			// Modifiers must equal Control exactly, so Ctrl+Shift+C is rejected, as is a selection
			// of zero or several rows.
			if (((e.Key != Key.C) && (e.Key != Key.V)) || ((Keyboard.Modifiers != ModifierKeys.Control) || (selectedItems.Count != 1)))
				return;
		}
	}
}
