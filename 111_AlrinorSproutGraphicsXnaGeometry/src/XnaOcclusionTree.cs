/*
 * Accepts a rectangle only if it lies fully inside the root region and overlaps no rectangle
 * accepted before, using a quadtree to limit the comparisons. TryAdd walks down from the root,
 * checks each node's stored rectangles, splits nodes into four quadrants on first need and moves
 * into the first child that fully contains the item. A child that only partly covers the item has
 * its whole subtree searched for overlaps instead. The item is stored at the deepest node reached,
 * and nodes at depth 6 never split.
 */
using System.Collections.Generic;
using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaOcclusionTree
    {
        /// <summary>
        /// Root at depth 0 spanning the constructor's rectangle; a rectangle not fully inside it is
        /// always rejected.
        /// </summary>
        private readonly Node rootNode;

        public XnaOcclusionTree(RectangleF rectangle)
        {
            rootNode = new Node(rectangle, 0);
        }

        /// <summary>
        /// True means the rectangle is now stored. False leaves the stored set unchanged, though
        /// nodes may already have been split along the way.
        /// </summary>
        public bool TryAdd(RectangleF item)
        {
            return rootNode.TryAdd(ref item);
        }

        private sealed class Node
        {
            private readonly RectangleF bounds;

            private readonly int depth;

            /// <summary>
            /// Rectangles kept here: ones that fit this node but no single child, or any that reach
            /// depth 6.
            /// </summary>
            private readonly List<RectangleF> items;

            /// <summary>
            /// Null until Split first runs; after that the four children are never replaced.
            /// </summary>
            private Node[] nodes;

            public Node(RectangleF bounds, int depth)
            {
                items = new List<RectangleF>();
                this.bounds = bounds;
                this.depth = depth;
            }

            public bool TryAdd(ref RectangleF item)
            {
                return TryAdd(this, ref item);
            }

            /// <summary>
            /// Example with root (0,0,100,100) and item (10,10,5,5): the item descends into
            /// (0,0,50,50) and then (0,0,25,25). No quarter of that node spans x 10 to 15, so the
            /// item is stored at depth 2.
            /// </summary>
            private static bool TryAdd(Node n, ref RectangleF item)
            {
                if (!n.BoundContains(ref item))
                {
                    return false;
                }

                do
                {
                    int i;
                    for (i = 0; i < n.items.Count; i++)
                    {
                        if (item.Intersects(n.items[i]))
                        {
                            return false;
                        }
                    }

                    // Depth 6 is the floor: nodes there keep everything that reaches them.
                    if (n.depth >= 6)
                    {
                        break;
                    }

                    if (n.nodes == null)
                    {
                        n.Split();
                    }

                    // After the loop, x is either the child that contained the item or the last
                    // child checked.
                    Node x = null;
                    for (var c = 0; c < 4; c++)
                    {
                        x = n.nodes[c];
                        if (x.BoundContains(ref item))
                        {
                            n = x;
                            break;
                        }

                        if (x.Intersects(ref item))
                        {
                            return false;
                        }
                    }

                    // n equals x only when the loop moved n into a containing child, so the walk
                    // goes down again; otherwise the item stays at the current node.
                    if (n == x)
                    {
                        continue;
                    }

                    break;
                }
                while (true);

                n.items.Add(item);
                return true;
            }

            private bool BoundContains(ref RectangleF item)
            {
                bounds.Contains(ref item, out var result);
                return result;
            }

            private bool BoundIntersects(ref RectangleF item)
            {
                bounds.Intersects(ref item, out var result);
                return result;
            }

            /// <summary>
            /// Searches this node's items and then each child subtree recursively, skipping any
            /// subtree whose bounds miss the item.
            /// </summary>
            private bool Intersects(ref RectangleF item)
            {
                if (BoundIntersects(ref item))
                {
                    for (var i = 0; i < items.Count; i++)
                    {
                        if (item.Intersects(items[i]))
                        {
                            return true;
                        }
                    }

                    if (nodes != null)
                    {
                        foreach (var node in nodes)
                        {
                            if (node.Intersects(ref item))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Halves width and height: children 0 and 1 form the left column, 2 and 3 the right,
            /// and 0 and 2 sit at the top edge.
            /// </summary>
            private void Split()
            {
                var left = bounds.Left;
                var top = bounds.Top;
                var width = bounds.Width / 2.0f;
                var height = bounds.Height / 2.0f;
                var childDepth = depth + 1;
                nodes = new[]
                {
                    new Node(new RectangleF(left, top, width, height), childDepth),
                    new Node(new RectangleF(left, top + height, width, height), childDepth),
                    new Node(new RectangleF(left + width, top, width, height), childDepth),
                    new Node(new RectangleF(left + width, top + height, width, height), childDepth)
                };
            }
        }
    }
}
