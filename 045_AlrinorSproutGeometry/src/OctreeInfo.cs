 using System.Collections.Generic;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents meta information about an octree.
    /// </summary>
    public sealed class OctreeInfo
    {
        /// <summary>
        /// Gets the average item count of all nodes in the tree.
        /// </summary>
        public double AvgNodeItemCount { get; internal set; }

        /// <summary>
        /// Gets an integer dictionary describing the item count per tree depth.
        /// </summary>
        public Dictionary<int, int> DepthItemCount { get; internal set; }

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        public int ItemCount { get; internal set; }

        /// <summary>
        /// Gets the number of items of all leave nodes.
        /// </summary>
        public int LeafItemCount { get; internal set; }

        /// <summary>
        /// Gets the depth of the tree.
        /// </summary>
        public int MaxDepth { get; internal set; }

        /// <summary>
        /// Gets the maximum item count a node has within the tree.
        /// </summary>
        public int MaxNodeItemCount { get; internal set; }

        /// <summary>
        /// Gets the number of nodes.
        /// </summary>
        public int NodeCount { get; internal set; }

        /// <summary>
        /// Gets the number of shapes.
        /// </summary>
        public int ShapeCount { get; internal set; }
    }
}
