using System;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Persistence
{
	/// <summary>
	/// Controls the behaviors of a catalog operation unit
	/// </summary>
	[Flags]
	public enum CatalogOperationUnitBehaviors
	{
		/// <summary>
		/// No particular behavior
		/// </summary>
		Default = 0x0,

		/// <summary>
		/// Read only structure for when no modification has to be done
		/// </summary>
		ReadOnly = 0x1,

		/// <summary>
		/// Track changes of nodes and subentities
		/// </summary>
		ChangeTracking = 0x2
	}
}
