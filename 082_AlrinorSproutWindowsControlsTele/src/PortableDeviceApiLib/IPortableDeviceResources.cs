namespace PortableDeviceApiLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop interface of the Windows Portable Devices API: opens the data streams of device
	/// objects. Declaration order of methods mirrors the native vtable and must not change.
	/// </summary>
	[ComImport]
	[Guid("FD8878AC-D841-4D17-891C-E6829CDB6934")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPortableDeviceResources
	{
		void GetSupportedResources([In, MarshalAs(UnmanagedType.LPWStr)] string pszObjectID, [MarshalAs(UnmanagedType.Interface)] out IPortableDeviceKeyCollection ppKeys);

		void GetResourceAttributes([In, MarshalAs(UnmanagedType.LPWStr)] string pszObjectID, [In] ref _tagpropertykey key, [MarshalAs(UnmanagedType.Interface)] out IPortableDeviceValues ppResourceAttributes);

		void GetStream([In, MarshalAs(UnmanagedType.LPWStr)] string pszObjectID, [In] ref _tagpropertykey key, [In] uint dwMode, [In, Out] ref uint pdwOptimalBufferSize, [MarshalAs(UnmanagedType.Interface)] out IStream ppStream);
	}
}
