/*
 * Broadcasts a grid's selection changes through MessageHandler. Each change queues Run at
 * ContextIdle priority, and Run sends the TransferKey string and then the grid itself to an
 * unspecified target.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
	public class GridTransferSelectionBehavior : Behavior<RadGridView>
	{
		private string transferKey;

		public string TransferKey
		{
			get { return transferKey; }
			set { transferKey = value; }
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.SelectionChanged += OnSelectionChanged;
		}

		protected override void OnDetaching() {}

		private void OnSelectionChanged(object sender, SelectionChangeEventArgs e)
		{
			// Each selection change queues its own Run, so a burst of changes sends the pair of
			// messages once per change, after higher-priority UI work.
			AssociatedObject.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)Run);
		}

        private void Run()
		{
			// The key goes out before the grid, and a null TransferKey is passed on as it is.
			MessageHandler.Send(MessageTarget.Unspecified, TransferKey);
			MessageHandler.Send<RadGridView>(MessageTarget.Unspecified, AssociatedObject);
		}
	}
}
