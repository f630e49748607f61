/*
 * Holds the settings an octree of T is built with: a maximum item count and depth, plus
 * replaceable factories that create nodes and wrap each kind of geometry (line segment, triangle,
 * point, intersectable) in an octree item tied to its containing T. Only the two limits carry
 * serialization member names, while the factories are marked non-serialized and start as the
 * private static Create methods. Default is one shared mutable instance with 4096 items and depth
 * 16, so a factory set on Default is seen by every later user of Default for the same T.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geometry
{
    [Serializable]
    public class OctreeParameter<T> where T : class, IContainsShape
    {
        public const int DefaultMaxDepth = 16;
        public const int DefaultMaxItems = 4096;

        /// <summary>
        /// Static fields of a generic class are separate per type argument, so each closed type T
        /// gets its own default instance.
        /// </summary>
        private static readonly OctreeParameter<T> InstanceField = new OctreeParameter<T>();
        [DataMember(Name = "mi")]
        private readonly int maxItems;

        [DataMember(Name = "md")]
        private readonly int maxDepth;

        [NonSerialized]
        private Func<Octree<T>, int, AxisAlignedBox, OctreeNode<T>> nodeFactory = CreateNode;

        [NonSerialized]
        private Func<T, LineSegment, OctreeItem<T>> lineSegmentItemFactory = CreateLineSegmentItem;

        [NonSerialized]
        private Func<T, Triangle, OctreeItem<T>> triangleItemFactory = CreateTriangleItem;

        [NonSerialized]
        private Func<T, IPoint3, OctreeItem<T>> pointItemFactory = CreatePointItem;

        [NonSerialized]
        private Func<T, IIntersectable, OctreeItem<T>> intersectableItemFactory = CreateIntersectableItem;

        public OctreeParameter() : this(DefaultMaxItems, DefaultMaxDepth)
        {
        }

        /// <summary>
        /// The limits are stored as given, with no range check, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public OctreeParameter(int maxItems, int maxDepth)
        {
            this.maxItems = maxItems;
            this.maxDepth = maxDepth;
        }

        public static OctreeParameter<T> Default => InstanceField;

        public int MaxItems => maxItems;

        public int MaxDepth => maxDepth;

        public Func<Octree<T>, int, AxisAlignedBox, OctreeNode<T>> NodeFactory
        {
            get => nodeFactory;
            set => nodeFactory = value;
        }

        public Func<T, LineSegment, OctreeItem<T>> LineSegmentItemFactory
        {
            get => lineSegmentItemFactory;
            set => lineSegmentItemFactory = value;
        }

        public Func<T, Triangle, OctreeItem<T>> TriangleItemFactory
        {
            get => triangleItemFactory;
            set => triangleItemFactory = value;
        }

        public Func<T, IPoint3, OctreeItem<T>> PointItemFactory
        {
            get => pointItemFactory;
            set => pointItemFactory = value;
        }

        public Func<T, IIntersectable, OctreeItem<T>> IntersectableItemFactory
        {
            get => intersectableItemFactory;
            set => intersectableItemFactory = value;
        }

        /// <summary>
        /// Default node factory, passing the tree, depth and box straight to the node constructor.
        /// </summary>
        private static OctreeNode<T> CreateNode(Octree<T> tree, int depth, AxisAlignedBox box) => new OctreeNode<T>(tree, depth, box);

        private static OctreeItem<T> CreateLineSegmentItem(T shape, LineSegment item) => new OctreeItemLineSegment<T> { Item = item, ContainingItem = shape };

        private static OctreeItem<T> CreateTriangleItem(T shape, Triangle item) => new OctreeItemTriangle<T> { Item = item, ContainingItem = shape };

        private static OctreeItem<T> CreatePointItem(T shape, IPoint3 item) => new OctreeItemPoint3<T> { Item = item, ContainingItem = shape };

        /// <summary>
        /// Unlike the other item factories, this one also sets Box, taken from the bounding box of
        /// the whole containing shape rather than from item itself.
        /// </summary>
        private static OctreeItem<T> CreateIntersectableItem(T shape, IIntersectable item) => new OctreeItemIntersectable<T> { Item = item, ContainingItem = shape, Box = shape.Shape.GetBoundingBox() };
    }
}
