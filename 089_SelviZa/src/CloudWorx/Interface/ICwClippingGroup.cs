using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Class handling a list of clippings.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70449-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClippingGroup
	{
		/// <summary>Access to the group name.</summary>
		string Name
		{
			// The group's own Name is separate from the names of the clippings it holds. Those are
			// changed with RenameAt.
			get;
			set;
		}

		/// <summary>Number of single clippings hold by this group.</summary>
		int Count
		{
			// Count sets the index range for the indexer and for GetEnable, SetEnable, GetInverse,
			// SetInverse, RenameAt and DeleteAt. InsertAt and DeleteAt change Count.
			get;
		}

		/// <summary>
		/// Access to clipping region given by index.
		/// </summary>
		ICwClipping this[int p_index] { get; }

		/// <summary>
		/// Query if the clipping at index is to be considered in the union calculation or not.
		/// </summary>
		/// <remarks>A higher level class may allow to disable and enable different sub regions, 
		/// this is achieved with these methods.</remarks>
		/// <param name="p_index">Index of the wanted clipping.</param>
		/// <returns>True if it is enabled.</returns>
		bool GetEnable(int p_index);

		/// <summary>
		/// Set enable for clipping at index for union calculation.
		/// </summary>
		/// <remarks>A higher level class may allow to disable and enable different sub regions, 
		/// this is achieved with these methods.</remarks>
		/// <param name="p_index">Index of the clipping to enable or disable.</param>
		/// <param name="p_enabled">The enabling flag to set for this index.</param>
		void SetEnable(int p_index, bool p_enabled);

		/// <summary>
		/// Query if the single clipping is to be considered in the union calculation or set to be cutted out.
		/// </summary>
		/// <remarks>A higher level class may allow to invert the specified sub clips meaning taking the result of a sub clip
		/// and remove it from the total result. this is achieved with these methods.</remarks>
		/// <param name="p_index">Index of the wanted clipping.</param>
		/// <returns>True if it is inverted.</returns>
		bool GetInverse(int p_index);

		/// <summary>
		/// Set inverse for clipping at index for union calculation.
		/// </summary>
		/// <remarks>A higher level class may allow to invert the specified sub clips meaning taking the result of a sub clip
		/// and remove it from the total result. this is achieved with these methods.</remarks>
		/// <param name="p_index">Index of the clipping to disable or enable.</param>
		/// <param name="p_inversed">The inverse flag to set for this index.</param>
		void SetInverse(int p_index, bool p_inversed);

		/// <summary>
		/// Rename clipping at specific index.
		/// </summary>
		/// <param name="p_index">Index of the clipping to rename.</param>
		/// <param name="p_name">The new name of the clipping.</param>
		void RenameAt(int p_index, string p_name);

		/// <summary>
		/// Insert a new clipping.
		/// </summary>
		/// <param name="p_index">Position in the list.</param>
		/// <param name="p_clipping">The new region.</param>
		void InsertAt(int p_index, ICwClipping p_clipping);

		/// <summary>
		/// Remove the clipping at the specified index.
		/// </summary>
		/// <param name="p_index">Index of the region in the list.</param>
		void DeleteAt(int p_index);

		/// <summary>
		/// Clear the handled clipping list.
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
