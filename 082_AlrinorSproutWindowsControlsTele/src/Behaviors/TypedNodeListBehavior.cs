/*
 * Sets a Telerik grid's Items.ItemType to NodeViewModel<T> for the configured ViewModelType once
 * the grid is initialized. For example, ViewModelType Foo gives NodeViewModel<Foo>. Without a
 * ViewModelType, it only logs a warning.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	using System;

	using Alrinor.Sprout.Windows.ViewModels;

	using NLog;

	using global::Telerik.Windows.Controls.GridView;

	public sealed class TypedNodeListBehavior : System.Windows.Interactivity.Behavior<GridViewDataControl>
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public Type ViewModelType { get; set; }

		protected override void OnAttached()
		{
			base.OnAttached();
			if (this.ViewModelType == null)
			{
				Logger.Warn("TypedNodeListBehavior must specify a ViewModelType");
				return;
			}

			var nodeType = typeof(NodeViewModel<>).MakeGenericType(this.ViewModelType);
			this.AssociatedObject.Initialized += (e, a) => this.AssociatedObject.Items.ItemType = nodeType;
		}
	}
}
