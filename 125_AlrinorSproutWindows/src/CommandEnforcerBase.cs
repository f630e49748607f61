/*
 * Keeps a registry of DelegateCommand instances keyed by Id, each held through a WeakReference
 * wrapper. Subclasses register commands with AddCommand and call RefreshCommands to make every
 * live command re-query CanExecute. During that refresh, entries whose IsAlive reports false are
 * removed.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows
{
    public abstract class CommandEnforcerBase
    {
        private readonly ConcurrentDictionary<string, WeakReference<DelegateCommand>> commands;

        protected CommandEnforcerBase()
        {
            commands = new ConcurrentDictionary<string, WeakReference<DelegateCommand>>();
        }

        protected void AddCommand(DelegateCommand command)
        {
            if (command == null)
            {
                throw new System.ArgumentNullException("command");
            }

            if (string.IsNullOrEmpty(command.Id))
            {
                throw new System.ArgumentException("Must not be empty", "command");
            }

            WeakReference<DelegateCommand> weakReference = WeakReference<DelegateCommand>.Create(command);
            // A second command with the same Id replaces the earlier entry rather than failing.
            commands.AddOrUpdate(command.Id, (k) => weakReference, (k, v) => weakReference);
        }

        protected void RefreshCommands(bool cancelPrepareCanExecuteActions = false)
        {
            // Iterates over a copy so entries can be removed from the concurrent dictionary during
            // the loop.
            foreach (KeyValuePair<string, WeakReference<DelegateCommand>> item in new Dictionary<string, WeakReference<DelegateCommand>>(commands))
            {
                if (item.Value.IsAlive)
                {
                    DelegateCommand target = item.Value.Target;
                    // A null target is skipped without removing its entry; only entries that
                    // report not alive are removed.
                    if (target != null)
                    {
                        target.RaiseCanExecuteChanged();
                        // Cancellation is requested only when the caller asks for it and only for
                        // commands implementing IPrepareCanExecuteCommand; its result is not
                        // awaited.
                        if (cancelPrepareCanExecuteActions && target is IPrepareCanExecuteCommand prepareCommand)
                        {
                            prepareCommand.CancelPrepareCanExecuteAsync();
                        }
                    }
                }
                else
                {
                    WeakReference<DelegateCommand> weakReference;
                    commands.TryRemove(item.Key, out weakReference);
                }
            }
        }
    }
}
