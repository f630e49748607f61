using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows
{
    public partial class DelegateCommand<T>
    {
        /// <summary>
        /// A command without an id; it runs like one with an id but can't be registered by id.
        /// </summary>
        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            this.canExecutePrerequisitePredicates = new List<Func<bool>>(1);
            this.requerySuggested = true;
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
            if (canExecute != null)
            {
                this.FollowRequeries();
            }
        }

        // Kept out of the constructor, so that a command without a condition never loads CommandManager (PresentationCore).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FollowRequeries() => CommandManager.RequerySuggested += this.RequerySuggested;
    }
}
