/*
 * Merges a freshly built view-model tree into an existing one in place, so the existing nodes are
 * kept and updated. The root overload runs the merge on the UI thread, then the recursive node
 * overload matches children by Id. Matched children take the new value and are merged in turn,
 * unmatched new children are adopted, and leftover old children are removed. Nodes implementing
 * INotifyTreeMerged are told after their own merge.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    public static class TreeMerger
    {
        public static void UpdateFrom(this RootContainerViewModel existingRoot, RootContainerViewModel newRoot)
        {
            Execute.OnUIThread(() =>
            {
                UpdateFrom(existingRoot.Root, newRoot.Root);

                var notify = existingRoot.Root as INotifyTreeMerged;
                notify?.OnTreeMerged(newRoot.Root);
            });
        }

        public static void UpdateFrom(this NodeViewModel existingNode, NodeViewModel newNode)
        {
            if (existingNode.Children.Count == 0 && newNode.Children.Count == 0)
            {
                //both lists are empty. No need for any updates.
                return;
            }

            // Lazily loaded children that were never created are left alone, so the merge loads
            // nothing for them.
            if (existingNode.HasLazyLoadChildrenFunction && !existingNode.ChildrenCreated)
            {
                return;
            }

            if (existingNode.HasUpdateChildrenFunction && existingNode.ChildrenCreated)
            {
                newNode.UpdateChildren(existingNode);
                return;
            }

            // Loads the new node's lazy children so they can be matched against the existing
            // node's already created children.
            if (existingNode.HasLazyLoadChildrenFunction && existingNode.ChildrenCreated)
            {
                newNode.ForceLoadChildren();
            }

            int nodesChanged = 0;
            // Doubles as the set of unmatched old children, since every visited Id is removed
            // below. ToDictionary throws on duplicate Ids.
            var children = existingNode.Children.ToDictionary(n => n.Id);
            var additions = new List<NodeViewModel>();

            foreach (var n in newNode.Children)
            {
                if (children.TryGetValue(n.Id, out var child))
                {
                    child.ValueViewModel = n.ValueViewModel;

                    //merge the subnodes
                    UpdateFrom(child, n);

                    var notify = child as INotifyTreeMerged;
                    notify?.OnTreeMerged(n);

                    nodesChanged += 1;
                }
                else
                {
                    // New children are reparented to the existing node and appended after the
                    // loop.
                    n.ReplaceParent(existingNode);
                    additions.Add(n);
                }

                //register used nodes
                children.Remove(n.Id);
            }

            existingNode.Children.AddRange(additions);
            existingNode.Children.RemoveRange(
                children.Keys);

            // With only in-place updates and no additions or removals, a reset is raised so a
            // created children view shows the new values.
            if (nodesChanged > 0 && additions.Count == 0 && children.Count == 0
                && existingNode.Children.IsChildrenViewCreated)
            {
                existingNode.Children.RaiseResetOnChildrenView();
            }
        }
    }
}
