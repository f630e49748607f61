/*
 * Merges a freshly built navigator node into the existing tree in place, so matched children keep
 * their identity while taking new values. UpdateFrom matches children by Id and recurses into each
 * match. It then adopts new children that have no match and drops old ones that no longer appear.
 * Nodes with update-children or lazy-load functions are routed before the generic merge.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    internal static class NavigatorTreeMerger
    {
        public static void UpdateFrom(this NodeViewModel existingNode, NodeViewModel newNode)
        {
            if (existingNode.Children.Count == 0 && newNode.Children.Count == 0)
                return;

            // Lazy children that were never created are skipped, so this merge forces nothing to
            // load.
            if (existingNode.HasLazyLoadChildrenFunction && !existingNode.ChildrenCreated)
                return;

            if (existingNode.HasUpdateChildrenFunction && existingNode.ChildrenCreated)
            {
                newNode.UpdateChildren(existingNode);
                return;
            }

            if (existingNode.HasLazyLoadChildrenFunction && existingNode.ChildrenCreated)
            {
                // The new node's lazy children are loaded here so that its Children holds the
                // items the merge loop below enumerates.
                newNode.ForceLoadChildren();
            }

            // Merge.
            int updatedCount = 0;

            // ToDictionary throws if two existing children share an Id.
            var existingNodeDictionary = existingNode.Children.ToDictionary(n => n.Id);

            List<NodeViewModel> nodesToAdd = new List<NodeViewModel>();

            using (var newNodeEnumerator = ((IEnumerable<NodeViewModel>)newNode.Children).GetEnumerator())
            {
                while (newNodeEnumerator.MoveNext())
                {
                    var next = newNodeEnumerator.Current;

                    NodeViewModel existingChild;

                    if (existingNodeDictionary.TryGetValue(next.Id, out existingChild))
                    {
                        existingChild.ValueViewModel = next.ValueViewModel;
                        existingChild.UpdateFrom(next);
                        updatedCount++;
                    }
                    else
                    {
                        next.ReplaceParent(existingNode);
                        nodesToAdd.Add(next);
                    }

                    // Whatever is left in the dictionary after the loop has no counterpart in the
                    // new children and is removed below.
                    existingNodeDictionary.Remove(next.Id);
                }
            }

            existingNode.Children.AddRange(nodesToAdd);

            // Some old elements are dropped.
            existingNode.Children.RemoveRange(existingNodeDictionary.Keys);

            // The reset fires only for a pure in-place update on an already created view. For
            // example, 3 matched, 0 added and 0 left over triggers a reset, while any addition or
            // removal skips it.
            if (updatedCount > 0 && nodesToAdd.Count == 0 && existingNodeDictionary.Count == 0 && existingNode.Children.IsChildrenViewCreated)
            {
                existingNode.Children.RaiseResetOnChildrenView();
            }
        }
    }
}
