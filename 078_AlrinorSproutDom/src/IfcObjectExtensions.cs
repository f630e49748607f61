/*
 * Walks a graph of IFC objects along the Children, IsDecomposedBy and Contains links chosen by a
 * flags value, either breadth-first with a queue or depth-first by recursion. Each walk keeps a
 * set of visited InstanceIds, so shared or cyclic links are entered once. When the callback
 * returns false, the walk skips the branch below that object but does not stop. RemoveWhere uses
 * the depth-first walk to detach objects by InstanceId.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom
{
    public static class IfcObjectExtensions
    {
        /// <summary>
        /// Returns how many entries were detached; a null object or id set gives 0.
        /// </summary>
        public static int RemoveWhere(this IIfcObject ifcObject, IfcObject.Components include, ISet<long> instanceIds)
        {
            if (ifcObject == null || instanceIds == null)
            {
                return 0;
            }

            int removed = 0;

            // Runs on each reached object before its children are gathered, so objects detached
            // here are never visited themselves.
            bool Action(IIfcObject child, int i)
            {
                if (child.IsDecomposedBy != null)
                {
                    removed += child.IsDecomposedBy.RemoveWhere(d => instanceIds.Contains(d.InstanceId));
                }

                if (child.Contains != null)
                {
                    removed += child.Contains.RemoveWhere(c => instanceIds.Contains(c.InstanceId));
                }

                // When removed reaches the size of the set, this returns false and stops descent
                // below this object; for example, with two ids both detached here, 2 > 2 is false.
                // Sibling branches are still visited.
                return instanceIds.Count > removed;
            }

            ifcObject.TraverseDepth(include, Action);

            return removed;
        }

        public static void TraverseBreadth(this IIfcObject ifcObject, IfcObject.Components include, Func<IIfcObject, bool> action)
        {
            if (ifcObject == null)
            {
                throw new ArgumentNullException(nameof(ifcObject));
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            TraverseBreadth(ifcObject, include, new HashSet<long>(), action);
        }

        public static void TraverseDepth(this IIfcObject ifcObject, IfcObject.Components include, Func<IIfcObject, int, bool> action)
        {
            TraverseDepth(ifcObject, include, int.MaxValue, action);
        }

        public static void TraverseDepth(this IIfcObject ifcObject, IfcObject.Components include, int maxDepth, Func<IIfcObject, int, bool> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            TraverseDepth(ifcObject, include, maxDepth, new HashSet<long>(), depth: 0, action);
        }

        private static IEnumerable<IfcObject> GetChildren(object ifcObject, IfcObject.Components include)
        {
            IEnumerable<IIfcObject> children = Enumerable.Empty<IIfcObject>();

            // Each link kind is added only when it is non-null and its flag is set in include. The
            // order Children, IsDecomposedBy, Contains sets the order in which siblings are
            // visited.
            if (((IIfcObject)ifcObject).Children != null && (include & IfcObject.Components.Children) > 0)
            {
                children = children.Concat(((IIfcObject)ifcObject).Children);
            }

            if (((IIfcObject)ifcObject).IsDecomposedBy != null && (include & IfcObject.Components.IsDecomposedBy) > 0)
            {
                children = children.Concat(((IIfcObject)ifcObject).IsDecomposedBy);
            }

            if (((IIfcObject)ifcObject).Contains != null && (include & IfcObject.Components.Contains) > 0)
            {
                children = children.Concat(((IIfcObject)ifcObject).Contains);
            }

            // OfType keeps only IfcObject instances, so nulls and other IIfcObject implementations
            // drop out of the walk.
            return children.OfType<IfcObject>();
        }

        private static void TraverseBreadth(object ifcObject, IfcObject.Components include, HashSet<long> visited, Func<IIfcObject, bool> action)
        {
            Queue<IIfcObject> queue = new Queue<IIfcObject>();

            queue.Enqueue((IIfcObject)ifcObject);

            while (queue.Count > 0)
            {
                IIfcObject child = queue.Dequeue();

                // An object queued twice through different parents is handled only on its first
                // dequeue.
                if (!visited.Add(child.InstanceId))
                {
                    continue;
                }

                // A false return skips queuing this object's children, but the rest of the queue
                // is still processed.
                if (!action(child))
                {
                    continue;
                }

                foreach (IfcObject ifcChild in GetChildren(child, include))
                {
                    queue.Enqueue(ifcChild);
                }
            }
        }

        private static void TraverseDepth(object ifcObject, IfcObject.Components include, int maxDepth, HashSet<long> visited, int depth, Func<IIfcObject, int, bool> action)
        {
            // maxDepth is inclusive and the root is at depth 0, so a negative maxDepth visits
            // nothing.
            if (depth > maxDepth)
            {
                return;
            }

            // Because visited is shared, an object reachable by several paths is handled at the
            // depth of the first path the recursion takes, which may not be its shortest.
            if (!visited.Add(((IIfcObject)ifcObject).InstanceId))
            {
                return;
            }

            if (!action((IIfcObject)ifcObject, depth))
            {
                return;
            }

            ++depth;

            // This check avoids gathering children that would all be rejected; for example, with
            // maxDepth 1 the root and its direct children get the action but grandchildren do not.
            if (depth > maxDepth)
            {
                return;
            }

            foreach (IfcObject child in GetChildren(ifcObject, include))
            {
                TraverseDepth(child, include, maxDepth, visited, depth, action);
            }
        }
    }
}
