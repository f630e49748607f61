/*
 * Equality of Identifyable objects by their Id alone, with the hash taken from the Id as well.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
	/// <summary>Compares identifyable objects by their ids.</summary>
	public sealed class IdentifyableComparer : IEqualityComparer<Identifyable>
	{
		public static IdentifyableComparer Instance { get; } = new IdentifyableComparer();

		public bool Equals(Identifyable x, Identifyable y)
		{
			// This also treats two nulls as equal.
			if (ReferenceEquals(x, y))
				return true;
			if (x == null || y == null)
				return false;
			return x.Id == y.Id;
		}

		public int GetHashCode(Identifyable obj)
		{
			// A null object or a null Id hashes to 0; equal Ids hash alike, which keeps the hash
			// consistent with Equals.
			return obj?.Id == null ? 0 : obj.Id.GetHashCode();
		}
	}
}
