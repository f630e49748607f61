/*
 * Sprites whose color, insertion point, source rectangle and position are computed by delegates on
 * each access instead of being stored. Only the source-rectangle delegate is required; a missing
 * color delegate yields white and a missing insertion-point delegate yields the origin. The
 * generic subclass adds a sort key ordered by an IComparer. These sprites add nothing to bounding
 * boxes and refuse transforms.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
	public partial class DynamicSprite<T> : DynamicSprite, IComparable<DynamicSprite<T>>
	{
		private readonly IComparer<T> comparer;

		private readonly SpritePositionProviderDelegate<T> positionProvider;

		private T value;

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

		public int CompareTo(DynamicSprite<T> other)
		{
			return comparer.Compare(Value, other.Value);
		}

		public override int CompareTo(object obj)
		{
			// Casts to DynamicSprite<T>, so comparing against a sprite of another type throws
			// InvalidCastException.
			return CompareTo((DynamicSprite<T>)obj);
		}

		public override IPoint3 GetPosition(object param, out bool isWCS, out float rotation)
		{
			// The position is recomputed by the delegate on every call, with param passed through
			// unchanged.
			return positionProvider(this, param, out isWCS, out rotation);
		}
	}
	public abstract class DynamicSprite : Sprite
	{
		private readonly Func<Sprite, Media.Color> colorProvider;

		private readonly Func<Sprite, IPoint2> insertionPointProvider;

		private readonly Func<Sprite, Rectangle2> sourceRectangleProvider;

		public override Media.Color Color => colorProvider?.Invoke(this) ?? Media.Color.White;

		public override IPoint2 InsertionPoint => insertionPointProvider?.Invoke(this) ?? Point2.Zero;

		/// <summary>
		/// Needs no fallback because the constructor rejects a null source-rectangle delegate.
		/// </summary>
		public override Rectangle2 SourceRectangle => sourceRectangleProvider(this);

		protected DynamicSprite(Func<Sprite, IPoint2> insertionPointProvider, Func<Sprite, Rectangle2> sourceRectangleProvider, Func<Sprite, Media.Color> colorProvider)
			: base(DimensionKind.XYZ)
		{
			if (sourceRectangleProvider == null)
			{
				throw new ArgumentNullException("sourceRectangleProvider");
			}
			this.insertionPointProvider = insertionPointProvider;
			this.sourceRectangleProvider = sourceRectangleProvider;
			this.colorProvider = colorProvider;
		}

		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
		}

		public override void Transform(ref Matrix4D transform, TransformationContext context)
		{
			// Matrix transforms throw, while the shape-transform overload below just reports
			// failure by returning false.
			throw new NotSupportedException();
		}

		public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			return false;
		}
	}
}
