using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Helpers for <see cref="Set{Type}"/>.
	/// </summary>
	public static class SetUtils
	{
		public static void SetAdd<T>(Set<T> set, IEnumerable<T> items)
		{
			foreach (T item in items)
				set.Add(item);
		}
	}
}
