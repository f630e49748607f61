/*
 * PCE form of the point cache block: it has the same GetData call, but the block id comes back as
 * a VARIANT-wrapped object, and there are no base id or level properties.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[Guid("EF3818A6-F05E-4282-BC8A-7C50500EBAAC")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyComPointCacheBlockPce
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetData([In] int pTypeDescriptor, [In] int sBegin, [In] int sSize);

		int StoredTypes { get; }
		[return: MarshalAs(UnmanagedType.Struct)]
		object BlockId { get; }
	}
}
