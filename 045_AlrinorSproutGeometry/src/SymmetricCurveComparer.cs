/*
 * Compares curves as equal regardless of direction. When their start points match, the curves are
 * compared as given. When one curve's start matches the other's end, one side is reversed first.
 * The hash adds up the construction vertex hashes, and since the sum does not depend on vertex
 * order, a curve and its reversed form can share a hash.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
	public sealed class SymmetricCurveComparer : IEqualityComparer<ICurve>
	{
		#region Fields

		/// <summary>
		/// Lazy&lt;T&gt; with no factory uses the parameterless constructor and creates the
		/// instance once, thread-safely.
		/// </summary>
		private static readonly Lazy<SymmetricCurveComparer> InstanceField = new Lazy<SymmetricCurveComparer>();
		#endregion //- Fields

		#region Properties

		public static SymmetricCurveComparer Instance
		{
			get { return InstanceField.Value; }
		}
		#endregion //- Properties

		#region Methods

		public bool Equals(ICurve x, ICurve y)
		{
			if(ReferenceEquals(x, y)) return true;
			if(x == null || y == null) return false;

			if(Shape.PointComparer.Equals(x.GetStartPoint(), y.GetStartPoint())) return x.Equals(y);
			if(Shape.PointComparer.Equals(x.GetStartPoint(), y.GetEndPoint())) return x.Equals(y.GetReversed());

			// Last case: x's end meets y's start, so x is reversed before the comparison.
			return Shape.PointComparer.Equals(x.GetEndPoint(), y.GetStartPoint()) && x.GetReversed().Equals(y);
		}

		public int GetHashCode(ICurve obj)
		{
			if(obj == null) throw new ArgumentNullException(nameof(obj));

			var hashCode = 0;
			foreach(var vertex in obj.GetConstructionVertices())
				hashCode += vertex.GetHashCode();

			return hashCode;
		}
		#endregion //- Methods
	}
}
