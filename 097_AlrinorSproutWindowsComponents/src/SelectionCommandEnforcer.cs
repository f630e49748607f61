namespace Alrinor.Sprout.Windows.Components
{
    using ValueType = System.ValueType;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Configuration;

    /// <summary>
    /// Command Enforcer for selection based commands
    /// </summary>
    public sealed class SelectionCommandEnforcer : CommandEnforcerBase
    {
        /// <summary>
        /// The instance field
        /// </summary>
        private static readonly Lazy<SelectionCommandEnforcer> InstanceField = new Lazy<SelectionCommandEnforcer>(() => new SelectionCommandEnforcer());

        /// <summary>
        /// Prevents a default instance of the <see cref="SelectionCommandEnforcer"/> class from being created.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The call to do this in the constructor is OK, as is refreshing the commands.")]
        private SelectionCommandEnforcer()
        {
            // Subscribes only once because the single instance is created lazily. There is no
            // unsubscribe, so the handler lives as long as the instance.
            ActiveProjectSelectionManager.SelectionChanged += this.OnSelectionChanged;
        }

        /// <summary>
        /// Refresh commands only when selection changes
        /// </summary>
        /// <param name="command">The command to refresh at selection change</param>
        public static void RefreshOnSelectionChanged(DelegateCommand command)
        {
            // A null command is rejected before the singleton is touched. This means a bad call
            // never triggers the selection subscription.
            if (command == null)
            {
                throw new ArgumentNullException(Constants.ExceptionNameCommand);
            }

            // Disabling the suggested requery limits refreshes for this command to selection
            // changes instead of every general requery.
            command.DisableRequerySuggested();
            // The first registration creates the singleton and with it the selection subscription.
            InstanceField.Value.AddCommand(command);
        }

        /// <summary>
        /// Handles the selection changed event from the selected dataset
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="e">The event arguments</param>
        private void OnSelectionChanged(object sender, Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs e)
        {
            // Every registered command is refreshed on any selection change, whatever the event
            // arguments carry.
            this.RefreshCommands(false);
        }
    }
}
