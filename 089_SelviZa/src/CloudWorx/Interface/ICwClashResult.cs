using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Results of a clash detection process.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70531-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClashResult
	{
		/// <summary>Flag indicating if the clash is significant.</summary>
		bool IsInterfering { get; }

		/// <summary>Number of clash cluster.</summary>
		int NumberInterferingPoints { get; }

		/// <summary>
		/// Access to the clash cluster.
		/// </summary>
		/// <returns>Enumerator for the interfering clusters.</returns>
		ICwClusterEnumerator GetClusters();
	}
}
