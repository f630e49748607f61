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
                // The children are disabled downward only; the climb to the parent happens in this
                // loop alone.
                if (nodeViewModel.Children.Count > 0)
                {
                    foreach (var childNodeViewModel in nodeViewModel.Children)
                    {
                        SetEnabledDownward(childNodeViewModel, false);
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
            // The node and its whole subtree are turned on first.
            SetEnabledDownward(nodeViewModel, true);

            // Each ancestor up to the root is turned on too, as it now holds an enabled entry; its
            // other children keep their state.
            for (var parentNodeViewModel = nodeViewModel.Parent; parentNodeViewModel != null; parentNodeViewModel = parentNodeViewModel.Parent)
            {
                parentNodeViewModel.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sets the enabled flag on the specified node view model and all its descendants.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        /// <param name="isEnabled">The value to set.</param>
        private static void SetEnabledDownward(NodeViewModel nodeViewModel, bool isEnabled)
        {
            nodeViewModel.IsEnabled = isEnabled;

            foreach (var childNodeViewModel in nodeViewModel.Children)
            {
                SetEnabledDownward(childNodeViewModel, isEnabled);
            }
        }
    }
}
