/*
 * A typed wrapper that forwards to the untyped comparer, so typed and untyped collections agree on
 * identity.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
	/// <summary>Compares identifyable objects of one type by their ids.</summary>
	public sealed class IdentifyableComparer<T> : IEqualityComparer<T> where T : Identifyable
	{
		public static IdentifyableComparer<T> Instance { get; } = new IdentifyableComparer<T>();

		public bool Equals(T x, T y)
		{
			return IdentifyableComparer.Instance.Equals(x, y);
		}

		public int GetHashCode(T obj)
		{
			return IdentifyableComparer.Instance.GetHashCode(obj);
		}
	}
}
