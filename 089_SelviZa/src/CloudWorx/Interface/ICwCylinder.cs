using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// A cylinder <see cref="ICwSurface"/>.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb704ed-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCylinder : ICwCappable, ICwSurface, ICwGeometricObj
	{
		/// <summary>Radius of the cylinder.</summary>
		double Radius { get; }

		/// <summary>Length in z direction.</summary>
		double Height { get; }
	}
}
