using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// <see cref="ICwSurface"/> with possible rounded endcaps.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb704e9-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCappable:  ICwSurface, ICwGeometricObj
	{
		/// <summary>Endcap in w=0.</summary>
		RoundCapType Cap0 
		{ 
			// Cap0 belongs to the end at w=0 and Cap1 to the end at w=1, so the two ends can be
			// capped differently.
			get;  
		}

		/// <summary>Endcap in w=1.</summary>
		RoundCapType Cap1 
		{ 
			// Cones, cylinders and elbows inherit this end-cap setting. It is get-only, so it is
			// fixed when the shape is created.
			get;  
		}
	}
}
