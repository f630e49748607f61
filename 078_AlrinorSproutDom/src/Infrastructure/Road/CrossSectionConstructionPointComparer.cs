using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Linq.Expressions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
	/// <summary>
	/// Represents a comparer for <see cref="ICrossSectionConstructionPoint"/>.
	/// </summary>
	[ global::System.SerializableAttribute()]
	public sealed class CrossSectionConstructionPointComparer : IEqualityComparer<ICrossSectionConstructionPoint>
	{
		#region Fields
		
		/// <summary>
		/// The default comparer is built lazily on first use of Default.
		/// </summary>
		[NonSerialized]
		private static readonly Lazy<CrossSectionConstructionPointComparer> InstanceFactory = new Lazy<CrossSectionConstructionPointComparer>(() => new CrossSectionConstructionPointComparer());

		/// <summary>
		/// Hash codes round coordinates to this many decimals, so points that compare equal within
		/// the tolerance can share a hash.
		/// </summary>
		private readonly int hashCodeDecimalPlaces;
		private readonly double maximumError;
		#endregion
		
		#region Construction
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CrossSectionConstructionPointComparer"/> class.
		/// </summary>
		/// <param name="maximumError">The maximum allowed distance between compared points.</param>
		public CrossSectionConstructionPointComparer(double maximumError)
		{
			// The negated test also rejects NaN, which fails every comparison.
			if (!(maximumError > 0)) throw new ArgumentException("Maximum error must be positive", nameof(maximumError));
			this.maximumError = maximumError;
			// Rounding for hashing is set by ten times the tolerance, which is coarser than the
			// equality test itself.
			hashCodeDecimalPlaces = MathPrecision.GetDecimalPlacesForHashCode(10.0 * maximumError);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CrossSectionConstructionPointComparer"/> class.
		/// </summary>
		public CrossSectionConstructionPointComparer()
			: this(1e-05)
		{ }
		#endregion

		#region Properties
		
		/// <summary>
		/// Gets the default instance of the <see cref="CrossSectionConstructionPointComparer"/> class.
		/// </summary>
		/// <value>An instance of the <see cref="CrossSectionConstructionPointComparer"/> class initialized with the default maximum error.</value>
		public static CrossSectionConstructionPointComparer Default
		{
			get { return InstanceFactory.Value; }
		}
		
		#endregion
		
		#region IEqualityComparer<ICrossSectionConstructionPoint> implementation

		/// <inheritdoc/>
		public bool Equals(ICrossSectionConstructionPoint x, ICrossSectionConstructionPoint y)
		{
			return AreEqual(x, y);
		}

		/// <inheritdoc/>
		public int GetHashCode(ICrossSectionConstructionPoint obj)
		{
			// A null point hashes to 0, which is consistent with two nulls comparing equal.
			if (obj == null) return 0;
			unchecked
			{
				// A null Name adds nothing, and the running value then becomes 0 once it is
				// multiplied by 29.
				var result = obj.Name?.GetHashCode();
				if (result.HasValue)
					result = (17 * 23) + result;
				result = (result.GetValueOrDefault() * 29);

				var num2 = obj.Description?.GetHashCode();
				// A null Description resets the running value, so the Name part is dropped and
				// only Slope and Position count.
				if (num2.HasValue)
					result = result.GetValueOrDefault() + num2.Value;
				else
					result = null;

				// Unchecked arithmetic lets the multiply-and-add steps wrap on overflow instead of
				// throwing.
				return ((result.GetValueOrDefault() * 37) 
					+ obj.Slope.GetHashCodeInDecimalPlaces(hashCodeDecimalPlaces)) * 17
					+ obj.Position.GetHashCodeInDecimalPlaces(hashCodeDecimalPlaces);
			}
		}
		#endregion

		#region Methods

		private bool AreEqual(ICrossSectionConstructionPoint x, ICrossSectionConstructionPoint y)
		{
			// Reference equality also covers two nulls.
			if (x == y) return true;
			if (x == null || y == null) return false;
			// Name and Description are compared exactly and by ordinal value, with no tolerance.
			if (!string.Equals(x.Name, y.Name)) return false;
			if (!string.Equals(x.Description, y.Description)) return false;
			if (!x.Slope.AlmostEqualNaNAware(y.Slope, maximumError)) return false;
			// The ref overload needs a variable, so Position is copied into a local before the
			// comparison.
			var pos = y.Position;
			return x.Position.AlmostEqualNaNAware(ref pos, maximumError);
		}
		#endregion
	}
}
