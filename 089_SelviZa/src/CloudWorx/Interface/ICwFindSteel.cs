using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Fit a section of structural steel to a polyline.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7064d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFindSteel : ICwFindFromSeed
	{
		/// <summary>
		/// Set the cross section type, AISC (American){ W,M,L,C,MC,HSS Rects,WT,HSS Circle}.
		/// </summary>
		string SectionType
		{
			// SectionType is a free-form string naming an AISC family. It is write-only, so set it
			// before running the find.
			set;
		}
	}
}
