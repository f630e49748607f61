using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// A set of identifyable objects in which two members with the same id count as one.
	/// </summary>
	public sealed class IdentifyableSet<T> : HashSet<T> where T : Identifyable
	{
		public IdentifyableSet()
			: base(IdentifyableComparer<T>.Instance)
		{
		}

		public IdentifyableSet(IEnumerable<T> items)
			: base(items, IdentifyableComparer<T>.Instance)
		{
		}
	}
}
