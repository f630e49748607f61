/*
 * Declares the Windows Portable Devices COM interface for device content. It enumerates child
 * object IDs, obtains property and resource interfaces, and creates objects with or without data.
 * Because it is an IUnknown-based import, the declared method order defines the native vtable
 * slots, so members must not be reordered or have others inserted before them.
 */
namespace PortableDeviceApiLib
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport]
	[Guid("6A96ED84-7C73-4480-9938-BF5AF477D426")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeIdentifier]

	public interface IPortableDeviceContent
	{
		/// <summary>
		/// The parent object ID is passed as a wide string, with an optional filter. The child IDs
		/// come back through the returned enumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnumObjects(
			[In] uint dwFlags,
			[MarshalAs(UnmanagedType.LPWStr), In] string pszParentObjectID,
			[MarshalAs(UnmanagedType.Interface), In] IPortableDeviceValues pFilter,
			[MarshalAs(UnmanagedType.Interface)] out IEnumPortableDeviceObjectIDs ppenum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Properties([MarshalAs(UnmanagedType.Interface)] out IPortableDeviceProperties ppProperties);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Transfer([MarshalAs(UnmanagedType.Interface)] out IPortableDeviceResources ppResources);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateObjectWithPropertiesOnly(
			[MarshalAs(UnmanagedType.Interface), In] IPortableDeviceValues pValues,
			[MarshalAs(UnmanagedType.LPWStr), In, Out] ref string ppszObjectID);

		/// <summary>
		/// ppData receives a stream for writing the object's data. The buffer size and cookie are
		/// in/out values exchanged with the device.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateObjectWithPropertiesAndData(
			[MarshalAs(UnmanagedType.Interface), In] IPortableDeviceValues pValues,
			[MarshalAs(UnmanagedType.Interface)] out IStream ppData,
			[In, Out] ref uint pdwOptimalWriteBufferSize,
			[MarshalAs(UnmanagedType.LPWStr), In, Out] ref string ppszCookie);
	}
}
