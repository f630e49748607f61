using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Utility.Extensions;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels
{
    /// <summary>
    /// Mediator to deal with a CoordinateConversionItem ViewModel.
    /// </summary>
    abstract class CoordinateConversionItemMediator
    {
        /// <summary>
        /// The CoordinateConversionItemComparerField.
        /// </summary>
        static readonly Lazy<CoordinateConversionItemComparer> CoordinateConversionItemComparerField = new Lazy<CoordinateConversionItemComparer>();

        /// <summary>
        /// Clones the specified node view model.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        /// <returns>A NodeViewModel CoordinateConversionItem.</returns>
        internal static NodeViewModel<CoordinateConversionItemViewModel> Clone(
            NodeViewModel<CoordinateConversionItemViewModel> nodeViewModel)
        {
            if (nodeViewModel == null) return null;

#if OTHER_DOMAIN_VERSION
            var clonedNodeViewModel = new NodeViewModel<CoordinateConversionItemViewModel>(
                nodeViewModel.Id, 
                nodeViewModel.Value, 
                SortKind.Descending, 
                CoordinateConversionItemComparerField.Value, 
                new string[0]);
#endif

            // Only generic children are copied; children of other node types, and null entries,
            // are left out of the clone.
            foreach (var childNodeViewModel in nodeViewModel.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>())
            {
                // Each child is cloned recursively, so the whole branch is rebuilt with the same
                // descending sort and comparer at every level.
#if OTHER_DOMAIN_VERSION
                clonedNodeViewModel.Children.Add(Clone(childNodeViewModel));
#endif
            }

#if OTHER_DOMAIN_VERSION
            return clonedNodeViewModel;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        /// <summary>
        /// Disables the specified node view model.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        internal static void Disable(NodeViewModel nodeViewModel)
        {
            while(true)
            {
                // Each recursive call may itself climb upward once all its siblings are off, so a
                // parent can already be disabled before this loop ends.
                if (nodeViewModel.Children.Count > 0)
                {
                    foreach (var childNodeViewModel in nodeViewModel.Children)
                    {
                        Disable(childNodeViewModel);
                    }
                }

                nodeViewModel.IsEnabled = false;

                // The loop climbs only while every sibling is disabled. One enabled sibling stops
                // it and leaves the parent on.
                if (nodeViewModel.Parent == null) return;

                var parentNodeViewModel = (NodeViewModel)nodeViewModel.Parent;

                if (parentNodeViewModel == null) return;

                // The parent is processed as the next node, so its remaining children are visited
                // again before its own flag is cleared.
                if (parentNodeViewModel.Children.All(c => !c.IsEnabled)) nodeViewModel = parentNodeViewModel;
                else return;
            }
        }

        /// <summary>
        /// Enables the specified node view model.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        internal static void Enable(NodeViewModel nodeViewModel)
        {
            while (true)
            {
                // The flag is set before the children so that the whole subtree is on before the
                // climb starts.
                nodeViewModel.IsEnabled = true;

                if (nodeViewModel.Children.Count > 0)
                {
                    foreach (var childNodeViewModel in nodeViewModel.Children)
                    {
                        Enable(childNodeViewModel);
                    }
                }

                if (nodeViewModel.Parent == null) return;

                var nodeViewModelParent = (NodeViewModel)nodeViewModel.Parent;
                if (nodeViewModelParent == null) return;

                // The next pass runs the child loop on the parent, so siblings of this entry and
                // their sub-entries are enabled too, up to the root.
                nodeViewModel = nodeViewModelParent;
            }
        }
    }
}
