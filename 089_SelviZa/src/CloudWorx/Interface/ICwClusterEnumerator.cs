using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Collection of spatially close points.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70535-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClusterEnumerator
	{
		/// <summary>
		/// Current item.
		/// </summary>
		ICwCluster Current { get; }

		/// <summary>
		/// Advance to the next item.
		/// </summary>
		/// <returns>
		/// True if there is still items in the collection; false otherwise.
		/// </returns>
		bool MoveNext();

		/// <summary>
		/// Reset to first item.
		/// </summary>
		void Reset();
	}
}
