using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Interface for the fitting of berweiss steel objects to given point cloud.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70651-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFitSteel : ICwFitFromPoints
	{
		/// <summary>
		/// Set the cross section type, AISC (American){ W,M,L,C,MC,HSS Rects,WT,HSS Circle}.
		/// </summary>
		string SectionType
		{
			// SectionType takes the same AISC family strings as ICwFindSteel.SectionType. It is
			// write-only, so set it before Execute.
			set;
		}
	}
}
