using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
	/// <summary>
	/// Provides an inverted <see cref="IComparer{T}"/> for double values.
	/// </summary>
	internal sealed class InvertedComparer : IComparer<double>
	{
		/// <summary>
		/// Lazy gives one shared, thread-safe instance that is created on first use.
		/// </summary>
		private static readonly Lazy<InvertedComparer> DefaultInstanceField = new Lazy<InvertedComparer>(() => new InvertedComparer());

		/// <summary>
		/// Provides the default instance of the <see cref="InvertedComparer"/> class.
		/// </summary>
		public static InvertedComparer DefaultInstance => DefaultInstanceField.Value;

		/// <summary>
		/// Compares two double with default comparing operators.
		/// </summary>
		/// <param name="x">The first object to compare.</param>
		/// <param name="y">The second object to compare.</param>
		/// <returns></returns>
		public int Compare(double x, double y)
        {
			// Swapping the operands sorts values in descending order, e.g. sorting 1, 3, 2 gives
			// 3, 2, 1. NaN sorts last here instead of first.
			return y.CompareTo(x);
		}
	}
}
