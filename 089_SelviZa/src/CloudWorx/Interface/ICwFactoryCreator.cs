using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>Factory class for all other factories for the OptivisCloud environment.</summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7059d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFactoryCreator
	{
		/// <summary>
		/// GetFactory returns an interface pointer to a different factory.
		/// </summary>
		/// <param name="p_factoryName">The factory name to look for ( e.g. "ClippingFactory", 
		/// "DisplayFactory", "FileIOFactory", "OcWorldFactory").</param>
		/// <returns>Interface pointer to the wanted factory.</returns>
		ICwFactory GetFactory(string p_factoryName);
	}
}
