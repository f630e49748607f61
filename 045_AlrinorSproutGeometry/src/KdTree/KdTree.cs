namespace Alrinor.Sprout.Geometry.KdTree
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A k-d tree of values keyed by points of a fixed dimension. Keys closer than the maximum
    /// error to a stored key are the same key. Enumerates its nodes.
    /// </summary>
    public class KdTree<TValue> : IEnumerable<KdTreeNode<double, TValue>>
    {
        private readonly int dimensions;
        private readonly double maximumErrorSquared;
        private readonly double maximumError;
        private readonly Func<double[], double[], double> squaredDistance;
        private KdTreeNode<double, TValue> root;

        public KdTree(int dimensions, double maximumError, Func<double[], double[], double> squaredDistance)
        {
            this.dimensions = dimensions;
            this.maximumError = maximumError;
            maximumErrorSquared = maximumError * maximumError;
            this.squaredDistance = squaredDistance;
        }

        public int Count { get; private set; }

        /// <summary>The distance within which two keys count as the same point.</summary>
        public double Tolerance => maximumError;

        public void Clear()
        {
            root = null;
            Count = 0;
        }

        /// <summary>
        /// Adds the value unless the key is already there; false when it was.
        /// </summary>
        public bool Add(double[] point, TValue value)
        {
            if (TryGetNode(point, out _))
            {
                return false;
            }

            Insert(new KdTreeNode<double, TValue>(point, value));
            Count++;
            return true;
        }

        public void AddOrUpdate(double[] point, TValue value)
        {
            if (TryGetNode(point, out var node))
            {
                node.Value = value;
            }
            else
            {
                Add(point, value);
            }
        }

        public void AddRange(IEnumerable<KeyValuePair<double[], TValue>> items)
        {
            foreach (var item in items)
            {
                Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// The value stored under the key; the default value when there is none.
        /// </summary>
        public TValue FindValueAt(double[] point) => TryGetNode(point, out var node) ? node.Value : default(TValue);

        public TValue GetOrAdd(double[] point, TValue value) => GetOrAdd(point, p => value);

        public TValue GetOrAdd(double[] point, Func<double[], TValue> provider)
        {
            if (!TryGetNode(point, out var node))
            {
                node = new KdTreeNode<double, TValue>(point, provider(point));
                Insert(node);
                Count++;
            }

            return node.Value;
        }

        public bool TryGetValue(double[] point, out TValue value)
        {
            var found = TryGetNode(point, out var node);
            value = found ? node.Value : default(TValue);
            return found;
        }

        public bool TryGetNode(double[] point, out KdTreeNode<double, TValue> node)
        {
            node = GetNearestNeighbours(point, 1).FirstOrDefault();
            if (node != null && squaredDistance(node.Point, point) <= maximumErrorSquared)
            {
                return true;
            }

            node = null;
            return false;
        }

        /// <summary>
        /// Removes the key; the nodes below the removed one are inserted again.
        /// </summary>
        public bool Remove(double[] point)
        {
            if (!TryGetNode(point, out var node))
            {
                return false;
            }

            var orphans = Descendants(node.LeftChild).Concat(Descendants(node.RightChild)).ToList();
            if (node == root)
            {
                root = null;
            }
            else
            {
                node.Detach();
            }

            foreach (var orphan in orphans)
            {
                orphan.Detach();
            }

            foreach (var orphan in orphans)
            {
                Insert(new KdTreeNode<double, TValue>(orphan.Point, orphan.Value));
            }

            Count--;
            return true;
        }

        /// <summary>
        /// The <paramref name="count"/> nodes nearest to the point, nearest first.
        /// </summary>
        public KdTreeNode<double, TValue>[] GetNearestNeighbours(double[] point, int count)
        {
            var best = new List<(double Distance, KdTreeNode<double, TValue> Node)>();
            Search(root, 0, point, count, double.PositiveInfinity, best);
            return best.Select(b => b.Node).ToArray();
        }

        /// <summary>
        /// The nodes within <paramref name="radius"/> of the center, nearest first, at most
        /// <paramref name="count"/> of them (all of them when count is not positive).
        /// </summary>
        public KdTreeNode<double, TValue>[] RadialSearch(double[] center, double radius, int count)
        {
            var best = new List<(double Distance, KdTreeNode<double, TValue> Node)>();
            Search(root, 0, center, count > 0 ? count : int.MaxValue, radius * radius, best);
            return best.Select(b => b.Node).ToArray();
        }

        public IEnumerator<KdTreeNode<double, TValue>> GetEnumerator() => Descendants(root).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private static IEnumerable<KdTreeNode<double, TValue>> Descendants(KdTreeNode<double, TValue> node)
        {
            var stack = new Stack<KdTreeNode<double, TValue>>();
            if (node != null)
            {
                stack.Push(node);
            }

            while (stack.Count > 0)
            {
                var current = stack.Pop();
                yield return current;
                if (current.RightChild != null) stack.Push(current.RightChild);
                if (current.LeftChild != null) stack.Push(current.LeftChild);
            }
        }

        private void Insert(KdTreeNode<double, TValue> node)
        {
            if (root == null)
            {
                root = node;
                return;
            }

            var parent = root;
            for (var depth = 0; ; depth++)
            {
                var axis = depth % dimensions;
                var compare = node.Point[axis] < parent.Point[axis] ? -1 : 1;
                if (parent[compare] == null)
                {
                    parent[compare] = node;
                    return;
                }

                parent = parent[compare];
            }
        }

        /// <summary>
        /// Keeps in <paramref name="best"/> the nearest nodes (at most <paramref name="count"/>)
        /// within the squared limit, sorted by distance; skips subtrees that cannot hold nearer ones.
        /// </summary>
        private void Search(KdTreeNode<double, TValue> node, int depth, double[] point, int count, double limit,
            List<(double Distance, KdTreeNode<double, TValue> Node)> best)
        {
            if (node == null || count <= 0)
            {
                return;
            }

            var distance = squaredDistance(node.Point, point);
            if (distance <= limit && (best.Count < count || distance < best[best.Count - 1].Distance))
            {
                var index = best.FindIndex(b => b.Distance > distance);
                best.Insert(index < 0 ? best.Count : index, (distance, node));
                if (best.Count > count)
                {
                    best.RemoveAt(best.Count - 1);
                }
            }

            var axis = depth % dimensions;
            var offset = point[axis] - node.Point[axis];
            var near = offset < 0 ? node.LeftChild : node.RightChild;
            var far = offset < 0 ? node.RightChild : node.LeftChild;
            Search(near, depth + 1, point, count, limit, best);
            var worst = best.Count < count ? limit : System.Math.Min(limit, best[best.Count - 1].Distance);
            if (offset * offset <= worst)
            {
                Search(far, depth + 1, point, count, limit, best);
            }
        }
    }
}
