/*
 * Exposes the presenter's command bindings as a lazily built sequence holding one binding for
 * deleting the active item.
 */
#region Namespaces

using System.Collections.Generic;
using System.Windows.Input;
using Alrinor.Sprout.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class FeaturePresenter
    {
        #region IHandlesCommands

        private IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // Each enumeration builds a new binding; WPF consults CanDeleteActiveItem to
                // enable the command before DeleteActiveItem runs.
                yield return new CommandBinding(Commands.DeleteActiveItem, DeleteActiveItem,
                   CanDeleteActiveItem);
            }
        }

        #endregion
    }
}
