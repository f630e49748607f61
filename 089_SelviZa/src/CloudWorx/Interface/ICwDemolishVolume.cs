using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// A demolish volume is a ICwClipping that is composed of other clippings.
	/// Any point in this volume is removed from any further operation.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7065d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwDemolishVolume
	{
		/// <summary>Access to the name of the volume.</summary>
		string Name
		{
			// The volume's Name is separate from the Name of each component clipping.
			get;
			set;
		}

		/// <summary>The number of components used to define this demolish volume.</summary>
		int Count
		{
			// Count bounds the indexer and DeleteAt. GetRangeBox covers all components, whatever
			// this count is.
			get;
		}

		/// <summary>
		/// Access to the component at the specified position.
		/// </summary>
		/// <param name="index">Index of the clipping to work with.</param>
		/// <returns>The clipping at the specified index.</returns>
		ICwClipping this[int index]
		{
			// The indexer is get-only. Components change only through InsertAt, DeleteAt and
			// Clear.
			get;
		}

		/// <summary>
		/// Retrieves the sum of the ranges of all the clippings
		/// that are associated with this demolish volume.
		/// </summary>
		/// <returns>The limit box range of this volume.</returns>
		ICwLimitBox GetRangeBox();

		/// <summary>
		/// Adds a new clipping to the demolish volume.
		/// </summary>
		/// <param name="index">Position to insert the given.</param>
		/// clipping.
		/// <param name="clipping">The new clipping to use.</param>
		void InsertAt(int index, ICwClipping clipping);

		/// <summary>
		/// Removes the specified clipping from the demolish volume.
		/// </summary>
		/// <param name="index">The index of the clipping to remove.</param>
		void DeleteAt(int index);

		/// <summary>
		/// Clears all of the clippings from the demolish volume.
		/// </summary>
		void Clear();
	}
}
