/*
 * Wraps a private `List<IColoredPoint3>` as both a `Shape` and a mutable `IList`. `Add`, `Insert`,
 * the indexer setter and `AddRange` all refuse null entries. `RemovePoint` never edits the list in
 * place: it returns either this instance or a new list. Both `Transform` overloads change the
 * contained points themselves, and the `TransformationContext` decides whether this list takes
 * part at all.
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
	public class ColoredPointList : Shape, IList<IColoredPoint3>
	{
		/// <summary>
		/// Serialized under "p". The reference never changes, but its contents are mutated by the
		/// list methods.
		/// </summary>
		[DataMember(Name = "p")]
		private readonly List<IColoredPoint3> points;
		
		public ColoredPointList(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			points = new List<IColoredPoint3>();
		}
		
		/// <summary>
		/// Every element passes through `AddRange`, and so through `Add`'s null check.
		/// </summary>
		public ColoredPointList(IEnumerable<IColoredPoint3> points, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			this.points = new List<IColoredPoint3>();
			if(points == null)
			{
				throw new ArgumentNullException("points");
			}
			AddRange(points);
		}
		
		/// <summary>
		/// Values of zero or below are silently ignored, leaving the current capacity.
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
		public IColoredPoint3 this[int index] {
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
		
		public void Add(IColoredPoint3 item)
		{
			if(item == null)
			{
				throw new ArgumentNullException("item");
			}
			points.Add(item);
		}
		/// <summary>
		/// Each element is added one at a time through `Add`. A null element therefore throws after
		/// the elements before it have already been appended.
		/// </summary>
		public void AddRange(IEnumerable<IColoredPoint3> items)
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
		/// Uses the list's default equality, which is the items' own `Equals`, unlike
		/// `RemovePoint`, which takes a comparer.
		/// </summary>
		public bool Contains(IColoredPoint3 item)
		{
			return points.Contains(item);
		}
		
		public void CopyTo(IColoredPoint3[] array, int arrayIndex)
		{
			points.CopyTo(array, arrayIndex);
		}
		
		/// <summary>
		/// The cast passes the list itself as an `IEnumerable&lt;IPoint3&gt;` to `Merge`, so every
		/// stored point widens the box.
		/// </summary>
		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			existingBoundingBox.Merge((IEnumerable<IPoint3>)this);
		}
		
		public IEnumerator<IColoredPoint3> GetEnumerator()
		{
			return points.GetEnumerator();
		}
		
		public int IndexOf(IColoredPoint3 item)
		{
			return points.IndexOf(item);
		}
		
		public void Insert(int index, IColoredPoint3 item)
		{
			if(item == null)
			{
				throw new ArgumentNullException("item");
			}
			points.Insert(index, item);
		}
		
		public bool Remove(IColoredPoint3 item)
		{
			return points.Remove(item);
		}
		
		public void RemoveAt(int index)
		{
			points.RemoveAt(index);
		}
		
		public override IEnumerable<IPoint3> GetConstructionVertices()
		{
			return points;
		}
		
		/// <summary>
		/// A null point returns this unchanged, and a missing comparer throws. When no element
		/// matches, the same instance comes back. Otherwise a new list holds all non-matching
		/// points, keeping this list's dimension, and the original stays untouched.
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
			return new ColoredPointList(points.WhereNot(p => equalityComparer.Equals(p, point)), Dimension);
		}
		
		/// <summary>
		/// With no context, or when `context.Add(this)` succeeds, each non-null point is
		/// transformed in place; otherwise nothing changes.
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
		/// Stops at the first point whose transform fails and returns false, leaving the earlier
		/// points already transformed. It returns true when this list is skipped because of the
		/// context.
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
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		protected internal override Shape Accept(ShapeVisitor visitor)
		{
			return visitor.VisitColoredPointList(this);
		}
	}
}
