using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Manages the set of clippings used for view limit boxes and point cloud clippings.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7044d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClippingManager
	{
		/// <summary>The number of clippings hold by this class.</summary>
		int Count
		{
			// Count is the number of groups, so the indexer and DeleteAt accept indices from 0 to
			// Count minus 1.
			get;
		}

		/// <summary>Index of the active clipping volume.</summary>
		int Active
		{
			// Active is an index into this manager's list of groups. Deleting or clearing groups
			// can leave it pointing past the end.
			get;
			set;
		}

		/// <summary>
		/// Access to clipping by index.
		/// </summary>
		ICwClippingGroup this[int p_index]
		{
			// The indexer returns a whole group rather than a single clipping, so enable and
			// inverse flags are handled through that group.
			get;
		}

		/// <summary>
		/// Create a new group for clippings.
		/// </summary>
		/// <returns>The new clipping group.</returns>
		ICwClippingGroup CreateGroup();

		/// <summary>
		/// Add new clipping group to register.
		/// </summary>
		/// <param name="p_clippings">The clipping to add.</param>
		void Add(ICwClippingGroup p_clippings);

		/// <summary>
		/// Remove clipping from register at given index.
		/// </summary>
		/// <param name="p_index">Index of the wanted clipping.</param>
		void DeleteAt(int p_index);

		/// <summary>
		/// Empty the manager to no clipping groups existing.
		/// </summary>
		void Clear();

		/// <summary>
		/// Clouldworx internal use only.
		/// </summary>
		void SetActive(int i, bool bForRead);
	}
}
