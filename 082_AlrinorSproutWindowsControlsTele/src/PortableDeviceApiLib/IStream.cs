namespace PortableDeviceApiLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop interface IStream as the Windows Portable Devices API hands it out; callers cast it
	/// to System.Runtime.InteropServices.ComTypes.IStream, so no method is declared.
	/// </summary>
	[ComImport]
	[Guid("0000000C-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStream
	{
	}
}
