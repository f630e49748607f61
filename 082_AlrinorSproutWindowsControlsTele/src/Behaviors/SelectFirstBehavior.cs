/*
 * Selects the first root item of a RadTreeView whenever its ItemsSource changes. If
 * ExpandFirstItem is true at attach time, it also expands the first prepared item once.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	using System.Windows.Controls;

	using global::Telerik.Windows.Controls;

	public class SelectFirstBehavior : System.Windows.Interactivity.Behavior<RadTreeView>
	{
		private bool expandNextItem = true;

		public bool ExpandFirstItem { get; set; }

		protected override void OnAttached()
		{
			System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
				ItemsControl.ItemsSourceProperty,
				typeof(RadTreeView)).AddValueChanged(this.AssociatedObject, this.OnChanged);

			// ExpandFirstItem is read only here, so changing it after attaching has no effect.
			if (this.ExpandFirstItem == true)
			{
				this.expandNextItem = true;
				this.AssociatedObject.ItemPrepared += this.AssociatedObjectItemPrepared;
			}

			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
				ItemsControl.ItemsSourceProperty,
				typeof(RadTreeView)).RemoveValueChanged(this.AssociatedObject, this.OnChanged);
			this.AssociatedObject.ItemPrepared -= this.AssociatedObjectItemPrepared;
			base.OnDetaching();
		}

		/// <summary>
		/// Unsubscribes after the first expansion, so items prepared later are not expanded again.
		/// </summary>
		private void AssociatedObjectItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
		{
			if (this.expandNextItem == true
				&& e.PreparedItem.Index == 0)
			{
				e.PreparedItem.IsExpanded = true;
				this.expandNextItem = false;
				this.AssociatedObject.ItemPrepared -= this.AssociatedObjectItemPrepared;
			}
		}

		/// <summary>
		/// obj is the tree whose ItemsSource changed. ApplicationIdle priority defers selection
		/// until the new items are generated. An empty tree keeps its selection.
		/// </summary>
		private void OnChanged(object obj, System.EventArgs ea)
		{
			var tree = (RadTreeView)obj;
			System.Windows.Application.Current.Dispatcher.BeginInvoke(
				new System.Action(
					() =>
						{
							if (tree.Items.Count > 0)
							{
								tree.SelectedItem = tree.Items[0];
							}
						}),
				System.Windows.Threading.DispatcherPriority.ApplicationIdle);
		}
	}
}
