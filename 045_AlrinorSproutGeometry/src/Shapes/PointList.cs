/*
 * Wraps a private `List<IPoint3>` as a `Shape`, a mutable `IList` and a vertex source. Nulls are
 * refused by `Add`, `Insert`, the indexer setter and `AddRange`, which routes each element through
 * `Add`. `RemovePoint` returns this instance or a fresh list rather than mutating. The `Transform`
 * overloads change the contained points in place, and the `TransformationContext` gates whether
 * this list is processed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
	[Serializable]
	public class PointList : Shape, IList<IPoint3>, IContainsVertices
	{
		/// <summary>
		/// Serialized under "p"; the field is readonly, but the list contents are not.
		/// </summary>
		[DataMember(Name = "p")]
		private readonly List<IPoint3> points;
		
		public PointList(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			points = new List<IPoint3>();
		}
		
		public PointList(IEnumerable<IPoint3> points, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			this.points = new List<IPoint3>();
			if(points == null)
			{
				throw new ArgumentNullException("points");
			}
			AddRange(points);
		}
		
		/// <summary>
		/// A requested capacity of zero or less is ignored without an error.
		/// </summary>
		public int Capacity {
			get {
				return points.Capacity;
			}
			set {
				if(value > 0)
					points.Capacity = value;
			}
		}
		public int Count {
			get {
				return points.Count;
			}
		}
		public bool IsReadOnly {
			get {
				return false;
			}
		}
		public IPoint3 this[int index] {
			get {
				return points[index];
			}
			set {
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}
				points[index] = value;
			}
		}
		
		/// <summary>
		/// The vertices are the list itself, so callers see later additions and removals.
		/// </summary>
		IEnumerable<IPoint3> IContainsVertices.GetVertices()
		{
			return this;
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		public void Add(IPoint3 item)
		{
			if(item == null)
			{
				throw new ArgumentNullException("item");
			}
			points.Add(item);
		}
		/// <summary>
		/// Elements go one at a time through `Add`, so a null element throws part-way, after the
		/// earlier ones were stored.
		/// </summary>
		public void AddRange(IEnumerable<IPoint3> items)
		{
			if(items == null)
			{
				throw new ArgumentNullException(nameof(items));
			}
			points.Grow(items);
			items.ForEach(Add);
		}
		
		public void Clear()
		{
			points.Clear();
		}
		
		/// <summary>
		/// Default `List` equality here, whereas `RemovePoint` matches with a caller-supplied
		/// comparer.
		/// </summary>
		public bool Contains(IPoint3 item)
		{
			return points.Contains(item);
		}
		
		public void CopyTo(IPoint3[] array, int arrayIndex)
		{
			points.CopyTo(array, arrayIndex);
		}
		
		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			existingBoundingBox.Merge(points);
		}
		
		public override IEnumerable<IPoint3> GetConstructionVertices()
		{
			return points;
		}
		
		public IEnumerator<IPoint3> GetEnumerator()
		{
			return points.GetEnumerator();
		}
		
		public int IndexOf(IPoint3 item)
		{
			return points.IndexOf(item);
		}
		
		public void Insert(int index, IPoint3 item)
		{
			if(item == null)
			{
				throw new ArgumentNullException("item");
			}
			points.Insert(index, item);
		}
		
		public bool Remove(IPoint3 item)
		{
			return points.Remove(item);
		}
		
		public void RemoveAt(int index)
		{
			points.RemoveAt(index);
		}
		
		/// <summary>
		/// A null point and a point with no match both return this same instance, and a null
		/// comparer throws. Otherwise every point matching the comparer is dropped in a new
		/// `PointList` with the same dimension.
		/// </summary>
		public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
		{
			if(point == null)
			{
				return this;
			}
			if(equalityComparer == null)
			{
				throw new ArgumentNullException("equalityComparer");
			}
			if(!points.Contains(point, equalityComparer))
			{
				return this;
			}
			return new PointList(points.WhereNot(p => equalityComparer.Equals(p, point)), Dimension);
		}
		
		/// <summary>
		/// Skipped entirely when the context already refuses this list through `Add`; null entries
		/// are skipped as well.
		/// </summary>
		public override void Transform(ref Matrix4D transform, TransformationContext context)
		{
			if(context == null || context.Add(this))
			{
				foreach(var point in points.WhereNotNull())
				{
					point.Transform(ref transform, context);
				}
			}
		}
		
		/// <summary>
		/// Returns false at the first point that cannot be transformed, after the points before it
		/// were already changed. It returns true if the context skips this list.
		/// </summary>
		public override Boolean Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			if(context == null || context.Add(this))
			{
				foreach(var point in points.WhereNotNull())
				{
					if(!point.Transform(shapeTransform, context))
					{
						return false;
					}
				}
			}
			return true;
		}
		
		protected internal override Shape Accept(ShapeVisitor visitor)
		{
			return visitor.VisitPointList(this);
		}
	}
}
