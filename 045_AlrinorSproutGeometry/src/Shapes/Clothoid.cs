/*
 * Models a clothoid transition curve on top of the generic `TransitionCurve` base, adding one
 * derived constant `A` to the shared curve data. The public constructors pass straight to the
 * base, while `CreateFromOrigin` checks its arguments, builds an empty instance and then calls
 * `InitializeFromOrigin`. Evaluation of points and directions is handed to `ClothoidEvaluator`
 * together with `Parameters`. `InitializeData` fills `Length0`, `P0` and `A` from the radii and
 * length before those evaluators use them.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
	[Serializable]
	public class Clothoid : TransitionCurve<Clothoid.ClothoidData>
	{
		/// <summary>
		/// Curve data for a clothoid: the base transition fields plus `A`, which is written by
		/// `InitializeData` and serialized under "A".
		/// </summary>
		[Serializable]
		public sealed class ClothoidData : TransitionCurveData
		{
			[DataMember(Name = "A")]
			public Double A;
		}
		
		public Clothoid(Vector3D normal, IPoint3 start, Vector3D tangentIn, Double radiusIn, Double radiusOut, Double length, DimensionKind dimension = DimensionKind.XYZ) : base(normal, start, tangentIn, radiusIn, radiusOut, length, dimension)
		{
		}
		
		public Clothoid(Vector3D normal, IPoint3 start, IPoint3 end, Double radiusIn, Double radiusOut, Double length, DimensionKind dimension = DimensionKind.XYZ) : base(normal, start, end, radiusIn, radiusOut, length, dimension)
		{
		}
		
		private Clothoid(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
		}
		
		/// <summary>
		/// Rejects a zero normal, a null origin, a negative length and a zero tangent, in that
		/// order. It then creates a bare instance with the private constructor and initializes it,
		/// so the base is only set up through `InitializeFromOrigin`.
		/// </summary>
		public static Clothoid CreateFromOrigin(Vector3D normal, IPoint3 originPoint, Vector3D tangentInAtOrigin, Double radiusIn, Double radiusOut, Double length, DimensionKind dimension = DimensionKind.XYZ)
		{
			if(normal.Equals(Vector3D.Zero))
			{
				throw new ArgumentException(Strings.VectorMustNotBeZero, "normal");
			}
			if(originPoint == null)
			{
				throw new ArgumentNullException("originPoint");
			}
			if(length < 0)
			{
				throw new ArgumentException(Strings.LengthMustBePositiveOrZero, "length");
			}
			if(tangentInAtOrigin.Equals(Vector3D.Zero))
			{
				throw new ArgumentException(Strings.VectorMustNotBeZero, "tangentInAtOrigin");
			}
			var result = new Clothoid(dimension);
			result.InitializeFromOrigin(normal, originPoint, tangentInAtOrigin, radiusIn, radiusOut, length);
			return result;
		}
		
		/// <summary>
		/// Builds the opposite-direction curve from the same normal and length, starting at `End`,
		/// with the two radii swapped and negated.
		/// </summary>
		public override ICurve GetReversed()
		{
			var constructionInfo = GetConstructionInfo();
			switch(constructionInfo) {
				case ConstructionInfo.StartTangentIn:
					return new Clothoid(Normal, End, -Parameters.TangentOut, -Parameters.RadiusOut, -Parameters.RadiusIn, Length, Dimension);
				case ConstructionInfo.StartEnd:
					return new Clothoid(Normal, End, Start, -Parameters.RadiusOut, -Parameters.RadiusIn, Length, Dimension);
			}
			// Any construction info other than the two handled cases yields null rather than a
			// curve.
			return null;
		}
		
		protected internal override Shape Accept(ShapeVisitor visitor)
		{
			return visitor.VisitClothoid(this);
		}
		
		protected override Double DirectionAtLength(Double length)
		{
			return ClothoidEvaluator.DirectionAtLength(Parameters, length);
		}
		
		protected override void Evaluate(Double length, out Vector3D pt)
		{
			ClothoidEvaluator.Evaluate(Parameters, length, out pt);
		}
		
		/// <summary>
		/// `Length0` is the length scaled by the radius ratio, or the full length when the relevant
		/// radius is infinite. For example, with a non-exit curve where RadiusIn=200, RadiusOut=100
		/// and Length=50, Length0 = |50·200/(200−100)| = 100, P0 = 100−50 = 50, and A =
		/// 1/√|100·Radius·π|.
		/// </summary>
		protected override void InitializeData(ClothoidData curveData)
		{
			if(curveData.IsExit)
			{
				curveData.Length0 = Double.IsInfinity(curveData.RadiusOut) ? curveData.Length : System.Math.Abs(curveData.Length * curveData.RadiusOut / (curveData.RadiusOut - curveData.RadiusIn));
			}
			else
			{
				curveData.Length0 = Double.IsInfinity(curveData.RadiusIn) ? curveData.Length : System.Math.Abs(curveData.Length * curveData.RadiusIn / (curveData.RadiusIn - curveData.RadiusOut));
			}
			curveData.P0 = curveData.Length0 - curveData.Length;
			curveData.A = 1 / System.Math.Sqrt(System.Math.Abs(curveData.Length0 * curveData.Radius * System.Math.PI));
		}
	}
}
