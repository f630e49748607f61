namespace PortableDeviceApiLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop interface of the Windows Portable Devices API: a set of property keys, only handed
	/// from one call to the next here, so no method is declared.
	/// </summary>
	[ComImport]
	[Guid("DADA2357-E0AD-492E-98DB-DD61C53BA353")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPortableDeviceKeyCollection
	{
	}
}
