/*
 * Read-only COM view of a point cache block: GetData returns a VARIANT for three int arguments,
 * and the properties expose stored types, subsumed levels and the base and block ids as S_CyDbRef
 * structs.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[Guid("6854DD55-2DF8-4192-A82E-87B05290BFF2")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyComPointCacheBlock
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetData([In] int pTypeDescriptor, [In] int sBegin, [In] int sSize);

		int StoredTypes { get; }
		int SubsumedLevels { get; }
		S_CyDbRef BaseIdEx { get; }
		S_CyDbRef BlockIdEx { get; }
	}
}
