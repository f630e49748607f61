#pragma warning disable 0169, 1591

using System;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom
{
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataType(typeof(PositionDifferenceMetadata))]
	public sealed class PositionDifference : Alrinor.Sprout.Model.DomainObject, IPositionDifference, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IPositionDifference>, System.IEquatable<PositionDifference>
	{
		private static readonly PositionDifference	zero = new PositionDifference();

		private static Alrinor.Sprout.Utility.EqualsBuilder<PositionDifference> EqualsBuilder;

		private static Alrinor.Sprout.Utility.HashCodeBuilder<PositionDifference> HashCodeBuilder;

		private double dX;

		private double dY;

		private double dZ;

		[System.Runtime.Serialization.DataMember(Name = "a")]
		private double azimuth;

		[System.Runtime.Serialization.DataMember(Name = "va")]
		private double verticalAngle;

		[System.Runtime.Serialization.DataMember(Name = "sd")]
		private double slopeDistance;

		[System.Runtime.Serialization.DataMember(Name = "hd")]
		private double horizontalDistance;

		[System.Runtime.Serialization.DataMember(Name = "hgtd")]
		private double heightDifference;

		[System.Runtime.Serialization.DataMember(Name = "dd")]
		private DimensionKind dimensionDifference;

		[System.Runtime.Serialization.DataMember(Name = "C")]
		private ICoordinateReferenceSystem cRS;

		/// <summary>
		/// Gets the zero position difference.
		/// </summary>
		public static PositionDifference Zero
		{
			get
			{
				return zero;
			}
		}

		/// <summary>
		/// Reverses the position difference.
		/// </summary>
		/// <param name="positionDifference"></param>
		/// <returns></returns>
		public static PositionDifference operator-(PositionDifference positionDifference)
		{
			return PositionDifferenceExtensions.Negate(positionDifference);
		}

		/// <summary>
		/// Adds two <see cref="PositionDifference"/> instances.
		/// </summary>
		/// <param name="value1">The first <see cref="PositionDifference"/> instance to add.</param>
		/// <param name="value2">The second <see cref="PositionDifference"/> instance to add.</param>
		/// <exception cref="ArgumentNullException">Thrown if either of the parameters is <c>null</c>.</exception>
		/// <exception cref="ArgumentException">Thrown if both <see cref="IPositionDifference"/> instances don't use the same <see cref="CoordinateSystemKind"/>.</exception>
		/// <returns>A new <see cref="PositionDifference"/> object which contains the sum of the specified <see cref="IPositionDifference"/> values.</returns>
		public static PositionDifference Add(IPositionDifference value1, IPositionDifference value2)
		{
			if (value1 == null)
			{
				throw new ArgumentNullException("value1");
			}

			if (value2 == null)
			{
				throw new ArgumentNullException("value2");
			}

			if (value1.IsUndefinedOrZero())
			{
				return new PositionDifference(value2);
			}
			if (value2.IsUndefinedOrZero())
			{
				return new PositionDifference(value1);
			}
			if (value1.CRS.IsLocalGrid())
			{
				if (!value2.CRS.IsLocalGrid())
				{
					throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, PositionDifferenceMetadata.Incompatible, value1.CRS.CoordinateSystem, value2.CRS.CoordinateSystem), "value2");
				}

				var result = new PositionDifference();
				result.DX = value1.DX + value2.DX;
				result.DY = value1.DY + value2.DY;
				result.DZ = value1.DZ + value2.DZ;
				result.CRS = CoordinateReferenceSystem.LocalGrid;
				result.DimensionDifference = CombineDimensionDifference(value1.DimensionDifference, value2.DimensionDifference);
				result.SlopeDistance = System.Math.Sqrt(result.DX * result.DX + result.DY * result.DY + (double.IsNaN(result.DZ) ? 0.0 : result.DZ * result.DZ));
				result.HeightDifference = result.DZ;
				result.HorizontalDistance = System.Math.Sqrt(result.DX * result.DX + result.DY * result.DY);
				result.Azimuth = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(System.Math.Atan2(result.DY, result.DX), Alrinor.Sprout.Math.Units.AngularUnit.Radians);
				result.VerticalAngle = result.HorizontalDistance <= 0.0 ? 0.0 : System.Math.Acos(result.DZ / result.SlopeDistance);
				return result;
			}
			if (value1.CRS.IsWGS84Cartesian())
			{
				if (!value2.CRS.IsWGS84Cartesian())
				{
					throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, PositionDifferenceMetadata.Incompatible, value1.CRS.CoordinateSystem, value2.CRS.CoordinateSystem), "value2");
				}

				var result = new PositionDifference();
				result.DX = value1.DX + value2.DX;
				result.DY = value1.DY + value2.DY;
				result.DZ = value1.DZ + value2.DZ;
				result.CRS = CoordinateReferenceSystem.WGS84Cartesian;
				result.DimensionDifference = CombineDimensionDifference(value1.DimensionDifference, value2.DimensionDifference);
				result.SlopeDistance = System.Math.Sqrt(result.DX * result.DX + result.DY * result.DY + result.DZ * result.DZ);
				return result;
			}

			throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, PositionDifferenceMetadata.NotReducedCoordinateSystem, value1.CRS.CoordinateSystem), "value1");
		}

		public static DimensionKind CombineDimensionDifference(DimensionKind a, DimensionKind b)
		{
			if (a == b)
			{
				return a;
			}
			if (b == DimensionKind.Undefined)
			{
				return a;
			}
			if (a == DimensionKind.Undefined)
			{
				return b;
			}
			return DimensionKind.XYH;
		}

		public static DimensionKind EstablishDimensionDifference(DimensionKind a, DimensionKind b)
		{
			if (a == b)
			{
				return DimensionKind.Undefined;
			}
			if (b == DimensionKind.Undefined)
			{
				return a;
			}
			switch (a)
			{
				case DimensionKind.XYZ:
					switch (b)
					{
						case DimensionKind.XY:
						case DimensionKind.XYH:
							return DimensionKind.Z;
						case DimensionKind.Z:
							return DimensionKind.XYH;
					}
					break;
				case DimensionKind.XY:
				case DimensionKind.XYH:
					switch (b)
					{
						case DimensionKind.XYZ:
							return DimensionKind.Z;
						case DimensionKind.XY:
						case DimensionKind.XYH:
							return DimensionKind.Undefined;
						case DimensionKind.Z:
							return DimensionKind.XYZ;
					}
					break;
				case DimensionKind.Z:
					switch (b)
					{
						case DimensionKind.XYZ:
							return DimensionKind.XYH;
						case DimensionKind.XY:
						case DimensionKind.XYH:
							return DimensionKind.XYZ;
					}
					break;
			}
			return b;
		}

		public static PositionDifference FromDeltaEN(double deltaE, double deltaN)
		{
			return FromDeltaENH(deltaE, deltaN, 0.0);
		}

		public static PositionDifference FromDeltaENH(double deltaE, double deltaN, double deltaH)
		{
			PositionDifference result;
			if (double.IsNaN(deltaE) || double.IsNaN(deltaN))
			{
				result = FromDeltaHeight(deltaH);
				return result;
			}
			result = new PositionDifference();
			result.DX = deltaN;
			result.DY = deltaE;
			result.DZ = deltaH;
			result.CRS = CoordinateReferenceSystem.LocalGrid;
			result.HorizontalDistance = System.Math.Sqrt(result.DX * result.DX + result.DY * result.DY);
			result.Azimuth = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(System.Math.Atan2(result.DY, result.DX), Alrinor.Sprout.Math.Units.AngularUnit.Radians);
			result.SlopeDistance = System.Math.Sqrt(result.DX * result.DX + result.DY * result.DY + (double.IsNaN(result.DZ) ? 0.0 : result.DZ * result.DZ));
			result.HeightDifference = result.DZ;
			result.VerticalAngle = result.HorizontalDistance <= 0.0 ? 0.0 : System.Math.Acos(result.DZ / result.SlopeDistance);

			return result;
		}

		public static PositionDifference FromDeltaHeight(double deltaH)
		{
			if (double.IsNaN(deltaH))
			{
				deltaH = 0.0;
			}

			var result = new PositionDifference();
			result.DX = 0.0;	// North
			result.DY = 0.0;	// East
			result.DZ = deltaH;	// Height
			result.SlopeDistance = System.Math.Abs(deltaH);
			result.HeightDifference = deltaH;	// Height
			result.HorizontalDistance = 0.0;	// Projected horizontal distance
			result.VerticalAngle = 0.0;			// From Z to X Y
			result.CRS = CoordinateReferenceSystem.LocalGrid;
			return result;
		}


		/// <summary>
		/// Computes the difference in position using the specified position and height difference.
		/// </summary>
		/// <param name="position">A position.</param>
		/// <param name="deltaH">The height difference.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="position"/> is <c>null</c>.</exception>
		/// <exception cref="ArgumentException">Thrown if the <paramref name="position"/> is not reduced to WGS84.</exception>
		public static PositionDifference FromDeltaHeightWGS84Cartesian(IPosition position, double deltaH)
		{
			if (position == null)
			{
				throw new ArgumentNullException("position");
			}

			if (!position.IsWGS84())
			{
				throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, PositionDifferenceMetadata.NotWGS84Cartesian, position.CRS.CoordinateSystem), "position");
			}

			if (double.IsNaN(deltaH) || Alrinor.Sprout.Math.MathPrecision.AlmostZero(deltaH) || !position.HasZ())
			{
				var none = new PositionDifference();
				none.DX = 0.0;
				none.DY = 0.0;
				none.DZ = 0.0;
				none.SlopeDistance = 0.0;
				none.HeightDifference = 0.0;
				none.HorizontalDistance = 0.0;
				none.Azimuth = 0.0;
				none.VerticalAngle = 0.0;
				none.CRS = CoordinateReferenceSystem.WGS84Cartesian;
				return none;
			}

			var p = new Position(position);
			if (p.IsCartesian())
			{
				p.ConvertWGS84CartesianToEllipsoidal();
			}

			var shifted = new Position(p);
			shifted.Z = shifted.Z + deltaH;
			shifted.ConvertWGS84EllipsoidalToCartesian();

			p = new Position(position);
			if (p.IsEllipsoidal())
			{
				p.ConvertWGS84EllipsoidalToCartesian();
			}

			var delta = new PositionDifference();
			delta.DX = shifted.X - p.X;
			delta.DY = shifted.Y - p.Y;
			delta.DZ = shifted.Z - p.Z;
			delta.HeightDifference = deltaH;
			delta.HorizontalDistance = 0;
			delta.VerticalAngle = 0;
			delta.CRS = CoordinateReferenceSystem.WGS84Cartesian;
			delta.SlopeDistance = System.Math.Sqrt(delta.DX * delta.DX + delta.DY * delta.DY + delta.DZ * delta.DZ);
			return delta;
		}

		/// <summary>
		/// Returns the position difference between two offsets by <paramref name="measurement"/> direction.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="deltaLength">The delta length.</param>
		/// <param name="deltaRight">The delta right.</param>
		/// <param name="deltaUp">The delta up.</param>
		public static PositionDifference FromDeltaOffset(Tps.ITPSMeasurement measurement, double deltaLength, double deltaRight, double deltaUp)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}

			if (double.IsNaN(deltaLength) || double.IsNaN(deltaRight))
			{
				return FromDeltaHeight(deltaUp);
			}

			var azimuth = measurement.Azimuth();
			if (double.IsNaN(azimuth))
			{
				throw new ArgumentException("The residual difference is invalid", "measurement");
			}

			var sin = System.Math.Sin(azimuth);
			var cos = System.Math.Cos(azimuth);
			var de = deltaLength * sin + deltaRight * cos;
			var dn = deltaLength * cos - deltaRight * sin;

			return FromDeltaENH(de, dn, deltaUp);
		}

		/// <summary>
		/// Returns the position difference between two offsets by <paramref name="measurement"/> direction.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="offsetA">The offset a.</param>
		/// <param name="offsetB">The offset b.</param>
		public static PositionDifference FromDeltaOffset(Tps.ITPSMeasurement measurement, IOffset offsetA, IOffset offsetB)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}

			if (offsetA.IsUndefinedOrZero())
			{
				return FromDeltaOffset(measurement, offsetB.Length, offsetB.Right, offsetB.Up);
			}

			if (offsetB.IsUndefinedOrZero())
			{
				return FromDeltaOffset(measurement, -offsetA.Length, -offsetA.Right, -offsetA.Up);
			}

			return FromDeltaOffset(measurement, offsetB.Length - offsetA.Length, offsetB.Right - offsetA.Right, offsetB.Up - offsetA.Up);
		}

		/// <summary>
		/// Returns the position difference created from an offset by <paramref name="measurement"/> direction.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="offset">The offset.</param>
		public static PositionDifference FromOffset(Tps.ITPSMeasurement measurement, IOffset offset)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}

			if (offset.IsUndefinedOrZero())
			{
				return PositionDifference.Zero;
			}
			return FromDeltaOffset(measurement, offset.Length, offset.Right, offset.Up);
		}

		#region Constructor
		public PositionDifference()
		{			
			dX = double.NaN;
			dY = double.NaN;
			dZ = double.NaN;
			azimuth = double.NaN;
			verticalAngle = double.NaN;
			slopeDistance = double.NaN;
			horizontalDistance = double.NaN;
			heightDifference = double.NaN;
			cRS = new CoordinateReferenceSystem();
		}

		public PositionDifference(IPositionDifference other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			
			dX = double.NaN;
			dY = double.NaN;
			dZ = double.NaN;
			azimuth = double.NaN;
			verticalAngle = double.NaN;
			slopeDistance = double.NaN;
			horizontalDistance = double.NaN;
			heightDifference = double.NaN;
			cRS = new CoordinateReferenceSystem();
			
			DX = other.DX;
			DY = other.DY;
			DZ = other.DZ;
			Azimuth = other.Azimuth;
			VerticalAngle = other.VerticalAngle;
			SlopeDistance = other.SlopeDistance;
			HorizontalDistance = other.HorizontalDistance;
			HeightDifference = other.HeightDifference;
			DimensionDifference = other.DimensionDifference;
			CRS = other.CRS != null ? new CoordinateReferenceSystem(other.CRS) : null;
		}

		public PositionDifference(PositionDifference other)
		{
			dX = double.NaN;
			dY = double.NaN;
			dZ = double.NaN;
			azimuth = double.NaN;
			verticalAngle = double.NaN;
			slopeDistance = double.NaN;
			horizontalDistance = double.NaN;
			heightDifference = double.NaN;
			cRS = new CoordinateReferenceSystem();

			CloneFrom(other);
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the dimension difference beetween another reference.
		/// </summary>
		public double DX
		{
			get
			{
				return dX;
			}
			set
			{
				ThrowIfReadOnly();
				dX = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the dimension difference beetween another reference.
		/// </summary>
		public double DY
		{
			get
			{
				return dY;
			}
			set
			{
				ThrowIfReadOnly();
				dY = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the dimension difference beetween another reference.
		/// </summary>
		public double DZ
		{
			get
			{
				return dZ;
			}
			set
			{
				ThrowIfReadOnly();
				dZ = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the azimuth of the <see cref="IPositionDifference"/>.
		/// </summary>
		public double Azimuth
		{
			get
			{
				return azimuth;
			}
			set
			{
				ThrowIfReadOnly();
				Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);
				azimuth = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the vertical angle of the <see cref="IPositionDifference"/>.
		/// </summary>
		public double VerticalAngle
		{
			get
			{
				return verticalAngle;
			}
			set
			{
				ThrowIfReadOnly();
				Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);
				verticalAngle = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the slope distance of the <see cref="IPositionDifference"/>.
		/// </summary>
		public double SlopeDistance
		{
			get
			{
				return slopeDistance;
			}
			set
			{
				ThrowIfReadOnly();
				Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				slopeDistance = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the horizonatal distance of the <see cref="IPositionDifference"/>.
		/// </summary>
		public double HorizontalDistance
		{
			get
			{
				return horizontalDistance;
			}
			set
			{
				ThrowIfReadOnly();
				Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				horizontalDistance = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the height difference of the <see cref="IPositionDifference"/>.
		/// </summary>
		public double HeightDifference
		{
			get
			{
				return heightDifference;
			}
			set
			{
				ThrowIfReadOnly();
				heightDifference = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the value which indicates the <see cref="DimensionKind"/> of the <see cref="IPositionDifference"/>.
		/// </summary>
		public DimensionKind DimensionDifference
		{
			get
			{
				return dimensionDifference;
			}
			set
			{
				ThrowIfReadOnly();
				dimensionDifference = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the CRS of the current <see cref="IPositionDifference"/>.
		/// </summary>
		public ICoordinateReferenceSystem CRS
		{
			get
			{
				return cRS;
			}
			set
			{
				ThrowIfReadOnly();
				Alrinor.Sprout.Model.Constraints.NotNullConstraint.ThrowIfNotSatisfied(value);
				cRS = value;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Determines whether the specified object is equal to the <see cref="PositionDifference"/>.
		/// </summary>
		/// <param name="other">The object to compare with the <see cref="PositionDifference"/>.</param>
		/// <returns>True, if the specified object is equal to the current <see cref="PositionDifference"/> object. Otherwise False.</returns>
		public bool Equals(PositionDifference other)
		{
			if (other == null || !other.GetType().Equals(this.GetType()))
			{
				return false;
			}
			
			return EqualsBuilder.AreEqual(this, other);
		}
		
		/// <summary>
		/// Determines whether the specified object is equal to the <see cref="PositionDifference"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the <see cref="PositionDifference"/>.</param>
		/// <returns>True, if the specified object is equal to the current <see cref="PositionDifference"/> object. Otherwise False.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as PositionDifference);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the <see cref="PositionDifference"/>.
		/// </summary>
		/// <param name="other">The object to compare with the <see cref="PositionDifference"/>.</param>
		/// <returns>True, if the specified object is equal to the current <see cref="PositionDifference"/> object. Otherwise False.</returns>
		public bool Equals(IPositionDifference other)
		{
			return PositionDifferenceMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Returns the hash code of the <see cref="PositionDifference"/>.
		/// </summary>
		/// <returns>A hash code for the current <see cref="PositionDifference"/>.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>
		/// Brings the object into an unmodifiable state. Unlike a constant object, the object itself is not modifiable - except by underlying mechanisms.
		/// </summary>
		/// <returns>An unmodifiable instance of the current object.</returns>
		public PositionDifference AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Brings the object into the constant state.
		/// </summary>
		/// <returns>A constant instance of the current object.</returns>
		public PositionDifference AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		/// <summary>
		/// Creates a new modifiable shallow copy of the current object.
		/// </summary>
		/// <returns>A new instance of the current object that is structurally equal but modifiable.</returns>
		public PositionDifference CreateWritableClone()
		{
			return new PositionDifference(this);
		}
		#endregion
	}
}
#pragma warning restore 0169, 1591
