using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Circular fence for circle clipping procedures.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70471-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCircularFence : ICwFence, ICwClipping
	{
		/// <summary>The circle center identifies the position in world.</summary>
		CwDouble3D Center { get; }

		/// <summary>Radius of the circular clipping area.</summary>
		double Radius 
		{ 
			// Radius is read-only, like Center. A circular fence has no setters, so a different
			// radius needs a new fence.
			get; 
		}
	}
}
