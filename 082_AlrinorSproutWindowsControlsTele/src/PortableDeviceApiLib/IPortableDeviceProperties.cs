namespace PortableDeviceApiLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop interface of the Windows Portable Devices API: reads the properties of device
	/// objects. Declaration order of methods mirrors the native vtable and must not change.
	/// </summary>
	[ComImport]
	[Guid("7F6D695C-03DF-4439-A809-59266BEEE3A6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPortableDeviceProperties
	{
		void GetSupportedProperties([In, MarshalAs(UnmanagedType.LPWStr)] string pszObjectID, [MarshalAs(UnmanagedType.Interface)] out IPortableDeviceKeyCollection ppKeys);

		void GetPropertyAttributes([In, MarshalAs(UnmanagedType.LPWStr)] string pszObjectID, [In] ref _tagpropertykey key, [MarshalAs(UnmanagedType.Interface)] out IPortableDeviceValues ppAttributes);

		void GetValues([In, MarshalAs(UnmanagedType.LPWStr)] string pszObjectID, [In, MarshalAs(UnmanagedType.Interface)] IPortableDeviceKeyCollection pKeys, [MarshalAs(UnmanagedType.Interface)] out IPortableDeviceValues ppValues);
	}
}
