using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Fit a plane or triangle to a point or set of points.
	/// A plane is determined from the given pointcloud represented by the points.
	/// A triangle is one of two possible tangents created from the pointcloud.
	/// Note that all tangents go through the three given seed points.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7041d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFitPatch : ICwFitFromPoints
	{
		/// <summary>
		/// Indicates the shape to use.
		/// </summary>
		PatchResultShape ResultShape
		{
			// ResultShape is write-only, like its ICwFindPatch counterpart. Set it before Execute.
			set;
		}
	}
}
