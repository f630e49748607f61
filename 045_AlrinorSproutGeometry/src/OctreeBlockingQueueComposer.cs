/*
 * Fills an octree in the background. Each Add builds an item through the matching factory on
 * Parameter, enqueues it and returns it at once. Worker tasks started in the constructor take
 * items from the shared queue and add them to the node. ComposeAsync ends intake and passes the
 * worker tasks to the queue's wait call.
 */
#region -   Using Directives   -
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility.Collections;
#endregion

namespace Alrinor.Sprout.Geometry
{
	/// <summary>Represents a octree composer using blocking collection to compose.</summary>
	/// <seealso cref="Alrinor.Sprout.Geometry.OctreeComposer{T}" />
	public sealed class OctreeBlockingQueueComposer<T> : OctreeComposer<T> where T : class, IContainsShape
	{
		#region -   Fields   -
		/// <summary>
		/// There are never fewer than seven workers: 4 processors give Max(3, 7) = 7, and 32 give
		/// 31.
		/// </summary>
		private static readonly int TaskCount = System.Math.Max(Environment.ProcessorCount - 1, 7);

		private readonly SlimBlockingQueue<OctreeItem<T>> items;
		private readonly Task[]                           tasks;
		#endregion

		#region -   Constructors   -
		internal OctreeBlockingQueueComposer(T shape, Octree<T> tree) : base(shape, tree)
		{
			items = new SlimBlockingQueue<OctreeItem<T>>();
			var node = Node;
			// Node is read once into a local, so every worker adds into that same node.
			tasks = items.Run(TaskCount, item => node.Add(item));
		}
		#endregion

		#region -   Methods   -
		public override OctreeItem<T> Add(Triangle triangle)
		{
			// The returned item may not be in the tree yet, because a worker inserts it later.
			var item = Parameter.TriangleItemFactory(Shape, triangle);
			items.Enqueue(item);
			return item;
		}

		public override OctreeItem<T> Add(IList<IPoint3> vertices, IndexedTriangle triangle) { return Add(Triangle.FromIndexedTriangle(triangle, vertices)); }

		public override OctreeItem<T> Add(LineSegment lineSegment)
		{
			var item = Parameter.LineSegmentItemFactory(Shape, lineSegment);
			items.Enqueue(item);
			return item;
		}

		public override OctreeItem<T> Add(IPoint3 point)
		{
			var item = Parameter.PointItemFactory(Shape, point);
			items.Enqueue(item);
			return item;
		}

		public void AddingCompleted() { items.AddingCompleted(false); }

		public override Task ComposeAsync()
		{
			items.AddingCompletedAndWaitAll(tasks);
			return null;
		}
		#endregion
	}
}
