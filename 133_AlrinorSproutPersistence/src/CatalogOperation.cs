using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Persistence
{
	// Summary:
	//     List of possible operations executed against a catalog.
	public enum CatalogOperation
	{
		/// <summary>
		/// Zero is the default value of an unassigned field, so it marks an operation that was
		/// never set.
		/// </summary>
		Undefined = 0,
		// Summary:
		//     Get using reference, fetch, find, findmany or get many.
		Get = 1,
		//
		// Summary:
		//     Put.
		Put = 2,
		//
		// Summary:
		//     Put with overwrite.
		PutOverwrite = 3,
        //
        // Summary:
        //     Update entity.
        Update = 4,
		//
		// Summary:
		//     Remove.
		Remove = 5,
	}
}
