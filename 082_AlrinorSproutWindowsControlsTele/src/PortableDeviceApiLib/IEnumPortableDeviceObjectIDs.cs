/*
 * Declares the COM enumerator of portable device object IDs, imported by GUID as an IUnknown-based
 * embedded interop type exposing only Next.
 */
namespace PortableDeviceApiLib
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport]
	[Guid("10ECE955-CF41-4728-BFA0-41EEDF1BBF19")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeIdentifier]

	public interface IEnumPortableDeviceObjectIDs
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint cObjects, [MarshalAs(UnmanagedType.LPWStr)] out string pObjIDs, [In, Out] ref uint pcFetched);
	}
}
