/*
 * An immutable sprite whose position, WCS flag, rotation, color, insertion point and source
 * rectangle are fixed at construction. The generic subclass adds a mutable sort key compared with
 * an IComparer, which defaults to Comparer<T>.Default. The constructor rejects a null position and
 * an empty source rectangle, and replaces a null insertion point with the origin. Only sprites
 * placed in world coordinates (isWCS) extend bounding boxes or move under transforms; the rest are
 * left untouched.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
	public class StaticSprite<T> : StaticSprite, IComparable<StaticSprite<T>>
	{
		private readonly IComparer<T> comparer;

		private T value;

		public StaticSprite(T value, IComparer<T> comparer, IPoint3 position, bool isWCS, IPoint2 insertionPoint, Rectangle2 sourceRectangle, float rotation, Media.Color color)
			: base(position, isWCS, insertionPoint, sourceRectangle, rotation, color)
		{
			Value = value;
			// A null comparer falls back to the default ordering for T.
			this.comparer = comparer ?? Comparer<T>.Default;
		}

		/// <summary>
		/// The Value to be sorted, we will be call it the sort key. 
		/// </summary>
		/// <value>The Value to be sorted.</value>
		public T Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public override Type ValueType => typeof(T);

		public int CompareTo(StaticSprite<T> other)
		{
			return comparer.Compare(Value, other.Value);
		}

		public override int CompareTo(object obj)
		{
			// Casts to StaticSprite<T>, so an argument of another type throws
			// InvalidCastException.
			return CompareTo((StaticSprite<T>)obj);
		}
	}
	public abstract class StaticSprite : Sprite
	{
		private readonly bool isWCS;

		private readonly IPoint3 position;

		private readonly float rotation;

		private readonly Media.Color color;

		private readonly IPoint2 insertionPoint;

		private readonly Rectangle2 sourceRectangle;

		public override Media.Color Color => color;

		public override IPoint2 InsertionPoint => insertionPoint;

		public override Rectangle2 SourceRectangle => sourceRectangle;

		protected StaticSprite(IPoint3 position, bool isWCS, IPoint2 insertionPoint, Rectangle2 sourceRectangle, float rotation, Media.Color color)
			: base(DimensionKind.XYZ)
		{
			if (position == null)
			{
				throw new ArgumentNullException("position");
			}
			if (sourceRectangle.IsEmpty)
			{
				throw new ArgumentException("Source rectangle cannot be empty", "sourceRectangle");
			}
			this.color = color;
			this.position = position;
			this.isWCS = isWCS;
			this.insertionPoint = insertionPoint ?? Point2.Zero;
			this.rotation = rotation;
			this.sourceRectangle = sourceRectangle;
		}

		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			// Sprites not in world coordinates have no fixed world location, so they leave the box
			// unchanged.
			if (isWCS)
			{
				existingBoundingBox.Merge(position);
			}
		}

		public override IPoint3 GetPosition(object param, out bool isWCS, out float rotation)
		{
			isWCS = this.isWCS;
			rotation = this.rotation;
			return position;
		}

		public override void Transform(ref Matrix4D transform, TransformationContext context)
		{
			// When a context is given, its Add result decides whether this sprite is transformed;
			// without one, the transform always applies to WCS sprites.
			if (isWCS && (context == null || context.Add(this)))
			{
				((IShape)position)?.Transform(ref transform, context);
			}
		}

		public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			// Returns false only when the position's own transform fails. Non-WCS sprites, or ones
			// the context rejects, still report true.
			if (isWCS && (context == null || context.Add(this)) && position != null && !((IShape)position).Transform(shapeTransform, context))
			{
				return false;
			}
			return true;
		}
	}
}
