using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Class handling demolish volumes.
	/// Demolish volumes are volumes of points that are excluded from any further operation.
	/// The manager handles the set of volumes.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70661-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwDemolishManager
	{
		/// <summary>Number of volumes in the demolish collection.</summary>
		int Count 
		{ 
			// Count bounds the indexer, GetEnable, SetEnable, SetAt and DeleteAt to 0 through
			// Count minus 1.
			get; 
		}

		/// <summary>
		/// Access to the volume at the specified index.
		/// </summary>
		/// <param name="index">Index of the wanted demolish volume.</param>
		/// <returns>The demolish volume.</returns>
		ICwDemolishVolume this[int index]
		{
			// The indexer is get-only. Use SetAt to replace a volume in place, or Add to append
			// one.
			get;
		}

		/// <summary>
		/// Query the enabling state of the volume at the specified index.
		/// </summary>
		/// <param name="index">Index of the demolish volume.</param>
		/// <returns>True if it is enabled.</returns>
		bool GetEnable(int index);

		/// <summary>
		/// Enable/Disable the demolish volume at the specified index.
		/// </summary>
		/// <param name="index">Index of the demolish volume to be changed.</param>
		/// <param name="enabled">Flag used to enable/disable this volume.</param>
		void SetEnable(int index, bool enabled);

		/// <summary>
		/// Create a new demolish volume.
		/// </summary>
		/// <remarks>It returns a ICwDemolishVolume that should
		/// be disposed after it is no longer needed.
		/// </remarks>
		/// <returns>The new demolish volume.</returns>
		ICwDemolishVolume NewDemolish();

		/// <summary>
		/// Replace a volume in the set of volumes handled by the manager.
		/// </summary>
		/// <param name="index">Position to set.</param>
		/// <param name="clippings">The demolish volume to set.</param>
		void SetAt(int index, ICwDemolishVolume clippings);

		/// <summary>
		/// Add a demolish volume to the manager.
		/// </summary>
		/// <param name="clippings">The volume to add.</param>
		void Add(ICwDemolishVolume clippings);

		/// <summary>
		/// Remove the volume at the specified index.
		/// </summary>
		/// <param name="index">Index of the volume that is no longer wanted.</param>
		void DeleteAt(int index);

		/// <summary>
		/// Clear the volume set.
		/// </summary>
		void Clear();

		/// <summary>
		/// Clouldworx internal use only.
		/// </summary>
		void BeginModification();

		/// <summary>
		/// Clouldworx internal use only.
		/// </summary>
		void EndModification();
	}
}
