using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Fit a plane or triangle to a point or set of points.
	/// A plane is determined locally, at each point (or spot).
	/// A triangle is one of two possible tangents created from the one or more.
	/// For finds, the triangle with the least total error is correct.
	/// For fits, the best plane is used to determine the tangent triangle.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70431-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFindPatch : ICwFindFromSeed
	{
		/// <summary>
		/// Indicates the shape to use.
		/// </summary>
		PatchResultShape ResultShape
		{
			// ResultShape is write-only, so callers cannot read it back. Set it before Execute or
			// ExecuteAndMonitor.
			set;
		}
	}
}
