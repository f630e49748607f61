using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Enumerator for cells.
	/// Cells are filled with points like the raster.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7052d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCellEnumerator
	{
		/// <summary>Access to current element.</summary>
		CwDouble3D Current { get; }

		/// <summary>Move on one element.</summary>
		/// <returns>True if new element is available false otherwise.</returns>
		bool MoveNext();

		/// <summary>Reset the enumerator to beginning.</summary>
		void Reset();

		/// <summary>Rotation of this patch.</summary>
		CwQuat4D Rotation { get; }

		/// <summary>Size of the grid cell.</summary>
		double CellSize { get; }
	}
}
