using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// Takes two modified properties as the same change when they name the same property with equal old and new values.
	/// </summary>
	internal sealed class ModifiedPropertyComparer : IEqualityComparer<ModifiedProperty>
	{
		public static readonly ModifiedPropertyComparer Instance = new ModifiedPropertyComparer();

		public bool Equals(ModifiedProperty x, ModifiedProperty y)
		{
			if (ReferenceEquals(x, y))
				return true;
			if (x == null || y == null)
				return false;
			return Equals(x.Property, y.Property) && Equals(x.OldValue, y.OldValue) && Equals(x.NewValue, y.NewValue);
		}

		public int GetHashCode(ModifiedProperty obj)
		{
			return obj?.Property?.GetHashCode() ?? 0;
		}
	}
}
