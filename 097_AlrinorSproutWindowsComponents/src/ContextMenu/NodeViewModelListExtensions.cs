namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System.Collections.ObjectModel;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// Hands a built list of menu nodes to a menu's ItemsSource.
    /// </summary>
    internal static class NodeViewModelListExtensions
    {
        /// <summary>
        /// Copies the nodes, in their order, into a collection a tree or menu control can bind to.
        /// </summary>
        public static ObservableCollection<NodeViewModel> ToTreeViewModelCollection(this NodeViewModelList nodeViewModels)
        {
            return new ObservableCollection<NodeViewModel>(nodeViewModels);
        }
    }
}
