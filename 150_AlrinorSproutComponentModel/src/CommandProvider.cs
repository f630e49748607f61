/*
 * Keeps a process-wide registry that maps string command ids to stacks of CommandContainer
 * objects, so the newest registration for an id shadows older ones until it is unregistered.
 * RegisterCommand pushes a container wrapping the supplied ICommand, UnregisterCommand pops and
 * detaches it, and TryGetCommand, ExecuteCommand and GetCommand read the top of the stack. All
 * dictionary and stack access happens under one lock. Whenever an id's stack grows past one entry
 * or shrinks to a non-empty one, the id is published to weak listeners and to CommandChanged
 * handlers. Each attached command is wrapped so that every execution is reported to telemetry
 * before it runs.
 */
namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Telemetry;
    using Alrinor.Sprout.Telemetry.Contracts;
    using Alrinor.Sprout.Utility.Events;

    /// <summary>
    /// Singleton; the private constructor and the Lazy field below mean the only instance is the
    /// one returned by Instance.
    /// </summary>
    public sealed class CommandProvider
    {
        /// <summary>
        /// Lazy with the default mode builds the instance once, on first access, even if several
        /// threads read Instance together.
        /// </summary>
        private static readonly Lazy<CommandProvider> InstanceField = new Lazy<CommandProvider>(() => new CommandProvider());
        /// <summary>
        /// Weak-reference publisher, so listeners added through Subscribe can be collected without
        /// calling Unsubscribe first.
        /// </summary>
        private readonly WeakEventPublisher<string> commandChanged = new WeakEventPublisher<string>();
        /// <summary>
        /// Per id, the top of the stack is the active container. After any public method returns, a
        /// stack in this map is never empty, because Unregister removes the key once the last entry
        /// is popped. This is why the Peek calls below need no emptiness check.
        /// </summary>
        private readonly Dictionary<string, Stack<CommandContainer>> commandProviders = new Dictionary<string, Stack<CommandContainer>>();
        /// <summary>
        /// Guards commandProviders and the stacks it holds. Event fields are updated lock-free
        /// instead.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Starts as a no-op delegate, so FireCommandChangedEvent can invoke it without a null
        /// check. Delegate.Remove on a handler never strips this initial delegate, so the field
        /// never becomes null.
        /// </summary>
        private EventHandler commandChangedEvent = (sender, args) => { return; };

        private CommandProvider()
        {
        }

        public event EventHandler CommandChanged
        {
            add
            {
                EventHandler current;
                EventHandler expected;
                EventHandler updated;

                // Lock-free add: read the field, build the combined delegate, and store it only if
                // the field is still the value that was read. If another thread changed it
                // meanwhile, CompareExchange returns that newer value and the loop retries.
                do
                {
                    current = commandChangedEvent;
                    updated = (EventHandler)Delegate.Combine(current, value);
                    expected = Interlocked.CompareExchange(ref commandChangedEvent, updated, current);
                }
                while (current != expected);
            }

            remove
            {
                EventHandler current;
                EventHandler expected;
                EventHandler updated;

                do
                {
                    current = commandChangedEvent;
                    updated = (EventHandler)Delegate.Remove(current, value);
                    expected = Interlocked.CompareExchange(ref commandChangedEvent, updated, current);
                }
                while (current != expected);
            }
        }

        public static CommandProvider Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Does nothing when no attached command exists for the id. A null or empty id still
        /// throws, through TryGetCommand.
        /// </summary>
        public void ExecuteCommand(string commandId, object param)
        {
            if (TryGetCommand(commandId, out var command))
            {
                command.Execute(param);
            }
        }

        [Obsolete("Use ApplicationCommand.Create")]
        public CommandContainer GetCommand(string commandId)
        {
            if (string.IsNullOrEmpty(commandId))
            {
                throw new ArgumentNullException(nameof(commandId));
            }

            // Passing isLockTaken by ref to Monitor.Enter lets the finally block release the lock
            // only if it was actually acquired, even when Enter itself throws.
            var isLockTaken = false;
            try
            {
                Monitor.Enter(this.syncRoot, ref isLockTaken);
                // With no entry for the id, seeds a stack with an unattached placeholder, whose
                // Command is the disabled default. Example: GetCommand("Save") before any
                // registration returns that placeholder. A later RegisterCommand("Save", x) then
                // pushes a second container, the count becomes 2, and the change event fires.
                var command = this.commandProviders.GetOrAdd(commandId, cid => new Stack<CommandContainer>(new[] { new CommandContainer(cid) })).Peek();
                return command;
            }
            finally
            {
                if (isLockTaken)
                {
                    Monitor.Exit(this.syncRoot);
                }
            }
        }

        public void RegisterCommand(string commandId, ICommand command)
        {
            if (string.IsNullOrEmpty(commandId))
            {
                throw new ArgumentNullException(nameof(commandId));
            }

            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            var isLockTaken = false;
            try
            {
                Monitor.Enter(this.syncRoot, ref isLockTaken);
                // Creates an empty stack on first use. Each registration gets its own new
                // container rather than replacing the command in an existing one.
                var commandFactory = this.commandProviders.GetOrAdd(commandId, _ => new Stack<CommandContainer>());
                var commandProvider = new CommandContainer(commandId);
                commandProvider.AttachCommand(command);
                commandFactory.Push(commandProvider);
                // A count of 1 means this is the first entry for the id, so there is nothing to
                // announce. Any larger count means a previous top has just been shadowed, for
                // example a GetCommand placeholder or an earlier registration.
                if (commandFactory.Count > 1)
                {
                    this.FireCommandChangedEvent(commandId);
                }
            }
            finally
            {
                if (isLockTaken)
                {
                    Monitor.Exit(this.syncRoot);
                }
            }
        }

        public void Subscribe(IWeakEventListener<string> listener)
        {
            this.commandChanged.Subscribe(listener);
        }

        [SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "False positive")]
        public bool TryGetCommand(string commandId, out ICommand command)
        {
            if (string.IsNullOrEmpty(commandId))
            {
                throw new ArgumentNullException(nameof(commandId));
            }

            bool isCommandValid;
            var isLockTaken = false;
            try
            {
                Monitor.Enter(this.syncRoot, ref isLockTaken);
                // Only the top container is consulted. An unattached top, such as a placeholder,
                // yields false even if that is the only entry.
                if (this.commandProviders.TryGetValue(commandId, out var commandFactory))
                {
                    var commandContainer = commandFactory.Peek();
                    command = commandContainer.IsCommandAttached ? commandContainer.Command : null;
                }
                else
                {
                    command = null;
                }

                isCommandValid = command != null;
            }
            finally
            {
                if (isLockTaken)
                {
                    Monitor.Exit(this.syncRoot);
                }
            }

            return isCommandValid;
        }

        /// <summary>
        /// Unknown ids are ignored. Example: after two registrations for "Open", the first call
        /// pops the newer one and fires the event, because one entry remains. The second call pops
        /// the last entry and removes the key without firing.
        /// </summary>
        public void UnregisterCommand(string commandId)
        {
            if (string.IsNullOrEmpty(commandId))
            {
                throw new ArgumentNullException(nameof(commandId));
            }

            var isLockTaken = false;
            try
            {
                Monitor.Enter(this.syncRoot, ref isLockTaken);
                if (this.commandProviders.TryGetValue(commandId, out var commandFactory))
                {
                    // The popped container is detached, so anyone still holding it now sees the
                    // disabled default command and IsCommandAttached false.
                    var commmand = commandFactory.Pop();
                    commmand.DetachCommand();
                    if (commandFactory.Count != 0)
                    {
                        this.FireCommandChangedEvent(commandId);
                    }
                    else
                    {
                        this.commandProviders.Remove(commandId);
                    }
                }
            }
            finally
            {
                if (isLockTaken)
                {
                    Monitor.Exit(this.syncRoot);
                }
            }
        }

        public void Unsubscribe(IWeakEventListener<string> listener)
        {
            this.commandChanged.Unsubscribe(listener);
        }

        /// <summary>
        /// Always called from inside the syncRoot lock by Register and Unregister, so handlers run
        /// while the lock is held.
        /// </summary>
        private void FireCommandChangedEvent(string commandId)
        {
            this.commandChanged.Publish(this, commandId);
            // Plain CommandChanged handlers receive the command id as the sender argument, not
            // this provider.
            this.commandChangedEvent(commandId, EventArgs.Empty);
        }

        /// <summary>
        /// Holds one registration slot for an id. Command is the disabled default until
        /// AttachCommand, then a TrackedCommand wrapper. It raises property-change notifications
        /// and its own attach, detach and change events.
        /// </summary>
        public sealed class CommandContainer : PropertyChangedBase, IWeakEventListener<string>
        {
            /// <summary>
            /// One shared disabled instance serves every unattached container. Its CanExecute is
            /// always false and its Execute does nothing.
            /// </summary>
            private static readonly ICommand DefaultCommand = new DisabledCommand();
            private readonly string commandId;
            /// <summary>
            /// Same no-op initialisation as the provider's event field, so the raise calls below
            /// need no null checks.
            /// </summary>
            private EventHandler commandAttachedEvent = (sender, args) => { return; };
            private EventHandler commandChangedEvent = (sender, args) => { return; };
            private EventHandler commandDetachedEvent = (sender, args) => { return; };

            public CommandContainer(string commandId)
            {
                if (string.IsNullOrEmpty(commandId))
                {
                    throw new ArgumentNullException(nameof(commandId));
                }

                this.commandId = commandId;
                this.Command = DefaultCommand;
            }

            public event EventHandler CommandAttached
            {
                add
                {
                    EventHandler current;
                    EventHandler expected;
                    EventHandler updated;

                    do
                    {
                        current = this.commandAttachedEvent;
                        updated = (EventHandler)Delegate.Combine(current, value);
                        expected = Interlocked.CompareExchange(ref this.commandAttachedEvent, updated, current);
                    }
                    while (current != expected);
                }

                remove
                {
                    EventHandler current;
                    EventHandler expected;
                    EventHandler updated;

                    do
                    {
                        current = this.commandAttachedEvent;
                        updated = (EventHandler)Delegate.Remove(current, value);
                        expected = Interlocked.CompareExchange(ref this.commandAttachedEvent, updated, current);
                    }
                    while (current != expected);
                }
            }

            public event EventHandler CommandChanged
            {
                add
                {
                    EventHandler current;
                    EventHandler expected;
                    EventHandler updated;

                    do
                    {
                        current = this.commandChangedEvent;
                        updated = (EventHandler)Delegate.Combine(current, value);
                        expected = Interlocked.CompareExchange(ref this.commandChangedEvent, updated, current);
                    }
                    while (current != expected);
                }

                remove
                {
                    EventHandler current;
                    EventHandler expected;
                    EventHandler updated;

                    do
                    {
                        current = this.commandChangedEvent;
                        updated = (EventHandler)Delegate.Remove(current, value);
                        expected = Interlocked.CompareExchange(ref this.commandChangedEvent, updated, current);
                    }
                    while (current != expected);
                }
            }

            public event EventHandler CommandDetached
            {
                add
                {
                    EventHandler current;
                    EventHandler expected;
                    EventHandler updated;

                    do
                    {
                        current = this.commandDetachedEvent;
                        updated = (EventHandler)Delegate.Combine(current, value);
                        expected = Interlocked.CompareExchange(ref this.commandDetachedEvent, updated, current);
                    }
                    while (current != expected);
                }

                remove
                {
                    EventHandler current;
                    EventHandler expected;
                    EventHandler updated;

                    do
                    {
                        current = this.commandDetachedEvent;
                        updated = (EventHandler)Delegate.Remove(current, value);
                        expected = Interlocked.CompareExchange(ref this.commandDetachedEvent, updated, current);
                    }
                    while (current != expected);
                }
            }

            public ICommand Command { get; private set; }

            public bool IsCommandAttached { get; private set; }

            /// <summary>
            /// Called with the id carried by a published message. It raises this container's
            /// CommandChanged when the message names this container's id.
            /// </summary>
            void IWeakEventListener<string>.Listen(object sender, string message)
            {
                // Command is assigned a non-null value in the constructor and in both
                // AttachCommand and DetachCommand. As a result, messages for other ids return
                // here.
                if (!string.Equals(this.commandId, message) && this.Command != null)
                {
                    return;
                }

                this.commandChangedEvent(this, EventArgs.Empty);
            }

            /// <summary>
            /// Forwards only when the current Command implements IPrepareCanExecuteCommand. The
            /// disabled default does not, so this does nothing until a command is attached.
            /// </summary>
            public void PrepareCanExecuteSync(object parameter)
            {
                (this.Command as IPrepareCanExecuteCommand)?.PrepareCanExecute(parameter);
            }

            /// <summary>
            /// Internal; within this code only RegisterCommand calls it, while the provider's lock
            /// is held.
            /// </summary>
            internal void AttachCommand(ICommand command)
            {
                if (command == null)
                {
                    throw new ArgumentNullException(nameof(command));
                }

                // Wraps the command so that executions carry this container's id into telemetry.
                this.Command = new TrackedCommand(this.commandId, command);
                this.IsCommandAttached = true;
                // In the INotifyPropertyChanged convention, an empty property name signals that
                // all properties changed, covering both Command and IsCommandAttached.
                this.NotifyOfPropertyChange(string.Empty);
                this.commandAttachedEvent(this, EventArgs.Empty);
            }

            /// <summary>
            /// Resets the slot to the shared disabled command and raises the same notifications as
            /// attach, in the same order.
            /// </summary>
            internal void DetachCommand()
            {
                this.Command = DefaultCommand;
                this.IsCommandAttached = false;
                this.NotifyOfPropertyChange(string.Empty);
                this.commandDetachedEvent(this, EventArgs.Empty);
            }

            private sealed class DisabledCommand : ICommand
            {
                /// <summary>
                /// Unlike the containers' event fields, this one starts null, hence the null check
                /// in RaiseCanExecuteChanged.
                /// </summary>
                private EventHandler canExecuteChangedEvent;

                public event EventHandler CanExecuteChanged
                {
                    add
                    {
                        EventHandler current;
                        EventHandler expected;
                        EventHandler updated;

                        do
                        {
                            current = this.canExecuteChangedEvent;
                            updated = (EventHandler)Delegate.Combine(current, value);
                            expected = Interlocked.CompareExchange(ref this.canExecuteChangedEvent, updated, current);
                        }
                        while (current != expected);
                    }

                    remove
                    {
                        EventHandler current;
                        EventHandler expected;
                        EventHandler updated;

                        do
                        {
                            current = this.canExecuteChangedEvent;
                            updated = (EventHandler)Delegate.Remove(current, value);
                            expected = Interlocked.CompareExchange(ref this.canExecuteChangedEvent, updated, current);
                        }
                        while (current != expected);
                    }
                }

                bool ICommand.CanExecute(object parameter)
                {
                    return false;
                }

                void ICommand.Execute(object parameter)
                {
                }

                private void RaiseCanExecuteChanged()
                {
                    var handler = this.canExecuteChangedEvent;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// Decorator over the registered ICommand. CanExecute and the CanExecuteChanged
            /// subscriptions pass straight through, so handlers attach to the inner command itself.
            /// </summary>
            private sealed class TrackedCommand : ICommand, IPrepareCanExecuteCommand
            {
                /// <summary>
                /// Typed as object and cast back to ICommand on each use. The constructor
                /// guarantees it is non-null.
                /// </summary>
                private readonly object command;
                private readonly object commandId;

                internal TrackedCommand(string commandId, ICommand command)
                {
                    this.commandId = commandId;
                    this.command = command ?? throw new ArgumentNullException(nameof(command));
                }

                public event EventHandler CanExecuteChanged
                {
                    add
                    {
                        ((ICommand)this.command).CanExecuteChanged += value;
                    }

                    remove
                    {
                        ((ICommand)this.command).CanExecuteChanged -= value;
                    }
                }

                public bool CanExecute(object parameter)
                {
                    return ((ICommand)this.command).CanExecute(parameter);
                }

                /// <summary>
                /// Telemetry is recorded before the inner command runs. An exception thrown by
                /// Execute therefore still leaves an "Executed" record.
                /// </summary>
                public void Execute(object parameter)
                {
                    // The ParameterType value is null when the parameter is null. Otherwise it is
                    // the runtime type's full name, for example System.String for a string
                    // argument.
                    var parameters = new Dictionary<string, string>
                    {
                        { "Command", (string)this.commandId },
                        {
                            "ParameterType", parameter?.GetType().FullName
                        }
                    };

                    TelemetryClient.Instance.TrackFeature("Command", "Executed", parameters, null);

                    ((ICommand)this.command).Execute(parameter);
                }

                /// <summary>
                /// Each of the three prepare and cancel methods forwards only when the inner
                /// command implements IPrepareCanExecuteCommand, and silently does nothing
                /// otherwise.
                /// </summary>
                public void PrepareCanExecute(object parameter)
                {
                    var prepareCanExecuteCommand = this.command as IPrepareCanExecuteCommand;
                    prepareCanExecuteCommand?.PrepareCanExecute(parameter);
                }

                public void PrepareCanExecuteAsync(object parameter)
                {
                    var executeDelayedCommand = this.command as IPrepareCanExecuteCommand;
                    executeDelayedCommand?.PrepareCanExecuteAsync(parameter);
                }

                public void CancelPrepareCanExecuteAsync()
                {
                    var executeDelayedCommand = this.command as IPrepareCanExecuteCommand;
                    executeDelayedCommand?.CancelPrepareCanExecuteAsync();
                }
            }
        }
    }
}
