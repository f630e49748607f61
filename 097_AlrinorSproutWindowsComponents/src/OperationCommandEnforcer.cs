/*
 * Registers DelegateCommands with one lazily created enforcer and calls RefreshCommands(false)
 * whenever the global operation scheduler reports that an operation failed or succeeded. The first
 * call to RefreshOnOperationCompleted creates the instance, and its constructor subscribes to both
 * scheduler events.
 */
using System;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components
{
	public sealed class OperationCommandEnforcer : CommandEnforcerBase
	{
		private static readonly Lazy<OperationCommandEnforcer> InstanceField;

		public static void RefreshOnOperationCompleted(DelegateCommand command)
		{
			InstanceField.Value.AddCommand(command);
		}

		private void OnOperationFailed(object sender, Alrinor.Sprout.Operations.Contracts.OperationFailedEventArgs e)
		{
			RefreshCommands(false);
		}

		private void OnOperationSucceeded(object sender, Alrinor.Sprout.Operations.Contracts.OperationSucceededEventArgs e)
		{
			RefreshCommands(false);
		}

		static OperationCommandEnforcer()
		{
			InstanceField = new Lazy<OperationCommandEnforcer>(() => new OperationCommandEnforcer());
		}

		/// <summary>
		/// Lazy runs this constructor at most once, so the scheduler handlers are attached only
		/// once.
		/// </summary>
		private OperationCommandEnforcer()
		{
			Alrinor.Sprout.Operations.OperationScheduler scheduler = Alrinor.Sprout.Operations.Operation.Scheduler;
			scheduler.OperationFailed += new EventHandler<Alrinor.Sprout.Operations.Contracts.OperationFailedEventArgs>(OnOperationFailed);
			scheduler.OperationSucceeded += new EventHandler<Alrinor.Sprout.Operations.Contracts.OperationSucceededEventArgs>(OnOperationSucceeded);
		}
	}
}
