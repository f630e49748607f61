using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Generic fence interface for all clipping cameras.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70475-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFence : ICwClipping
	{
		/// <summary>
		/// Access to the camera interface.
		/// </summary>
		/// <returns>The camera interface corresponding to this fence.</returns>
		ICwCamera GetCamera();

		/// <summary>
		/// Number of clipping vertices.
		/// </summary>
		int VertexCount { get; }

		/// <summary>
		/// Access to clippings points.
		/// </summary>
		/// <param name="p_index">Index of the specified point.</param>
		/// <returns>Access to the wanted clipping point by index.</returns>
		CwDouble3D Vertex(int p_index);
	}
}
