/*
 * Defers octree insertion. Each Add builds its item with the same parameter factories as the base
 * composer but only stores it in a lock-guarded collection. ComposeAsync then inserts the
 * collected items into the root node on one background task, and an item returned by Add is not in
 * the tree until that task finishes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Provides parallelized building of an octree.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public sealed class OctreeComposerAsync<T> : OctreeComposer<T>
        where T : class, IContainsShape
    {
        // Stores all the items to be entered into the tree... 
        private readonly OctreeConcurrentChunkedCollection<OctreeItem<T>> items;

        internal OctreeComposerAsync(T shape, Octree<T> tree)
            : base(shape, tree)
        {
            this.items = new OctreeConcurrentChunkedCollection<OctreeItem<T>>();
        }

        public override OctreeItem<T> Add(Triangle triangle)
        {
            OctreeItem<T> result = this.Parameter.TriangleItemFactory(this.Shape, triangle);
            // Only the collection changes here, and the tree is left untouched until ComposeAsync
            // runs.
            this.items.Add(result);
            return result;
        }

        public override OctreeItem<T> Add(IList<IPoint3> vertices, IndexedTriangle triangle)
        {
            return this.Add(Triangle.FromIndexedTriangle(triangle, vertices));
        }

        public override OctreeItem<T> Add(LineSegment lineSegment)
        {
            OctreeItem<T> result = this.Parameter.LineSegmentItemFactory(this.Shape, lineSegment);
            this.items.Add(result);
            return result;
        }

        public override OctreeItem<T> Add(IPoint3 point)
        {
            OctreeItem<T> result = this.Parameter.PointItemFactory(this.Shape, point);
            this.items.Add(result);
            return result;
        }

        public override Task ComposeAsync()
        {
            // Reads the root node before the task starts, so the lambda inserts into the node that
            // is current when ComposeAsync is called.
            var node = this.Node;
            return Task.Run(() =>
                {
                    // Items go in one after another in the collection's enumeration order, so only
                    // this single task changes the root node.
                    foreach (OctreeItem<T> item in this.items)
                    {
                        node.Add(item);
                    }
                });
        }
    }
}
