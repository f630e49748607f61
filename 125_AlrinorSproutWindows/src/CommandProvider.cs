/*
 * Hands out one shared CommandContainer per command id, so consumers can get a container before
 * any command is registered and be told when one is. GetCommand creates an empty container on
 * demand, and RegisterCommand creates or reuses the container and stores the command, which fires
 * CommandAttached. Both methods run under one lock on a single lazily created instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Caliburn.Micro;


namespace Alrinor.Sprout.Windows
{
    public sealed class CommandProvider
    {
        private static readonly Lazy<CommandProvider> instance;
        private readonly Dictionary<string, CommandContainer> availableCommands = new Dictionary<string, CommandContainer>();
        private readonly object lockObject = new object();

        public CommandContainer GetCommand(string commandId)
        {
            // Lookup and insertion share the lock, so two threads asking for the same id get the
            // same container.
            lock (this.lockObject)
            {
                if (!this.availableCommands.ContainsKey(commandId))
                {
                    this.availableCommands.Add(commandId, new CommandContainer());
                }

                return this.availableCommands[commandId];
            }
        }

        public void RegisterCommand(string commandId, ICommand command)
        {
            lock (this.lockObject)
            {
                if (!this.availableCommands.ContainsKey(commandId))
                {
                    CommandContainer container = new CommandContainer();
                    
                    this.availableCommands.Add(commandId, container);
                }

                // Registering again under the same id replaces the command and raises
                // CommandAttached again. The handlers run while the lock is held.
                this.availableCommands[commandId].SetCommand(command);
            }
        }

        CommandProvider()
        {
        }

        static CommandProvider()
        {
            CommandProvider.instance = new Lazy<CommandProvider>(() => new CommandProvider());
        }

        public static CommandProvider Instance
        {
            get { return CommandProvider.instance.Value; }
        }

        public class CommandContainer : PropertyChangedBase
        {
            private EventHandler commandAttached = delegate { };

            public event EventHandler CommandAttached
            {
                // A handler added after a command is attached is invoked at once, so late
                // subscribers are not left waiting.
                add { this.commandAttached += value; if (this.IsCommandAttached && value != null) value(this, null); }
                remove { this.commandAttached -= value; }
            }

            private ICommand commandField;

            public ICommand Command
            {
                get { return this.commandField; }
                private set { this.commandField = value; }
            }

            private bool isCommandAttachedField;

            public bool IsCommandAttached
            {
                get
                {
                    return this.isCommandAttachedField;
                }
                private set
                {
                    this.isCommandAttachedField = value;
                }
            }

            internal void SetCommand(ICommand command)
            {
                this.Command = command;
                if (this.commandAttached != null)
                {
                    // Handlers receive null rather than EventArgs.Empty. On the first
                    // registration, Command is already set here but IsCommandAttached is still
                    // false.
                    this.commandAttached(this, null);
                }
                this.IsCommandAttached = true;
            }
        }
    }
}
