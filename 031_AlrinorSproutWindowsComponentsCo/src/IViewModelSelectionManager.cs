using Alrinor.Sprout.Windows.ViewModels;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Interface of the SelectionManager. Manages selections in the system.
    /// </summary>
    public interface IViewModelSelectionManager : ISelectionManager
    {
        /// <summary>
        /// Selection changes given as tree node view models rather than selected items.
        /// </summary>
        void AppendAndRemoveSelection(object source, IEnumerable<NodeViewModel> addedItems, IEnumerable<NodeViewModel> removedItems);
    }
}
