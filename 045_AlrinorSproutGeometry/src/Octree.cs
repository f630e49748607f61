using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Implementation of an octree. The octree is basically a generic collection class
    /// that works best if all containing items are close together (e.g. in the same neighborhood).
    /// The initial 'bounding box' should define the whole volume so that all possible items fit into it.
    /// Furthermore the threshold values should be chosen accordingly regarding the items count and
    /// the amount of items per node.
    /// </summary>
    /// <typeparam name="T"> The type of containing items</typeparam>
    public partial class Octree<T> : IOctree<T>, ICollection<T>, ICollection 
        where T : class, IContainsShape
    {
        /// <summary>
        /// A dictionary of all shapes of all contained items.
        /// </summary>
        readonly ConcurrentDictionary<IShape, T> shapes;

        /// <summary>
        /// The parameter.
        /// </summary>
        readonly OctreeParameter<T> parameter;

        /// <summary>
        /// The sync root
        /// </summary>
        readonly object syncRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="Octree{T}" /> class.
        /// </summary>
        /// <param name="box">The box in which the tree is initialized.</param>
        /// <param name="parameter">The octree parameter.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="parameter"/> is <c>null</c>.</exception>
        public Octree (AxisAlignedBox box, OctreeParameter<T> parameter)
        {
            // Shapes are keyed by reference identity, so two equal but distinct shape instances
            // are tracked as separate entries and lookups need the exact instance that was added.
            this.shapes = new ConcurrentDictionary<IShape, T> (new IdentityComparer<IShape>());
            this.syncRoot = new object();
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            // The root node is created at depth 1, and every node below it takes its depth from
            // that starting value.
            this.RootNode = Parameter.NodeFactory(this, 1, box);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Octree{T}" /> class.
        /// </summary>
        /// <param name="shapeList">The shape list.</param>
        /// <param name="parameter">The octree parameter.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="shapeList"/> or <paramref name="parameter"/> is <c>null</c>.</exception>
        public Octree (IEnumerable<T> shapeList, OctreeParameter<T> parameter)
        {
            this.shapes = new ConcurrentDictionary<IShape, T> (new IdentityComparer<IShape>());
            this.syncRoot = new object();
            if (shapeList == null)
                throw new ArgumentNullException(nameof(shapeList));
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            // CreateItems registers each shape in the dictionary as it is enumerated, so wrapping
            // it here decides when that registration happens.
            var items = new ChunkedCollection<OctreeItem<T>>(); items.AddRange(CreateItems (shapeList));

            // The box starts undefined and grows to cover every shape, so the root fits the data
            // exactly instead of needing a caller-supplied volume.
            var box = AxisAlignedBox.UndefinedBox;
            // This enumerates shapeList a second time, so the sequence has to give the same items
            // on every pass.
            shapeList.ForEach(item => item.Shape.ExtendBoundingBox(ref box));
            this.RootNode = Parameter.NodeFactory(this, 1, box);
            // The root exists only after the box is known, so the items are added last.
            RootNode.AddRange(items);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Octree{T}" /> class.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="shapeList">The list of shapes to be added.</param>
        /// <param name="parameter">The parameter.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="shapeList"/> or <paramref name="parameter"/> is <c>null</c>.</exception>
        public Octree (AxisAlignedBox box, IEnumerable<T> shapeList, OctreeParameter<T> parameter)
        {
            this.shapes = new ConcurrentDictionary<IShape, T> (new IdentityComparer<IShape>());
            this.syncRoot = new object();
            if (shapeList == null)
                throw new ArgumentNullException(nameof(shapeList));
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            // Unlike the constructor without a box, this one uses the given box as is; shapes
            // outside it are still handed to the root's AddRange.
            var items = new ChunkedCollection<OctreeItem<T>>(); items.AddRange(CreateItems (shapeList));
            
            this.RootNode = Parameter.NodeFactory(this, 1, box);
            RootNode.AddRange(items);
        }

        /// <summary>
        /// Gets the overall box, encapsulating all octree elements.
        /// </summary>
        /// <value>The box.</value>
        public AxisAlignedBox Box => this.RootNode.Box;

        /// <summary>
        /// Gets the total item count.
        /// </summary>
        /// <value>The item count.</value>
        public int Count => this.shapes.Count;

        /// <summary>
        /// The parameter
        /// </summary>
        public OctreeParameter<T> Parameter => this.parameter;

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.ICollection"/>.
        /// </summary>
        /// <returns>The number of elements contained in the <see cref="T:System.Collections.ICollection"/>.</returns>
        int ICollection.Count => Count;

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe).
        /// </summary>
        /// <returns>true if access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe); otherwise, false.</returns>
        bool ICollection.IsSynchronized => false;

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        /// </summary>
        /// <returns>An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.</returns>
        object ICollection.SyncRoot => this.syncRoot;

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <returns>The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</returns>
        int ICollection<T>.Count => Count;

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.</returns>
        bool ICollection<T>.IsReadOnly => false;

        /// <summary>
        /// Gets the root node.
        /// </summary>
        /// <value>The root node.</value>
        internal OctreeNode<T> RootNode { get; private set; }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add (T item)
        {
            // CreateItems is lazy and adds the shape to the dictionary only while AddRange
            // enumerates it, so Count changes during this call and not before.
            var items = CreateItems (item);
            RootNode.AddRange (items);
        }

        /// <summary>
        /// Adds a range of items.
        /// </summary>
        /// <param name="items">The items.</param>
        public void AddRange (IEnumerable<T> items)
        {
            var octreeItems = CreateItems (items);
            RootNode.AddRange (octreeItems);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The root is replaced with a fresh, empty node of the same box rather than emptied
            // node by node, so the tree structure resets at once.
            this.shapes.Clear();
            var box = this.RootNode.Box;
            this.RootNode = this.Parameter.NodeFactory(this, 1, box);
        }

        /// <summary>
        /// Finds the items that is closest to the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The found item or default reference.</returns>
        public T Closest (Vector3D position)
        {
            // The search begins at the root, and found stays null when the tree has no items.
            GetNearest(ref position, this.RootNode, out T found, out double distSquare, out OctreeNode<T> foundNode);
            return found;
        }

        /// <summary>
        /// Finds all items within a tolerance value from the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="orderedByDistance"><c>true</c> in order to order based on the distance from the given position; otherwise <c>false</c> for faster result.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Closest (Vector3D position, double tolerance, bool orderedByDistance)
        {
            // Squaring the tolerance here lets it be compared with squared distances, so no square
            // root is taken; a tolerance of 3 becomes 9.
            tolerance *= tolerance;
            Func<OctreeItem<T>, bool> itemPredicate = 
                item => item.DistanceSquared(ref position) <= tolerance;

            if (orderedByDistance)
            {
                var result = new OctreeConcurrentCollection<(double, T)>();
                OctreeNode<T>.VisitNodesParallel(RootNode,
                    n =>
                    {
                        // A node is opened only if the position lies inside it or its box is
                        // within the tolerance, which prunes distant branches; returning false
                        // stops the descent into its children.
                        if (n.Contains(ref position) || n.DistanceSquared(ref position) <= tolerance)
                        {
                            foreach (var item in n.Items)
                            {
                                var dist = item.DistanceSquared(ref position);
                                if (dist <= tolerance)
                                    result.Add((dist, item.ContainingItem));
                            }
                            return true;
                        }
                        return false;
                    }
                );
                // Results are gathered out of order by parallel visits, so the sort by squared
                // distance is what puts them in order; ties keep no fixed order.
                return result.OrderBy(item => item.Item1).Select(item => item.Item2);
            }

            var unordered= new OctreeConcurrentCollection<T>();
            OctreeNode<T>.VisitNodesParallel(this.RootNode,
                n =>
                {
                    // This uses the same pruning test as the ordered branch; only its items are
                    // filtered here.
                    if (n.Contains(ref position) || n.DistanceSquared(ref position) <= tolerance)
                    {
                        foreach (var item in n.Items.Where(itemPredicate))
                        {
                            unordered.Add(item.ContainingItem);
                        }
                        return true;
                    }
                    // Both branches return true, so every node is still visited, and the pruning
                    // test above only decides which nodes' items get checked.
                    return true;
                }
            );
            return unordered;
        }

        /// <summary>
        /// Finds the items that are contained within the given box.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Contains (AxisAlignedBox box, double defaultZ)
        {
            // An empty root skips the parallel visit entirely.
            if (RootNode.ItemCount <= 0)
                return Enumerable.Empty<T>();

            var intersectionResults = new ConcurrentHashSet<T>();
            // The first predicate skips items whose containing item has already been collected, so
            // an item stored as many pieces, such as the triangles of a mesh, is tested once a hit
            // is known.
            OctreeNode<T>.IntersectParallel(RootNode, box, defaultZ, item => !intersectionResults.Contains(item.ContainingItem),
                item => intersectionResults.Add(item.ContainingItem));

           // The node walk finds anything that touches the box, and this filter keeps only items
           // whose whole shape lies inside it; it runs lazily each time the result is enumerated.
           return intersectionResults.Where(item => box.Contains(item.Shape, defaultZ) == ContainmentKind.Contains);
        }

        /// <summary>
        /// Finds the items that are contained within the given box.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <param name="intersections">List of intersection results, not filtered.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Contains(AxisAlignedBox box, double defaultZ, out List<IntersectionResult<T>> intersections)
        {
            // The out list is still assigned on an empty tree, so callers always get a non-null
            // list.
            if (RootNode.ItemCount <= 0)
            {
                intersections = new List<IntersectionResult<T>>();
                return Enumerable.Empty<T>();
            }


            var intersectionResults = new OctreeConcurrentCollection<IntersectionResult<T>>();
            // No skip predicate is passed, so every touching piece is recorded and one containing
            // item can appear many times in intersections.
            OctreeNode<T>.IntersectParallel(RootNode, box, defaultZ, null,
                n => intersectionResults.Add(new IntersectionResult<T>(n.ContainingItem, n.Item, 0, 0)));

            // The raw, unfiltered list is handed out by reference, with one entry per piece hit.
            intersections = intersectionResults.Inner;

            // Distinct by identity merges the many pieces of one containing item before the
            // full-containment filter is applied.
            return intersectionResults.Select(r => r.Item).Distinct(IdentityComparer<T>.Instance).Where(item => box.Contains(item.Shape, defaultZ) == ContainmentKind.Contains);
        }

        /// <summary>
        /// Finds the items that are contained within the given frustum.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Contains(Frustum frustum, double defaultZ)
        {
            return Contains(frustum, defaultZ, null);
        }

        /// <summary>
        /// Finds the items that are contained within the given frustum.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <param name="intersections">List of intersection results, not filtered.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Contains(Frustum frustum, double defaultZ, out List<IntersectionResult<T>> intersections)
        {
            return Contains(frustum, defaultZ, null, out intersections);
        }

        /// <summary>
        /// Finds the items that are contained within the given frustum that match the given predicate
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <param name="predicate">The predicate, that the found items should match.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Contains(Frustum frustum, double defaultZ, Func<T, bool> predicate)
        {
            if (RootNode.ItemCount <= 0)
                return Enumerable.Empty<T>();

            var intersectionResults = new ConcurrentHashSet<T>();
            // As with the box overload, items already collected are skipped so a multi-piece item
            // is not collected more than once.
            OctreeNode<T>.IntersectParallel(RootNode, frustum, defaultZ, item => !intersectionResults.Contains(item.ContainingItem),
                item => intersectionResults.Add(item.ContainingItem));

            return intersectionResults.Where(item =>
            {
                // The cheap caller predicate is checked before the frustum containment test; a
                // null predicate accepts every item.
                return (predicate == null || predicate(item)) 
                            && frustum.Contains(item.Shape, defaultZ) == ContainmentKind.Contains;
            });
        }

        /// <summary>
        /// Finds the items that are contained within the given frustum that match the given predicate
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <param name="predicate">The predicate, that the found items should match.</param>
        /// <param name="intersections">List of intersection results, not filtered.</param>
        /// <returns>The found items.</returns>
        public IEnumerable<T> Contains(Frustum frustum, double defaultZ, Func<T, bool> predicate, out List<IntersectionResult<T>> intersections)
        {
            if (RootNode.ItemCount <= 0)
            {
                intersections = new List<IntersectionResult<T>>();
                return Enumerable.Empty<T>();
            }

            var intersectionResults = new OctreeConcurrentCollection<IntersectionResult<T>>();
            // Every touching piece is kept for the out list, and duplicates are merged only in the
            // returned sequence.
            OctreeNode<T>.IntersectParallel(RootNode, frustum, defaultZ, null,
                item => intersectionResults.Add(new IntersectionResult<T>(item.ContainingItem, item.Item, 0, 0)));

            intersections = intersectionResults.Inner;

            return intersectionResults.Select(r => r.Item).Distinct(IdentityComparer<T>.Instance).Where(item =>
            {
                return (predicate == null || predicate(item)) 
                            && frustum.Contains(item.Shape, defaultZ) == ContainmentKind.Contains;
            });
        }

        /// <summary>
        /// Determines whether this instance contains the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="item"/> is <c>null</c>.</exception>
        public bool Contains (T item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            return Contains(item.Shape);
        }

        /// <summary>
        /// Determines whether this instance contains the specified shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns><c>true</c> if [contains] [the specified shape]; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="shape"/> is <c>null</c>.</exception>
        public bool Contains(IShape shape)
        {
            if (shape == null)
                throw new ArgumentNullException(nameof(shape));
            // Membership is decided by the shape dictionary, not by searching the tree, so it
            // matches by reference identity only.
            return shapes.ContainsKey(shape);
        }
        
        /// <summary>
        /// Deferred add an item to the octree.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="blockingQueue">Set to <c>true</c> to have all compositions commited on <see cref="OctreeBlockingQueueComposer{T}.FinishAsync"/> else re-composition
        /// will be immediately done.</param>
        /// <param name="forceCreateComposer">Set to <c>true</c> to force creating the composer.</param>
        /// <returns>A composer.</returns>
        public OctreeComposer<T> DeferredAddAsync(T item, bool blockingQueue, bool forceCreateComposer)
        {
            // The shape is registered right away, even when the nodes are filled later by a
            // composer, so Count and Contains already include it.
            this.shapes.AddOrUpdate(item.Shape, item);
            // Single primitive shapes go straight into the root as one item, and null is returned
            // because there is nothing left to compose.
            if (!forceCreateComposer)
            {
                switch (item.Shape)
                {
                    case IPoint3 point3:
                        RootNode.Add(Parameter.PointItemFactory(item, point3));
                        return null;

                    case LineSegment line:
                        RootNode.Add(Parameter.LineSegmentItemFactory(item, line));
                        return null;

                    case Triangle triangle:
                        RootNode.Add(Parameter.TriangleItemFactory(item, triangle));
                        return null;

                    // This case comes after the point, line and triangle cases, so a shape that is
                    // both a primitive and intersectable is added through the primitive factory.
                    case IIntersectable intersectable:
                        RootNode.Add(Parameter.IntersectableItemFactory(item, intersectable));
                        return null;
                }
            }                
            // Shapes that need exploding, or any shape when a composer is forced, are handed to a
            // composer that fills the tree later.
            return blockingQueue ? new OctreeBlockingQueueComposer<T>(item, this) as OctreeComposer<T> : new OctreeComposerAsync<T>(item, this) as OctreeComposer<T>;
        }

        /// <summary>
        /// Gets the whole square bounding boxes of octree nodes
        /// </summary>
        /// <returns>All child nodes in the octree</returns>
        public IEnumerable<Octant> GetOctants()
        {
            var result = new OctreeConcurrentCollection<Octant>();

            // The visitor always returns true, so every node is reported, including empty ones.
            OctreeNode<T>.VisitNodesParallel(RootNode, 
                n => 
                {
                    result.Add(new Octant(n.Box, n.Depth, n.ItemCount));
                    return true;
                }
            );

            return result;
        }

        /// <summary>
        /// Gets all primitives contained in the tree.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IntersectionResult<T>> GetAllPrimitives()
        {
            var result = new OctreeConcurrentCollection<IntersectionResult<T>>();

            OctreeNode<T>.VisitNodesParallel(RootNode,
                n =>
                {
                    foreach (var item in n.Items)
                    {
                        // Distances are zero because no ray is involved; each stored piece gives
                        // its own entry, so one containing item can appear many times.
                        result.Add(new IntersectionResult<T>(item.ContainingItem, item.Item, 0, 0));
                    }
                    return true;
                }
            );

            return result;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumeration walks the shape dictionary and not the nodes, so each containing item
            // appears once however many pieces it was split into.
            foreach (var item in shapes)
                yield return item.Value;
        }

        /// <summary>
        /// Gets the information.
        /// </summary>
        /// <returns></returns>
        public OctreeInfo GetInfo ()
        {
            var result = new OctreeInfo {ShapeCount = Count};
            var nodes = new List<OctreeNode<T>> ();
            // Passing no predicate collects every node.
            SelectNodes(nodes, RootNode, null);
            result.NodeCount = nodes.Count;
            // The root always exists, so the list holds at least one node and Average never sees
            // an empty sequence.
            result.AvgNodeItemCount = nodes.Average(n => n.ItemCount);
            var ic = new Dictionary<int, int>();
            result.DepthItemCount = ic;
            foreach (var n in nodes)
            {
                var depth = n.Depth;
                if (!ic.ContainsKey(depth))
                    ic[depth] = 0;
                // Item counts are totalled per depth; a split item counts once for each piece in
                // each node that holds it.
                ic[depth] += n.ItemCount;
                if (depth > result.MaxDepth)
                    result.MaxDepth = depth;
                if (result.MaxNodeItemCount < n.ItemCount)
                    result.MaxNodeItemCount = n.ItemCount;
                result.ItemCount += n.ItemCount;
                if (!n.HasChildNodes)
                    result.LeafItemCount += n.ItemCount;
            }
            return result;
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set.</param>
        /// <returns>The found intersections.</returns>
        public IEnumerable<IntersectionResult<T>> Intersect (Ray3 ray, double? tolerance)
        {
            return Intersect (ray, false, tolerance);
        }
  
        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="bidirectional"><c>true</c> to handle intersection in both directions; otherwise <c>false</c> for unidirectional.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set.</param>
        /// <returns>The found intersections.</returns>
        public IEnumerable<IntersectionResult<T>> Intersect (Ray3 ray, bool bidirectional, double? tolerance)
        {
            if (RootNode.ItemCount <= 0)
                return Enumerable.Empty<IntersectionResult<T>>();

            // Tolerances at or below 1.0e-12 are treated as none and take the exact path.
            if (tolerance.HasValue && tolerance.Value > 1.0e-12)
            {
                return Intersect(ray, bidirectional, tolerance.Value);
            }

            return Intersect(ray, bidirectional);
        }
        
        /// <summary>
        /// Find items that intersect the axisalignedbox and return point(s) of intersection along with the intersected item.
        /// </summary>
        /// <param name="axisAlignedBox">The axis aligned box.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <returns>All found intersections.</returns>
        public IEnumerable<IntersectionResult<T>> Intersect (AxisAlignedBox axisAlignedBox, double defaultZ)
        {
            if (RootNode.ItemCount <= 0)
                return Enumerable.Empty<IntersectionResult<T>>();

            var items = new OctreeConcurrentCollection<IntersectionResult<T>>();
            OctreeNode<T>.IntersectParallel(RootNode, axisAlignedBox, defaultZ, null,
                n => items.Add(new IntersectionResult<T>(n.ContainingItem, n.Item, 0, 0)));
            return items;
        }

        /// <summary>
        /// Find items that intersect the frustum and return point(s) of intersection along with the intersected item.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <returns>All found intersections.</returns>
        public IEnumerable<IntersectionResult<T>> Intersect (Frustum frustum, double defaultZ)
        {
            if (RootNode.ItemCount <= 0)
                return Enumerable.Empty<IntersectionResult<T>>();

            var items = new OctreeConcurrentCollection<IntersectionResult<T>>();
            OctreeNode<T>.IntersectParallel(RootNode, frustum, defaultZ, null,
                n => items.Add(new IntersectionResult<T>(n.ContainingItem, n.Item, 0, 0)));
            return items;
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="point">The found point of intersection.</param>
        /// <param name="distanceOnRay">Distance on the ray, where intersect happens</param>
        /// <param name="distanceToRay">Distance to the ray where the item was found</param>
        /// <returns><c>true</c> if any found, <c>false</c> otherwise.</returns>
        public bool Intersect (Ray3 ray, out Vector3D point, out double distanceOnRay, out double distanceToRay)
        {
            return Intersect(ray, false, out point, out distanceOnRay, out distanceToRay);
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="bidirectional"><c>true</c> to handle intersection in both directions; otherwise <c>false</c> for unidirectional.</param>
        /// <param name="point">The found point of intersection.</param>
        /// <param name="distanceOnRay">Distance on the ray, where intersect happens</param>
        /// <param name="distanceToRay">Distance to the ray where the item was found</param>
        /// <returns><c>true</c> if any found, <c>false</c> otherwise.</returns>
        public bool Intersect (Ray3 ray, bool bidirectional, out Vector3D point, out double distanceOnRay, out double distanceToRay)
        {
            if (Intersect(ray, bidirectional, out point, out IntersectionResult<T> intersectionResult))
            {
                distanceOnRay = intersectionResult.DistanceOnRay;
                distanceToRay = intersectionResult.DistanceToRay;
                return true;
            }
            distanceOnRay = double.NaN;
            distanceToRay = double.NaN;
            return false;
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="point">The found point of intersection.</param>
        /// <param name="intersectionResult">The first found intersection result.</param>
        /// <returns><c>true</c> if any found, <c>false</c> otherwise.</returns>
        public bool Intersect (Ray3 ray, out Vector3D point, out IntersectionResult<T> intersectionResult)
        {
            return Intersect(ray, false, out point, out intersectionResult);
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="bidirectional"><c>true</c> to handle intersection in both directions; otherwise <c>false</c> for unidirectional.</param>
        /// <param name="point">The found point of intersection.</param>
        /// <param name="intersectionResult">The first found intersection result.</param>
        /// <returns><c>true</c> if any found, <c>false</c> otherwise.</returns>
        public bool Intersect (Ray3 ray, bool bidirectional, out Vector3D point, out IntersectionResult<T> intersectionResult)
        {
            // The unidirectional overload is called with a null tolerance, so this nearest hit
            // uses no tolerance, and sorting by DistanceOnRay puts hits behind the origin, which
            // have negative distances, first.
            intersectionResult = Intersect(ray, bidirectional, null).OrderBy(ir => ir.DistanceOnRay).FirstOrDefault();
            if (intersectionResult != null)
            {
                // The point is rebuilt from the distance along the ray, so it is exact only when
                // that distance is measured in units of Direction.
                point = ray.Position + ray.Direction * intersectionResult.DistanceOnRay;
                return true;
            }
            // A miss gives NaN coordinates rather than an origin point, so callers cannot mistake
            // it for a hit at zero.
            point = Vector3D.NaN;
            return false;
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="vertices">If <c>true</c> return all 
        ///     intersections of the the vertices of the containing item, otherwise return the all found intersections of the ray and contained items.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set. Only applicable in the case the containing items are primitives, that are contained in the Octree as primitives and the query requests a vertices intersection.</param>
        /// <param name="action">The action to perform on eacxh intersection.</param>
        public void Intersect (Ray3 ray, bool vertices, double? tolerance, Action<IntersectionResult<T>> action)
        {
            Intersect(ray, false, vertices, tolerance, action);
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="bidirectional"><c>true</c> to handle intersection in both directions; otherwise <c>false</c> for unidirectional.</param>
        /// <param name="vertices">If <c>true</c> return all 
        ///     intersections of the the vertices of the containing item, otherwise return the all found intersections of the ray and contained items.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set. Only applicable in the case the containing items are primitives, that are contained in the Octree as primitives and the query requests a vertices intersection.</param>
        /// <param name="action">The action to perform on eacxh intersection.</param>
        public void Intersect (Ray3 ray, bool bidirectional, bool vertices, double? tolerance, Action<IntersectionResult<T>> action)
        {
            if (RootNode.ItemCount <= 0)
                return;

            if (tolerance.HasValue && tolerance.Value > 1.0e-12)
            {
                Intersect(ray, bidirectional, vertices, tolerance.Value, action);
                return;
            }

            Intersect(ray, bidirectional, vertices, action);
        }

        /// <summary>
        /// Intersects the octants - prunning the search.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set.</param>
        /// <returns>The found intersections.</returns>
        public IEnumerable<T> IntersectOctants(Ray3 ray, double? tolerance)
        {
            return IntersectOctants(ray, false, tolerance);
        }

        /// <summary>
        /// Intersects the octants - prunning the search.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="bidirectional"><c>true</c> to handle intersection in both directions; otherwise <c>false</c> for unidirectional.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set.</param>
        /// <returns>The found intersections.</returns>
        public IEnumerable<T> IntersectOctants(Ray3 ray, bool bidirectional, double? tolerance)
        {
            if (RootNode.ItemCount <= 0)
                return Enumerable.Empty<T>();

            var result = new OctreeConcurrentCollection<T>();
            // A tolerance at or below the threshold becomes 0, which means an exact node test.
            double t = tolerance.HasValue && tolerance.Value > 1.0e-12 ? tolerance.Value : 0;
            OctreeNode<T>.VisitNodesParallel(this.RootNode,
                n =>
                {
                    // Nodes the ray misses are pruned along with their children; a hit node
                    // returns all of its items without testing them against the ray, so the result
                    // is only a set of candidates.
                    if (n.Intersects(ref ray, bidirectional, t).HasValue)
                    {
                        foreach (var item in n.Items)
                        {
                            // An item stored as several pieces, or in several nodes, is added once
                            // per piece.
                            result.Add(item.ContainingItem);
                        }
                        return true;
                    }
                    return false;
                }
            );
            return result;
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="vertices">If <c>true</c> return all 
        ///     intersections of the the vertices of the containing item, otherwise return the all found intersections of the ray and contained items.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set. Only applicable in the case the containing items are primitives, that are contained in the Octree as primitives and the query requests a vertices intersection.</param>
        /// <param name="action">The action to perform on eacxh intersection.</param>
        public void IntersectParallel (Ray3 ray, bool vertices, double? tolerance, Action<IntersectionResult<T>> action)
        {
            IntersectParallel (ray, false/*unidirectional*/, vertices, tolerance, action);
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="bidirectional"><c>true</c> to handle intersection in both directions; otherwise <c>false</c> for unidirectional.</param>
        /// <param name="vertices">If <c>true</c> return all 
        ///     intersections of the the vertices of the containing item, otherwise return the all found intersections of the ray and contained items.</param>
        /// <param name="tolerance">Tolerance value. If <c>null</c> or less or equal than <c>1.0e-12</c>, then no tolerance will be set. Only applicable in the case the containing items are primitives, that are contained in the Octree as primitives and the query requests a vertices intersection.</param>
        /// <param name="action">The action to perform on eacxh intersection.</param>
        public void IntersectParallel (Ray3 ray, bool bidirectional, bool vertices, double? tolerance, Action<IntersectionResult<T>> action)
        {
            if (RootNode.ItemCount <= 0)
                return;

            if (tolerance.HasValue && tolerance.Value > 1.0e-12)
            {
                IntersectParallel(ray, bidirectional, vertices, tolerance.Value, action);
                return;
            }

            IntersectParallel(ray, bidirectional, vertices, action);
        }

        /// <summary>
        /// Find the items that intersect the axisalignedbox and do something to the item together with point(s) of intersection.
        /// </summary>
        /// <param name="axisAlignedBox">The axis aligned box.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <param name="action">The action to perform on eacxh intersection.</param>
        public void IntersectParallel (AxisAlignedBox axisAlignedBox, double defaultZ, Action<IntersectionResult<T>> action)
        {
            if (RootNode.ItemCount <= 0)
                return;

            OctreeNode<T>.IntersectParallel(RootNode, axisAlignedBox, defaultZ, null,
                n => action(new IntersectionResult<T>(n.ContainingItem, n.Item, 0, 0)));
        }

        /// <summary>
        /// Find the items that intersect the frustum and do something to the item together with point(s) of intersection.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z penetration value to be used if the shape does not have a specified z penetration value.</param>
        /// <param name="action">The action to perform on eacxh intersection.</param>
        public void IntersectParallel (Frustum frustum, double defaultZ, Action<IntersectionResult<T>> action)
        {
            if (RootNode.ItemCount <= 0)
                return;

            OctreeNode<T>.IntersectParallel(RootNode, frustum, defaultZ, null,
                n => action(new IntersectionResult<T>(n.ContainingItem, n.Item, 0, 0)));
        }

        /// <summary>
        /// Removes the specified item from the octree.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Value indicating whether the item is removed.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="item"/> is <c>null</c>.</exception>
        public bool Remove (T item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            var shape = item.Shape;
            // The tree is changed only if the shape was registered, so removing an unknown item is
            // a no-op that returns false.
            if (shapes.TryRemove(shape, out T _))
            {
                // When the last shape goes, the whole tree is rebuilt empty instead of being
                // searched.
                if (this.shapes.Count == 0)
                    Clear();
                else
                {
                    // The item's bounding box limits the descent to nodes whose box fully contains
                    // it.
                    AxisAlignedBox itemBox = shape.GetBoundingBox();
                    Remove(item, ref itemBox, RootNode);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the specified item from the octree.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns>Value indicating whether the item is removed.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="shape"/> is <c>null</c>.</exception>
        public bool Remove(IShape shape)
        {
            if (shape == null)
                throw new ArgumentNullException(nameof(shape));
            if (this.shapes.TryRemove(shape, out T _))
            {
                if (this.shapes.Count == 0)
                    Clear();
                else
                {
                    var shapeBox = shape.GetBoundingBox();
                    Remove(shape, ref shapeBox, RootNode);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Visits this instance.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">Default z.</param>
        /// <param name="action">The action.</param>
        public void Visit (Frustum frustum, double defaultZ, Action<OctreeItem<T>> action)
        {
            if (RootNode.ItemCount <= 0)
                return;

            OctreeNode<T>.IntersectParallel(RootNode, frustum, defaultZ, null, action);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="array"/> is <c>null</c>.</exception>
        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw new ArgumentNullException(nameof(array));

            foreach (var item in this)
            {
                array.SetValue(item, index++);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void ICollection<T>.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Determines whether the instance contains the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.</returns>
        bool ICollection<T>.Contains(T item)
        {
            return Contains(item);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="array"/> is <c>null</c>.</exception>
        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException(nameof(array));

            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// Composes the specified shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns>Returns the items to be added.</returns>
        /// <exception cref="InvalidOperationException">Thrown when the item by this instance contained could not be composed.</exception>
        protected virtual IEnumerable<OctreeItem<T>> Compose(T shape)
        {
            // Intersectable shapes are stored whole as one item; every other shape is split into
            // primitive pieces.
            if (shape.Shape is IIntersectable intersectable)
                return new[] { Parameter.IntersectableItemFactory(shape, intersectable) };

            return Explode(shape);
        }

        /// <summary>
        /// Gets the nearest item (inclusively the parentNode being given).
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="node">The node.</param>
        /// <param name="found">The found.</param>
        /// <param name="distanceSquared">The distance squared.</param>
        /// <param name="foundNode"></param>
        /// <returns><c>true</c> if found; otherwise <c>false</c></returns>
        private static bool GetNearest (ref Vector3D position, OctreeNode<T> node, out T found, out double distanceSquared, out OctreeNode<T> foundNode)
        {
            found = default;
            distanceSquared = double.MaxValue;
            foundNode = null;
            var queue = new Queue<OctreeNode<T>> ();
            queue.Enqueue (node);
            while (queue.Count > 0)
            {
                node = queue.Dequeue ();
                // The queue gives a breadth-first walk, and a node is opened only if it holds the
                // position or could hold something closer than the best found so far, so the limit
                // tightens as the search goes.
                if (node.Contains(ref position) || node.DistanceSquared(ref position) <= distanceSquared)
                {
                    foreach (var item in node.Items)
                    {
                        double ds = item.DistanceSquared(ref position);
                        // Only a strictly smaller distance replaces the best, so among equally
                        // close items the first one visited wins.
                        if (ds < distanceSquared)
                        {
                            found = item.ContainingItem;
                            distanceSquared = ds;
                            foundNode = node;
                        }
                    }

                    if (node.ChildNodes != null)
                    {
                        // Child slots can be null, and those are skipped.
                        foreach (var n in node.ChildNodes.WhereNotNull())
                        {
                            queue.Enqueue(n);
                        }                      
                    }
                }
            }
            // Success is judged by foundNode, because found can be null either way.
            return foundNode != null;
        }

        private static void SelectNodes(ICollection<OctreeNode<T>> nodes, OctreeNode<T> node, Func<OctreeNode<T>, bool> predicate)
        {
            OctreeNode<T>.VisitNodes(node,
                n => 
                {
                    // A null predicate accepts every node; rejecting a node also skips its
                    // children.
                    if (predicate == null || predicate(n))
                    {
                        nodes.Add(n);
                        return true;
                    }
                    return false;
                }
            );
        }

        private static void SelectNodesParallel(OctreeConcurrentCollection<OctreeNode<T>> nodes, OctreeNode<T> node, Func<OctreeNode<T>, bool> predicate)
        {
            OctreeNode<T>.VisitNodesParallel(node,
                n =>
                {
                    // Unlike SelectNodes, this one calls the predicate directly, so it must not be
                    // null.
                    if (predicate(n))
                    {
                        nodes.Add(n);
                        return true;
                    }
                    return false;
                }
            );
        }

        private IEnumerable<OctreeItem<T>> CreateItems (IEnumerable<T> shapeList)
        {
            // The sequence is lazy, so shapes are registered only when it is enumerated, and
            // enumerating it twice registers them twice.
            return shapeList.SelectMany (CreateItems);
        }

        private IEnumerable<OctreeItem<T>> CreateItems (T item)
        {
            // AddOrUpdate means adding the same shape instance again replaces the dictionary
            // entry, so Count does not grow, but its pieces are composed and added to the nodes
            // again.
            this.shapes.AddOrUpdate(item.Shape, item);
            return Compose (item);
        }
        

        /// <summary>
        /// The order of the cases matters, because the first matching interface wins; for example,
        /// a solid is handled here even if it also contains triangles.
        /// </summary>
        private IEnumerable<OctreeItem<T>> Explode (T shape)
        {
            switch (shape.Shape)
            {
                case ISolid solid:
                    // Solids give both edges and faces, so edge hits and face hits can both be
                    // reported.
                    foreach (OctreeItem<T> item in from line in solid.GetLineSegments () select Parameter.LineSegmentItemFactory(shape, line))
                        yield return item;
                    foreach (OctreeItem<T> item in from triangle in solid.GetTriangles () select Parameter.TriangleItemFactory(shape, triangle))
                        yield return item;
                    break;

                case IMesh mesh:
                    // Solid-faced meshes are stored as triangles only; any other mesh is stored as
                    // edges only.
                    if (mesh.GetFaceKind() == FaceKind.Solid)
                    {
                        foreach (OctreeItem<T> item in from triangle in mesh.GetTriangles() select Parameter.TriangleItemFactory(shape, triangle))
                            yield return item;
                    }
                    else
                    {
                        foreach (OctreeItem<T> item in from line in mesh.GetLineSegments() select Parameter.LineSegmentItemFactory(shape, line))
                            yield return item;
                    }
                    break;

                case IContainsTriangles trianglesContaining:
                    if (trianglesContaining is IFace faceContaining)
                    {
                        foreach (var boundary in faceContaining.GetBoundaries())
                        {
                            var offsets = boundary.GetOffsets();
                            // Offset copies of the boundary lines are added alongside the face's
                            // triangles, so the face can be hit along its offset outlines as well.
                            if (offsets != null)
                            {
                                // The boundary lines are materialized once because they are reused
                                // for every offset.
                                var lines = boundary.GetLineSegments().ToList();
                                foreach (var offset in offsets)
                                {
                                    foreach (var item in from line in LineSegment.Offset(lines, offset, true) select Parameter.LineSegmentItemFactory(shape, line))
                                        yield return item;
                                }
                            }
                        }
                    }
                    foreach (OctreeItem<T> item in from triangle in trianglesContaining.GetTriangles () select Parameter.TriangleItemFactory(shape, triangle))
                        yield return item;
                    break;

                case IContainsLineSegments linesContaining:
                    var lineList = linesContaining.GetLineSegments().ToList();
                    // Only curves provide offsets; other line holders give just their own
                    // segments.
                    var curveOffsets = (linesContaining as ICurve)?.GetOffsets();
                    if (curveOffsets != null)
                    {
                        foreach (var offset in curveOffsets)
                        {
                            foreach (var item in from line in LineSegment.Offset(lineList, offset, true) select Parameter.LineSegmentItemFactory(shape, line))
                                yield return item;
                        }
                    }
                    foreach (OctreeItem<T> item in from line in lineList select Parameter.LineSegmentItemFactory(shape, line))
                        yield return item;
                    break;

                case IEnumerable<IPoint3> boundShapes:
                    foreach (OctreeItem<T> item in from bound in boundShapes select Parameter.PointItemFactory(shape, bound))
                        yield return item;
                    break;

                case Sprite _:
                case Text _:
                case Label _:
                case IContainsPointCloud _:
                    // These shapes are registered in the dictionary but put no items into the
                    // nodes, so ray and volume queries never find them while Contains still does.
                    break;

                default:
                    // Any other shape kind throws, and only while the lazy item sequence is being
                    // enumerated, after the shape has already been registered.
                    throw new InvalidOperationException(string.Format("The shape {0} could not be composed.", shape.Shape.GetType ()));
            }
        }
        
        private IEnumerable<IntersectionResult<T>> Intersect(Ray3 ray, bool bidirectional)
        {
            // The reversed ray is built once and reused; a hit on it is reported with a negative
            // distance so it lies behind the origin.
            var rayReverse = new Ray3(ray.Position, -ray.Direction);

            var nodes = new OctreeConcurrentCollection<OctreeNode<T>>();
            // Nodes are first gathered in parallel, then their items are tested one by one as the
            // lazy result is read.
            SelectNodesParallel(nodes, RootNode, n => n.Intersects(ref ray, bidirectional, 0).HasValue);
            var items = nodes.SelectMany(n => n.Items);
            foreach (var item in items)
            {
                // try find an intersection 
                var distance = item.Item.Intersects(ref ray, 0, out var distanceToRay);
                if (distance.HasValue)
                    yield return new IntersectionResult<T>(item.ContainingItem, item.Item, distance.Value, distanceToRay);
                else if (bidirectional)
                {
                    // The reverse test runs only when the forward test misses, so an item hit in
                    // both directions is reported once, forward.
                    var distanceReverse = item.Item.Intersects(ref rayReverse, 0, out distanceToRay);
                    if (distanceReverse.HasValue)
                        yield return new IntersectionResult<T>(item.ContainingItem, item.Item, -distanceReverse.Value, distanceToRay);
                }
            }
        }

        private IEnumerable<IntersectionResult<T>> Intersect(Ray3 ray, bool bidirectional, double tolerance)
        {
            var rayReverse = new Ray3(ray.Position, -ray.Direction);

            var nodes = new OctreeConcurrentCollection<OctreeNode<T>>();
            SelectNodesParallel(nodes, RootNode, n => n.Intersects(ref ray, bidirectional, tolerance).HasValue);
            var items = nodes.SelectMany(n => n.Items);
            foreach (var item in items)
            {
                // try find an intersection 
                var distance = item.Item.Intersects(ref ray, tolerance, out var distanceToRay);
                if (distance.HasValue)
                    yield return new IntersectionResult<T>(item.ContainingItem, item.Item, distance.Value, distanceToRay);
                else if (bidirectional)
                {
                    var distanceReverse = item.Item.Intersects(ref rayReverse, tolerance, out distanceToRay);
                    if (distanceReverse.HasValue)
                        yield return new IntersectionResult<T>(item.ContainingItem, item.Item, -distanceReverse.Value, distanceToRay);
                }
            }
        }

        private void Intersect(Ray3 ray, bool bidirectional, bool vertices, Action<IntersectionResult<T>> action)
        {
            Intersect(ray, bidirectional, vertices, 0, action);
        }

        private void Intersect(Ray3 ray, bool bidirectional, bool vertices, double tolerance, Action<IntersectionResult<T>> action)
        {
            var rayReverse = new Ray3 (ray.Position, -ray.Direction);

            if (vertices)
            {
                OctreeNode<T>.VisitNodes(RootNode,
                    n =>
                    {
                        if(n.Intersects(ref ray, bidirectional, tolerance).HasValue)
                        {
                            foreach (OctreeItem<T> item in n.Items)
                            {
                                // In vertices mode the candidates are each item's construction
                                // vertices, and the cast assumes every stored piece is an IShape.
                                foreach (var vertex in ((IShape)item.Item).GetConstructionVertices())
                                {
                                    var distance = vertex.Intersects(ref ray, tolerance, out var distanceToRay);
                                    if (distance.HasValue)
                                        action(new IntersectionResult<T>(item.ContainingItem, vertex, distance.Value, distanceToRay));
                                    else if (bidirectional)
                                    {
                                        distance = vertex.Intersects(ref rayReverse, tolerance, out distanceToRay);
                                        if (distance.HasValue)
                                            action(new IntersectionResult<T>(item.ContainingItem, vertex, -distance.Value, distanceToRay));
                                    }
                                }
                            }
                            return true;
                        }
                        return false;
                    }
                );
                return;
            }

            OctreeNode<T>.VisitNodes(this.RootNode,
                n =>
                {
                    if (n.Intersects(ref ray, bidirectional, tolerance).HasValue)
                    {
                        foreach (OctreeItem<T> item in n.Items)
                        {
                            var distance = item.Item.Intersects(ref ray, tolerance, out var distanceToRay);
                            if (distance.HasValue)
                                action(new IntersectionResult<T>(item.ContainingItem, item.Item, distance.Value, distanceToRay));
                            else if (bidirectional)
                            {
                                distance = item.Item.Intersects(ref rayReverse, tolerance, out distanceToRay);
                                if (distance.HasValue)
                                    action(new IntersectionResult<T>(item.ContainingItem, item.Item, -distance.Value, distanceToRay));
                            }
                        }
                        return true;
                    }
                    return false;
                }
            );
        }

        private void IntersectParallel(Ray3 ray, bool bidirectional, bool vertices, Action<IntersectionResult<T>> action)
        {
            IntersectParallel(ray, bidirectional, vertices, 0, action);
        }

        private void IntersectParallel(Ray3 ray, bool bidirectional, bool vertices, double tolerance, Action<IntersectionResult<T>> action)
        {
            var rayReverse = new Ray3(ray.Position, -ray.Direction);

            if (vertices)
            {
                OctreeNode<T>.VisitNodesParallel(RootNode,
                    n =>
                    {
                        if (n.Intersects(ref ray, bidirectional, tolerance).HasValue)
                        {
                            // Items within a node are also processed in parallel, so the action
                            // can run at the same time on several threads and must be safe for
                            // that.
                            System.Threading.Tasks.Parallel.ForEach(
                                n.Items, 
                                item =>
                                {
                                    foreach (var vertex in ((IShape)item.Item).GetConstructionVertices())
                                    {
                                        var distance = vertex.Intersects(ref ray, tolerance, out var distanceToRay);
                                        if (distance.HasValue)
                                            action(new IntersectionResult<T>(item.ContainingItem, vertex, distance.Value, distanceToRay));
                                        else if (bidirectional)
                                        {
                                            distance = vertex.Intersects(ref rayReverse, tolerance, out distanceToRay);
                                            if (distance.HasValue)
                                                action(new IntersectionResult<T>(item.ContainingItem, vertex, -distance.Value, distanceToRay));
                                        }
                                    }
                                }
                            );
                            return true;
                        }
                        return false;
                    }
                );
                return;
            }

            OctreeNode<T>.VisitNodesParallel(RootNode,
                n =>
                {
                    if (n.Intersects(ref ray, bidirectional, tolerance).HasValue)
                    {
                        System.Threading.Tasks.Parallel.ForEach(
                            n.Items,
                            item =>
                            {
                                var distance = item.Item.Intersects(ref ray, tolerance, out var distanceToRay);
                                if (distance.HasValue)
                                    action(new IntersectionResult<T>(item.ContainingItem, item.Item, distance.Value, distanceToRay));
                                else if (bidirectional)
                                {
                                    distance = item.Item.Intersects(ref rayReverse, tolerance, out distanceToRay);
                                    if (distance.HasValue)
                                        action(new IntersectionResult<T>(item.ContainingItem, item.Item, -distance.Value, distanceToRay));
                                }
                            }
                        );
                        return true;
                    }
                    return false;
                }
            );
        }
        
        private bool Remove (T item, ref AxisAlignedBox itemBox, OctreeNode<T> node)
        {
            // A node that does not fully contain the item's box cannot hold its pieces, so that
            // branch is skipped.
            if (OctreeNode<T>.Contains (ref itemBox, node) != ContainmentKind.Contains)
                return false;
            // The item is removed from this node and then from every qualifying child, because its
            // pieces may be spread over several levels.
            bool result = node.Remove (item);
            if (node.HasChildNodes)
            {
                foreach (var n in node.ChildNodes.WhereNotNull())
                {
                    if (Remove(item, ref itemBox, n))
                        result = true;
                }
            }
            return result;
        }

        private bool Remove(IShape shape, ref AxisAlignedBox shapeBox, OctreeNode<T> node)
        {
            // This version tests the node's box directly rather than going through the static
            // containment helper used by the item-based overload.
            if (node.Box.Contains(shapeBox) != ContainmentKind.Contains)
                return false;
            bool result = node.Remove(shape);
            if (node.HasChildNodes)
            {
                foreach (var n in node.ChildNodes.WhereNotNull())
                {
                    if (Remove(shape, ref shapeBox, n))
                        result = true;
                }
            }
            return result;
        }
    }
}
