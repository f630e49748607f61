/*
 * Stores shape-bearing items in a lazily grown octree node and answers spatial queries over it.
 * Add walks down from a node: while the node is full enough to split, an item that fits wholly
 * inside one octant moves to a child created on demand, and any other item stays in the current
 * node keyed by its containing item's shape. Each node grows an item bounding box (mbr) as items
 * arrive. Queries test that box merged with the node's cell at the root and at leaves, and test
 * the plain cell elsewhere. They traverse breadth first, either serially or through a blocking
 * queue drained by worker tasks. Each node guards its own dictionary and child array with its own
 * lock, and a lazily rebuilt snapshot serves Items reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Collections = System.Collections;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Utility = Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geometry
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[DebuggerDisplay("Count = {items.Count} Box = {box.ToString()}")]
	public partial class OctreeNode<T>
		where T : class, IContainsShape
	{
		#region Constants

		public const int RootDepth = 1;
        /// <summary>
        /// At least seven workers, and more only when the machine has more than eight processors.
        /// </summary>
        private static readonly int TaskCount = System.Math.Max(Environment.ProcessorCount - 1, 7);
		#endregion //- Constants

		#region Fields

		/// <summary>
		/// Items are grouped per containing shape, so Remove(IShape) can drop every item of one
		/// shape in this node at once.
		/// </summary>
		private readonly Dictionary<IShape, List<OctreeItem<T>>> items;
		private readonly object syncRoot;
		private readonly Octree<T> tree;
		private AxisAlignedBox box;
		/// <summary>
		/// An eight-slot array that Add allocates on first descent; slots stay null until an item
		/// is routed to that octant.
		/// </summary>
		private OctreeNode<T>[] childNodes;
		/// <summary>
		/// Starts as AxisAlignedBox.UndefinedBox and only grows through Merge in Add.
		/// </summary>
		private AxisAlignedBox mbr;
		private Utility.FastLazy<List<OctreeItem<T>>> snapshot;
		/// <summary>
		/// Item count for this node alone, not its descendants.
		/// </summary>
		private int no;
		private readonly int np;
		#endregion //- Fields

		#region Constructors

		public OctreeNode(Octree<T> tree, int depth, AxisAlignedBox box)
		{
			this.items = new Dictionary<IShape, List<OctreeItem<T>>>(Utility.Comparer.IdentityComparer.Instance);
			this.syncRoot = new object();
			this.mbr = AxisAlignedBox.UndefinedBox;

			this.tree = tree ?? throw new ArgumentNullException(nameof(tree));
			this.np = depth;
			this.box = box;

			this.ResetSnapshot();
		}
		#endregion //- Constructors

		#region Properties

		public AxisAlignedBox Box
		{
			get { return this.box; }
		}

		public IEnumerable<OctreeNode<T>> ChildNodes
		{
			get { return this.childNodes; }
		}

		public bool HasChildNodes
		{
			get { return this.childNodes != null; }
		}

		public int ItemCount
		{
			get { return this.no; }
			private set { this.no = value; }
		}

		public IEnumerable<OctreeItem<T>> Items
		{
			get { return this.snapshot.Value; }
		}

		internal int Depth
		{
			get { return np; }
		}

		private bool IsCompleted
		{
			get
			{
				var parameter = this.tree.Parameter;
				// A node splits only when it holds at least MaxItems items and is not at MaxDepth.
				if(this.ItemCount < parameter.MaxItems || this.Depth == parameter.MaxDepth) return false;
				// Items packed tighter than 1/32 of the cell on all three axes stay here. For
				// example, a cell extent of 64 gives 2 per axis, so an mbr extent of 1×1×1 keeps
				// the node from splitting.
				if(this.ItemCount > 0 && parameter.MaxItems > 0)
				{
					var exceedingBox = this.mbr.Extend;
					var childBox = this.box.Extend / 32.0;
					if(exceedingBox.X < childBox.X && exceedingBox.Y < childBox.Y && exceedingBox.Z < childBox.Z) return false;
				}
				return true;
			}
		}
		#endregion //- Properties

		#region Methods

		#region [Public Methods]

		public static ContainmentKind Contains(ref AxisAlignedBox box, OctreeNode<T> node)
		{
			ContainmentKind result;
			// At the root with items, and at every leaf, the test uses the cell merged with the
			// item box, so that stored items lying past the cell still count.
			if((node.Depth == OctreeNode<T>.RootDepth && node.ItemCount > 0) || node.ChildNodes == null)
			{
				AxisAlignedBox.CreateMerged(ref node.box, ref node.mbr, out var mbr);
				box.Contains(ref mbr, out result);
			}
			else
			{
				box.Contains(ref node.box, out result);
			}
			return result;
		}

		public static void IntersectParallel(OctreeNode<T> node, Frustum frustum, double defaultZ, Func<OctreeItem<T>, bool> predicate, Action<OctreeItem<T>> action)
		{
			// The ref parameter carries a Contains result down to the children, so nodes inside a
			// fully contained parent skip the frustum test.
			Visitor<ContainmentKind> visitor = (OctreeNode<T> n, ref ContainmentKind param) =>
			{
				ContainmentKind inside;
				if(param == ContainmentKind.Contains)
				{
					inside = ContainmentKind.Contains;
				}
				else
				{
					if((n.Depth == RootDepth && n.ItemCount > 0) || n.ChildNodes == null)
					{
						AxisAlignedBox.CreateMerged(ref n.box, ref n.mbr, out var mbr);
						frustum.Contains(ref mbr, out inside);
					}
					else
						frustum.Contains(ref n.box, out inside);

					// On a partial overlap, each item is tested on its own, and true is returned
					// so that the children get tested too.
					if(inside == ContainmentKind.Intersects)
					{
						if(n.ItemCount > 0)
						{
							foreach(var item in n.Items.Where(item => predicate == null || predicate(item)))
							{
								if(item.Intersects(ref frustum, defaultZ) != ContainmentKind.Disjoint)
									action(item);
							}
						}
						return true;
					}
				}
				// On full containment, every item that passes the predicate is taken without
				// testing. The Contains result is then stored so that each child enqueued from
				// here inherits it.
				if(inside == ContainmentKind.Contains)
				{
					if(n.ItemCount > 0)
					{
						foreach(var item in n.Items)
						{
							if(predicate == null || predicate(item))
								action(item);
						}
					}
					param = inside;
					return true;
				}
				// Disjoint prunes the whole subtree.
				return false;
			};
			OctreeNode<T>.VisitNodesParallel(node, ContainmentKind.Disjoint, visitor);
		}

		public static void IntersectParallel(OctreeNode<T> node, AxisAlignedBox box, double defaultZ, Func<OctreeItem<T>, bool> predicate, Action<OctreeItem<T>> action)
		{
			Func<OctreeNode<T>, bool> visitor = (OctreeNode<T> n) =>
			{
				ContainmentKind inside;
				if((n.Depth == RootDepth && n.ItemCount > 0) || n.ChildNodes == null)
				{
					AxisAlignedBox.CreateMerged(ref n.box, ref n.mbr, out var mbr);
					box.Contains(ref mbr, out inside);
				}
				else
					box.Contains(ref n.box, out inside);

				if(inside == ContainmentKind.Intersects)
				{
					if(n.ItemCount > 0)
					{
						foreach(var item in n.Items.Where(item => predicate == null || predicate(item)))
						{
							if(item.Intersects(ref box, defaultZ) != ContainmentKind.Disjoint)
								action(item);
						}
					}
					return true;
				}
				// A contained inner node hands its whole subtree to a nested parallel item visit.
				// Then false is returned so the outer traversal does not reach the same
				// descendants again.
				if(inside == ContainmentKind.Contains)
				{
					if(n.ChildNodes == null)
					{
						if(n.ItemCount > 0)
						{
							foreach(var item in n.Items)
							{
								if(predicate == null || predicate(item))
									action(item);
							}
						}
					}
					else
						n.VisitItemsParallel(predicate, action);
				}
				return false;
			};
			OctreeNode<T>.VisitNodesParallel(node, visitor);
		}

		public static void VisitNodes(OctreeNode<T> node, Func<OctreeNode<T>, bool> action)
		{
			if(node == null) throw new ArgumentNullException(nameof(node));
			if(action == null) throw new ArgumentNullException(nameof(action));

			var queue = new Queue<OctreeNode<T>>();
			queue.Enqueue(node);

			while(queue.Count > 0)
			{
				node = queue.Dequeue();

				// Returning false from the action skips this node's children but not the rest of
				// the queue.
				if(!action(node)) continue;

				var childNodes = node.ChildNodes;
				if(childNodes == null) continue;

				foreach(var child in childNodes.WhereNotNull())
					queue.Enqueue(child);
			}
		}

		/// <summary>
		/// Each child is enqueued with its parent's parameter value as the visitor left it after
		/// the ref update. Sibling subtrees therefore never share changes.
		/// </summary>
		public static void VisitNodesParallel<TParam>(OctreeNode<T> node, TParam param, Visitor<TParam> action)
		{
			if(node == null) throw new ArgumentNullException(nameof(node));
			if(action == null) throw new ArgumentNullException(nameof(action));

			var queue = new Utility.Collections.SlimBlockingQueue<(OctreeNode<T> node, TParam)>();
			queue.Enqueue((node, param));
			var tasks = queue.Run(OctreeNode<T>.TaskCount, item =>
			{
				// Item2 is a field of the dequeued tuple copy, so the visitor's ref write lands in
				// that copy before the children are enqueued.
				if(action(item.Item1, ref item.Item2))
				{
					if(item.Item1.ChildNodes != null)
					{
						foreach(var child in item.Item1.ChildNodes.WhereNotNull())
							queue.Enqueue((child, item.Item2));
					}
					else
						queue.CompleteIfEmpty();
				}
				else queue.CompleteIfEmpty();
			});
			queue.WaitAll(tasks);
		}

		public static void VisitNodesParallel(OctreeNode<T> node, Func<OctreeNode<T>, bool> action)
		{
			if(node == null) throw new ArgumentNullException(nameof(node));
			if(action == null) throw new ArgumentNullException(nameof(action));

			var queue = new Utility.Collections.SlimBlockingQueue<OctreeNode<T>>();
			queue.Enqueue(node);
			var tasks = queue.Run(OctreeNode<T>.TaskCount, n =>
			{
				if(action(n))
				{
					if(n.ChildNodes != null)
					{
						foreach(var child in n.ChildNodes.WhereNotNull())
							queue.Enqueue(child);
					}
					else
						queue.CompleteIfEmpty();
				}
				else queue.CompleteIfEmpty();
			});
			queue.WaitAll(tasks);
		}

		public OctreeItem<T> Add(OctreeItem<T> item)
		{
			Add(this, item);
			return item;
		}

		public void AddRange(IEnumerable<OctreeItem<T>> items)
		{
			foreach(var item in items)
				Add(this, item);
		}

		public bool Contains(ref Vector3D position)
		{
			// && binds tighter than ||, so this reads (root with items) or leaf, matching the
			// static Contains. Bounds are inclusive on both ends.
			if(this.Depth == RootDepth && this.ItemCount > 0 || this.ChildNodes == null)
			{
				AxisAlignedBox.CreateMerged(ref this.box, ref this.mbr, out var box);
				return (position.X >= box.Min.X && position.X <= box.Max.X)
					&& (position.Y >= box.Min.Y && position.Y <= box.Max.Y)
					&& (position.Z >= box.Min.Z && position.Z <= box.Max.Z);
			}
			else
				return (position.X >= this.box.Min.X && position.X <= this.box.Max.X)
					&& (position.Y >= this.box.Min.Y && position.Y <= this.box.Max.Y)
					&& (position.Z >= this.box.Min.Z && position.Z <= this.box.Max.Z);
		}

		public double DistanceSquared(ref Vector3D value)
		{
			double squared;
			// Unlike the other box tests, the merged box is used at any depth whenever the node
			// holds items.
			if(this.ItemCount > 0)
			{
				AxisAlignedBox.CreateMerged(ref this.box, ref this.mbr, out var box);
				AxisAlignedBox.DistanceSquared(ref box, ref value, out squared);
			}
			else
				AxisAlignedBox.DistanceSquared(ref this.box, ref value, out squared);
			return squared;
		}
		public double? Intersects(ref Ray3 ray, bool bidirectional, double tolerance)
		{
			double? distance;
			if(this.Depth == RootDepth && this.ItemCount > 0 || this.ChildNodes == null)
			{
				AxisAlignedBox.CreateMerged(ref this.box, ref this.mbr, out var box);
				box.Intersects(ref ray, bidirectional, out distance, tolerance);
			}
			else
				this.box.Intersects(ref ray, bidirectional, out distance, tolerance);
			return distance;
		}

		public bool Remove(T item)
		{
			return item != null && Remove(item.Shape);
		}

		/// <summary>
		/// Only this node's own items are searched, with no descent into children. The mbr keeps
		/// its merged extent after removal.
		/// </summary>
		public bool Remove(IShape shape)
		{
			lock(this.syncRoot)
			{
				if(shape != null && this.items.TryGetValue(shape, out var items))
				{
					this.items.Remove(shape);
					// Subtracts the whole list, since one shape key may hold several items.
					this.ItemCount -= items.Count;

					this.ResetSnapshot();
					return true;
				}
				return false;
			}
		}
		#endregion [- Public Methods -]

		#region [Private/Internal Methods]

		/// <summary>
		/// Loops instead of recursing: each pass either stores the item in the current node and
		/// exits, or moves one level down.
		/// </summary>
		private static void Add(OctreeNode<T> node, OctreeItem<T> item)
		{
			item.GetBoundingBox(out var mbr);
			var childIndex = 0;

			while(true)
			{
				var contained = node.IsCompleted;
				if(contained)
					childIndex = node.GetChildIndex(ref mbr, out contained);
				if(!contained)
				{
					lock(node.syncRoot)
					{
						// Mutations and the snapshot reset share the node's lock, so a concurrent
						// snapshot build sees a consistent dictionary.
						node.items.GetOrAdd(item.ContainingItem.Shape, shape => new List<OctreeItem<T>>()).Add(item);
						node.mbr.Merge(ref mbr);
						node.ItemCount += 1;

						node.ResetSnapshot();
					}
					break;
				}
				OctreeNode<T> child2;
				lock(node.syncRoot)
				{
					if(node.childNodes == null)
						node.childNodes = new OctreeNode<T>[8];
					if(node.childNodes[childIndex] == null)
					{
						node.GetBoxForChild(childIndex, out var minX, out var maxX, out var minY, out var maxY, out var minZ, out var maxZ);
						// Depth + RootDepth makes each child's depth one greater than its
						// parent's, because RootDepth is 1.
						child2 = node.childNodes[childIndex] = node.tree.Parameter.NodeFactory(node.tree, node.Depth + OctreeNode<T>.RootDepth, new AxisAlignedBox(new Vector3D(minX, minY, minZ), new Vector3D(maxX, maxY, maxZ)));
					}
					else
						child2 = node.childNodes[childIndex];
				}
				node = child2;
			}
		}

		/// <summary>
		/// Bit 0 of childIndex selects the upper X half, bit 1 the upper Y half and bit 2 the upper
		/// Z half. For example, 5 gives upper X, lower Y and upper Z. This matches the sums built
		/// by GetChildIndex.
		/// </summary>
		private void GetBoxForChild(int childIndex, out double minX, out double maxX, out double minY, out double maxY, out double minZ, out double maxZ)
		{
			var min = this.box.Min;
			var max = this.box.Max;
			var midX = (min.X + max.X) / 2.0;
			var midY = (min.Y + max.Y) / 2.0;
			var midZ = (min.Z + max.Z) / 2.0;
			if(childIndex % 2 == 0)
			{
				minX = min.X;
				maxX = midX;
			}
			else
			{
				minX = midX;
				maxX = max.X;
			}
			if(childIndex % 4 < 2)
			{
				minY = min.Y;
				maxY = midY;
			}
			else
			{
				minY = midY;
				maxY = max.Y;
			}
			if(childIndex < 4)
			{
				minZ = min.Z;
				maxZ = midZ;
			}
			else
			{
				minZ = midZ;
				maxZ = max.Z;
			}
		}

		private int GetChildIndex(ref AxisAlignedBox itemBox, out bool contained)
		{
			var childIndex = 0;
			var min = this.box.Min;
			var max = this.box.Max;
			var midX = (min.X + max.X) / 2.0;
			var midY = (min.Y + max.Y) / 2.0;
			var midZ = (min.Z + max.Z) / 2.0;
			var min2 = itemBox.Min;
			var max2 = itemBox.Max;

			// The item must fit entirely in one half of each axis. With a cell of 0..10 (mid 5),
			// an X range of 4..6 fails here, while 5..5 falls into the lower half because that
			// half is tested first.
			if(min2.X >= min.X && max2.X <= midX)
			{
				childIndex += 0;
			}
			else if(min2.X >= midX && max2.X <= max.X)
			{
				childIndex += 1;
			}
			else
			{
				contained = false;
				return 0;
			}

			if(min2.Y >= min.Y && max2.Y <= midY)
			{
				childIndex += 0;
			}
			else if(min2.Y >= midY && max2.Y <= max.Y)
			{
				childIndex += 2;
			}
			else
			{
				contained = false;
				return 0;
			}

			if(min2.Z >= min.Z && max2.Z <= midZ)
			{
				childIndex += 0;
			}
			else if(min2.Z >= midZ && max2.Z <= max.Z)
			{
				childIndex += 4;
			}
			else
			{
				contained = false;
				return 0;
			}

			contained = true;
			return childIndex;
		}

		private void ResetSnapshot()
		{
			// A new lazy is made only once the old one has been read, so bursts of changes between
			// reads reuse one unbuilt lazy. Items already handed out keep their old list.
			if(this.snapshot == null || this.snapshot.IsValueCreated)
				this.snapshot = new Utility.FastLazy<List<OctreeItem<T>>>(() =>
				{
					lock(this.syncRoot)
						return this.items.Values.SelectMany(n => n).ToList();
				});
		}

		/// <summary>
		/// Visits this node and every descendant serially, filtering items by the optional
		/// predicate.
		/// </summary>
		private void VisitItems(Func<OctreeItem<T>, bool> predicate, Action<OctreeItem<T>> action)
		{
			OctreeNode<T>.VisitNodes(this, n =>
			{
				if(n.ItemCount > 0)
				{
					foreach(var item in n.Items)
					{
						if(predicate == null || predicate(item))
							action(item);
					}
				}
				return true;
			});
		}

		/// <summary>
		/// Like VisitItems, but on the parallel queue, so the action may run on several threads at
		/// once.
		/// </summary>
		private void VisitItemsParallel(Func<OctreeItem<T>, bool> predicate, Action<OctreeItem<T>> action)
		{
			OctreeNode<T>.VisitNodesParallel(this, n =>
			{
				if(n.ItemCount > 0)
				{
					foreach(var item in n.Items)
					{
						if(predicate == null || predicate(item))
							action(item);
					}
				}
				return true;
			});
		}
		#endregion [- Private/Internal Methods -]
		#endregion //- Methods
	}
}
