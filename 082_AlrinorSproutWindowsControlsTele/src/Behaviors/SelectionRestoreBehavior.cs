/*
 * Carries a ListView's selection across unload and reload. While the list is loaded, each
 * non-empty selection change is stored in a process-wide TransferSelectionManager under
 * TransferKey. On load, the stored items still in the list are selected again, and lists sharing a
 * key share one stored selection.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	using System;
	using System.Collections.Concurrent;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	public class ListTransferSelectionBehavior : System.Windows.Interactivity.Behavior<ListView>
	{
		public string TransferKey { get; set; }

		protected override void OnAttached()
		{
			this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
			this.AssociatedObject.Unloaded += this.AssociatedObjectUnloaded;
			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			this.AssociatedObject.Loaded -= this.AssociatedObjectLoaded;
			this.AssociatedObject.Unloaded -= this.AssociatedObjectUnloaded;
			this.AssociatedObject.SelectionChanged -= this.AssociatedObjectSelectionChanged;
			base.OnDetaching();
		}

		private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			// Subscribing before restoring means the restored selection is written back to the
			// store. Stored items no longer in the list drop out once any selection change is
			// stored.
			this.AssociatedObject.SelectionChanged += this.AssociatedObjectSelectionChanged;
			this.SetSelectedItems();
		}

		private void AssociatedObjectSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// An empty selection is ignored, so clearing the list does not erase the stored
			// selection.
			if (this.AssociatedObject.SelectedItems.Count == 0)
			{
				return;
			}

			TransferSelectionManager.GetTransferSelectionManager(this.TransferKey)
				.SetSelection(this.AssociatedObject.SelectedItems.Cast<object>().ToList());
		}

		/// <summary>
		/// Unsubscribes so that changes made while the list is not loaded leave the store
		/// untouched.
		/// </summary>
		private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
		{
			this.AssociatedObject.SelectionChanged -= this.AssociatedObjectSelectionChanged;
		}

		/// <summary>
		/// Matching uses Items.Contains, so stored objects must equal the list's items. In single
		/// mode, each match overwrites SelectedItem and the last one wins. GetSelection returns a
		/// copy, so write-backs during the loop don't disturb iteration.
		/// </summary>
		private void SetSelectedItems()
		{
			foreach (var selection in TransferSelectionManager.GetTransferSelectionManager(this.TransferKey)
				.GetSelection())
			{
				if (this.AssociatedObject.Items.Contains(selection))
				{
					if (this.AssociatedObject.SelectionMode == SelectionMode.Single)
					{
						this.AssociatedObject.SelectedItem = selection;
					}
					else
					{
						this.AssociatedObject.SelectedItems.Add(selection);
					}
				}
			}
		}
	}

	internal class TransferSelectionManager
	{
		/// <summary>
		/// One instance per key, created on first request and never removed. A null key is rejected
		/// by the dictionary.
		/// </summary>
		private static readonly ConcurrentDictionary<string, TransferSelectionManager> Instances =
			new ConcurrentDictionary<string, TransferSelectionManager>();

		private readonly System.Collections.Generic.List<object> selectedObjects =
			new System.Collections.Generic.List<object>();

		private TransferSelectionManager()
		{
		}

		public static TransferSelectionManager GetTransferSelectionManager(string key)
		{
			var existing = Instances.GetOrAdd(key, CreateNewOne);

			return existing;
		}

		/// <summary>
		/// Returns a copy, so callers can iterate while the stored list is replaced.
		/// </summary>
		public object[] GetSelection()
		{
			return this.selectedObjects.ToArray();
		}

		/// <summary>
		/// Replaces the whole stored selection rather than merging.
		/// </summary>
		public void SetSelection(System.Collections.Generic.IEnumerable<object> objects)
		{
			this.selectedObjects.Clear();
			this.selectedObjects.AddRange(objects);
		}

		private static TransferSelectionManager CreateNewOne(string arg)
		{
			return new TransferSelectionManager();
		}
	}
}
