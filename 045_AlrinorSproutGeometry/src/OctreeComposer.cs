 /*
  * Wraps each triangle, line segment or point of one shape into an item through the factories of
  * the tree's parameter and inserts it straight into the tree's root node. Each Add returns the
  * new item, and the virtual members let a subclass defer insertion instead.
  */
 using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a helper class for adding items to an octree.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public class OctreeComposer<T>
        where T : class, IContainsShape
    {
        private readonly OctreeNode<T> node;
        private readonly OctreeParameter<T> parameter;
        private readonly T shape;

        /// <summary>
        /// Captures the root node and parameter once, so each Add targets the same tree and tags
        /// every item with the same shape.
        /// </summary>
        internal OctreeComposer(T shape, Octree<T> tree)
        {
            this.shape = shape;
            this.node = tree.RootNode;
            this.parameter = tree.Parameter;
        }

        protected OctreeNode<T> Node { get { return this.node; } }

        protected OctreeParameter<T> Parameter { get { return this.parameter; } }

        protected T Shape { get { return this.shape; } }

        public virtual OctreeItem<T> Add(Triangle triangle)
        {
            return this.Node.Add(this.Parameter.TriangleItemFactory(this.Shape, triangle));
        }

        public virtual OctreeItem<T> Add(IList<IPoint3> vertices, IndexedTriangle triangle)
        {
            // Resolves the indexed triangle against the vertex list and then calls the virtual
            // Add(Triangle), so an override of that method also covers this path.
            return this.Add(Triangle.FromIndexedTriangle(triangle, vertices));
        }

        public virtual OctreeItem<T> Add(LineSegment lineSegment)
        {
            return this.Node.Add(this.Parameter.LineSegmentItemFactory(this.Shape, lineSegment));
        }

        public virtual OctreeItem<T> Add(IPoint3 point)
        {
            return this.Node.Add(this.Parameter.PointItemFactory(this.Shape, point));
        }

        public virtual Task ComposeAsync()
        {
            return null;
        }
    }
}
