using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// General interface for all clipping regions.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70439-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClipping 
	{
		/// <summary>Access to the name of the region.</summary>
		string Name
		{
			// Fences, clip planes and other clipping regions all share this one Name.
			// ICwClippingGroup.RenameAt is another way to change it through a group.
			get;
			set;
		}
	}
}
