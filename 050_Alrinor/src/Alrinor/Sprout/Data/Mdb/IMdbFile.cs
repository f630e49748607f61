using System;

namespace Alrinor.Sprout.Data.Mdb
{
	/// <summary>
	/// IMdbFile interface.
	/// </summary>
	public interface IMdbFile : IDisposable
	{
		/// <summary>
		/// Imports the mdb file into the data context.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <returns>The import result.</returns>
		ImportResult Import(DataContext context);
	}
}
