using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd
{
	/// <summary>
	/// COM interop interface IPortableDeviceManager of the Windows Portable Devices API, declared so that
	/// GetDevices fills a string array of device ids. Declaration order of methods mirrors the native
	/// vtable and must not change.
	/// </summary>
	[ComImport]
	[Guid("A1567595-4C2F-4574-A6FA-ECEF917B9A40")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IExtendedPortableDeviceManager
	{
		void GetDevices([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] pPnPDeviceIDs, [In, Out] ref uint pcPnPDeviceIDs);

		void RefreshDeviceList();
	}
}
