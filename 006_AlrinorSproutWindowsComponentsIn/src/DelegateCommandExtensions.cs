using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    internal static class DelegateCommandExtensions
    {
        /// <summary>
        /// Makes the command re-query its can-execute state whenever the selection changes.
        /// </summary>
        internal static DelegateCommand RefreshOnSelectionChanged(this DelegateCommand command)
        {
            SelectionCommandEnforcer.RefreshOnSelectionChanged(command);
            return command;
        }
    }
}
