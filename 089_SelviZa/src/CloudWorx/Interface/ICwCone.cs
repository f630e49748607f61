using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// A cone <see cref="ICwSurface"/>.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb704f1-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCone : ICwCappable, ICwSurface, ICwGeometricObj
	{
		/// <summary>Radius at w==0.</summary>
		double Radius0 { get; }

		/// <summary>Radius at w==1.</summary>
		double Radius1 { get; }

		/// <summary>length in z direction.</summary>
		double Height { get; }
	}
}
