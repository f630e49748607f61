namespace PortableDeviceApiLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop interface IPortableDevice of the Windows Portable Devices API: one opened device.
	/// Declaration order of methods mirrors the native vtable up to the last one called and must not change.
	/// </summary>
	[ComImport]
	[Guid("625E2DF8-6392-4CF0-9AD1-3CFA5F17775C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface PortableDevice
	{
		void Open([In, MarshalAs(UnmanagedType.LPWStr)] string pszPnPDeviceID, [In, MarshalAs(UnmanagedType.Interface)] IPortableDeviceValues pClientInfo);

		void SendCommand([In] uint dwFlags, [In, MarshalAs(UnmanagedType.Interface)] IPortableDeviceValues pParameters, [MarshalAs(UnmanagedType.Interface)] out IPortableDeviceValues ppResults);

		void Content([MarshalAs(UnmanagedType.Interface)] out IPortableDeviceContent ppContent);

		// Capabilities and Cancel hold their vtable slots before Close.
		void Capabilities([MarshalAs(UnmanagedType.Interface)] out object ppCapabilities);

		void Cancel();

		void Close();
	}
}
