/*
 * Extends a 3D point with a single `Color`. Constructors take the coordinates from the base and
 * take the colour either directly or from `IColored.GetColor()`, throwing when that source is
 * null. Equality and hashing combine the coordinates with the colour. Through `IColored` it
 * reports one colour, which is returned for every vertex index.
 */
using System;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
	[Serializable]
	public class ColoredPoint3 : Point3, IColoredPoint3
	{
		/// <summary>
		/// Serialized under "c"; constructors that take no colour leave it at `Color`'s default
		/// value.
		/// </summary>
		[DataMember(Name = "c")]
		private Color color;
		
		public ColoredPoint3()
		{
		}
		
		public ColoredPoint3(Color color)
		{
			Color = color;
		}
		
		public ColoredPoint3(IColored colored)
		{
			if(colored == null)
			{
				throw new ArgumentNullException("colored");
			}
			Color = colored.GetColor();
		}
		
		public ColoredPoint3(Double x, Double y, Double z, Color color, DimensionKind dimension) : base(x, y, z, dimension)
		{
			Color = color;
		}
		
		public ColoredPoint3(Double x, Double y, Double z) : base(x, y, z, DimensionKind.XYZ)
		{
		}
		
		public ColoredPoint3(Double x, Double y, Double z, Color color) : base(x, y, z, DimensionKind.XYZ)
		{
			Color = color;
		}
		
		public ColoredPoint3(Double x, Double y, Double z, IColored colored) : base(x, y, z, DimensionKind.XYZ)
		{
			if(colored == null)
			{
				throw new ArgumentNullException("colored");
			}
			Color = colored.GetColor();
		}
		
		public ColoredPoint3(IPoint3 point) : base(point)
		{
		}
		
		public ColoredPoint3(IPoint3 point, Color color) : base(point)
		{
			Color = color;
		}
		
		public ColoredPoint3(IPoint3 point, IColored colored) : base(point)
		{
			if(colored == null)
			{
				throw new ArgumentNullException("colored");
			}
			Color = colored.GetColor();
		}
		
		/// <summary>
		/// Copies both the coordinates, through the base, and the colour of another coloured point.
		/// </summary>
		public ColoredPoint3(ColoredPoint3 coloredPoint) : base(coloredPoint)
		{
			if(coloredPoint == null)
			{
				throw new ArgumentNullException("coloredPoint");
			}
			Color = coloredPoint.Color;
		}
		
		public Color Color {
			get {
				return color;
			}
			set {
				color = value;
			}
		}
		/// <summary>
		/// Always 1, because the whole point carries a single colour.
		/// </summary>
		Int32 IColored.ColorCount {
			get {
				return 1;
			}
		}
		
		/// <summary>
		/// True when both arguments are the same reference, including both null. Otherwise both
		/// must be non-null, the coordinates must match within `maximumError`, and the colours must
		/// be exactly equal.
		/// </summary>
		public static Boolean AlmostEqual(ColoredPoint3 a, ColoredPoint3 b, Double maximumError)
		{
			if(ReferenceEquals(a, b))
			{
				return true;
			}
			return a != null && b != null && Point3.AlmostEqual(a, b, maximumError) && a.Color.Equals(b.Color);
		}
		
		/// <summary>
		/// Two nulls compare equal; otherwise `a` must be non-null and its `Equals` decides.
		/// </summary>
		public static Boolean AreEqual(ColoredPoint3 a, ColoredPoint3 b)
		{
			if(ReferenceEquals(a, b))
			{
				return true;
			}
			return a != null && a.Equals(b);
		}
		
		/// <summary>
		/// The clone keeps this point's colour and takes the given coordinates and dimension.
		/// </summary>
		IPoint3 IPoint3.Clone(Double x, Double y, Double z, DimensionKind dimension)
		{
			return new ColoredPoint3(x, y, z, Color, dimension);
		}
		
		/// <summary>
		/// Any object that is not an `IColoredPoint3` becomes null here and therefore compares
		/// unequal.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			return Equals(obj as IColoredPoint3);
		}
		
		public Boolean Equals(IColoredPoint3 other)
		{
			if(other == null)
			{
				return false;
			}
			if(ReferenceEquals(this, other))
			{
				return true;
			}
			// The base comparison must succeed first; only then is the colour compared, through
			// the other point's `GetColor()`.
			if(base.Equals(other))
			{
				return Color.Equals(other.GetColor());
			}
			return false;
		}
		
		Color IColored.GetColor()
		{
			return Color;
		}
		
		/// <summary>
		/// The vertex index is ignored since there is only one colour.
		/// </summary>
		Color IColored.GetColor(Int32 vertex)
		{
			return Color;
		}
		
		public override Int32 GetHashCode()
		{
			// Because `*` binds tighter than `^`, this computes X ^ (17·Y) ^ (23·Z) ^ (31·colour).
			// The coordinate hashes are taken at `GeometryPrecision.HashCodeDecimalPlaces`.
			return X.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^ 17 * Y.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^ 23 * Z.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^ 31 * Color.GetHashCode();
		}
	}
}
