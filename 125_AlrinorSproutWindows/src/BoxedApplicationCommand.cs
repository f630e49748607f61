/*
 * Wraps the command that CommandProvider.Instance holds under a key in an ICommand that can be
 * bound before the real command exists. Initialize fetches the container for the key and
 * subscribes to it, then either forwards the target's CanExecuteChanged at once or waits for
 * CommandAttached to do so. When the container raises CommandChanged, Initialize runs again and
 * CommandContainerChanged is raised. CanExecute and Execute pass through to the container's
 * current command.
 */
using System;
using System.Windows.Input;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Windows
{
    internal sealed class BoxedApplicationCommand : ICommand
    {
        private readonly string commandKey;

        /// <summary>
        /// When true, CanExecute first calls PrepareCanExecute on targets that implement
        /// IPrepareCanExecuteCommand.
        /// </summary>
        private readonly bool forcePrepareCanExecute;

        private CommandProvider.CommandContainer container;

        public BoxedApplicationCommand(string commandKey, bool forcePrepareCanExecute)
        {
            // Empty handlers let both events be raised without null checks.
            this.CanExecuteChanged = (sender, args) => { };
            this.CommandContainerChanged = (sender, args) => { };

            this.commandKey = commandKey;
            this.forcePrepareCanExecute = forcePrepareCanExecute;

            this.Initialize();
        }

        public event EventHandler CanExecuteChanged;

        internal event EventHandler CommandContainerChanged;

        internal CommandProvider.CommandContainer Container
        {
            get
            {
                return this.container;
            }

            private set
            {
                this.container = value;
            }
        }

        public bool CanExecute(object parameter)
        {
            if (this.forcePrepareCanExecute && this.Container.IsCommandAttached && this.Container.Command is IPrepareCanExecuteCommand prepareCommand)
            {
                prepareCommand.PrepareCanExecute(parameter);
            }

            // Returns false while no command is attached, so bound controls stay disabled until
            // attachment.
            return this.Container.IsCommandAttached && this.Container.Command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.Container.Command.Execute(parameter);
        }

        private void Initialize()
        {
            // On re-entry the old container's CommandChanged handler and its provider subscription
            // are dropped first, so repeated calls do not stack handlers.
            if (this.Container != null)
            {
                this.Container.CommandChanged -= this.OnCommandChanged;
                CommandProvider.Instance.Unsubscribe(this.Container);
            }

            this.Container = CommandProvider.Instance.GetCommand(this.commandKey);

            if (this.Container.IsCommandAttached)
            {
                // The target's CanExecuteChanged is forwarded to listeners subscribed to this
                // command.
                this.Container.Command.CanExecuteChanged += this.OnTargetCanExecuteChanged;
            }
            else
            {
                // OnCommandAttached hooks the target's CanExecuteChanged once the command arrives.
                this.Container.CommandAttached += this.OnCommandAttached;
            }

            CommandProvider.Instance.Subscribe(this.Container);
            this.Container.CommandChanged += this.OnCommandChanged;
        }

        private void OnCommandAttached(object sender, EventArgs e)
        {
            // Raising first makes bound controls re-query now that CanExecute can return true.
            this.CanExecuteChanged(this, EventArgs.Empty);
            this.Container.Command.CanExecuteChanged += this.OnTargetCanExecuteChanged;
        }

        private void OnTargetCanExecuteChanged(object sender, EventArgs e)
        {
            this.CanExecuteChanged(this, e);
        }

        private void OnCommandChanged(object sender, EventArgs e)
        {
            if (this.Container == null)
            {
                return;
            }

            // Re-resolving the key binds to the new container before CommandContainerChanged
            // listeners are told.
            this.Initialize();
            this.CommandContainerChanged(sender, e);
        }
    }
}
