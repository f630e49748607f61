#region -   Using Directives   -
using System;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
#endregion

namespace Alrinor.Sprout.Geometry
{
	/// <summary>Represents a intersection result of a <see cref="Ray" /> and a <see cref="IContainsShape" />.</summary>
	public sealed class IntersectionResult<T> where T : IContainsShape
	{
		#region -   Fields   -
		private readonly double         distanceOnRay;
		private readonly double         distanceToRay;
		private readonly T              item;
		/// <summary>
		/// Parent is the only mutable member and can be set after construction; the other values
		/// stay fixed.
		/// </summary>
		private          T              parent;
		private readonly IIntersectable primitve;
		#endregion

		#region -   Constructors   -
		/// <summary>
		/// item may be null or default, but intersectable must not be.
		/// </summary>
		public IntersectionResult(T item, IIntersectable intersectable, double distanceOnRay, double distanceToRay)
		{
			this.item = item;
			primitve  = intersectable ?? throw new ArgumentNullException(nameof(intersectable));
			this.distanceOnRay   = distanceOnRay;
			this.distanceToRay = distanceToRay;
		}
		#endregion

		#region -   Properties   -
		/// <summary>Gets the distance from ray origin to the intersection point.</summary>
		/// <value>The distance on ray.</value>
		public double DistanceOnRay => distanceOnRay;

		/// <summary>Get the distance from the intersection point to the ray, mainly used to find the exact intersection position.</summary>
		/// <value>The distance to ray.</value>
		public double DistanceToRay => distanceToRay;

		/// <summary>Gets the item containing the intersected shape if the item could intersect.</summary>
		/// <value>The item.</value>
		public T Item => item;

		/// <summary>Gets or sets the parent of intersectable items.</summary>
		public T Parent
		{
			get => parent;
			set => parent = value;
		}

		/// <summary>The intersected shape.</summary>
		/// <value>The primitve.</value>
		public IIntersectable Primitve => primitve;
		#endregion
	}
}
