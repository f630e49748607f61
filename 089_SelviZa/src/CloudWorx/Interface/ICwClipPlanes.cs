using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// A clipping factory that intersects multiple ICwPlane elements.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70659-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClipPlanes : ICwClipping
	{
		/// <summary>
		/// Access to number of planes actually defining the boundary region.
		/// </summary>
		int NumPlane
		{
			// Valid indices for GetAt run from 0 to NumPlane minus 1.
			get;
		}

		/// <summary>
		/// Get single plane at given index.
		/// </summary>
		/// <param name="i">Index of the wanted plane.</param>
		/// <returns>The clipping plane.</returns>
		ICwPlane GetAt(int i);
	}
}
