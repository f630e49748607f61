/*
 * Point data cursor: Reset takes types and a per-chunk point count, and each MoveNext returns a
 * VARIANT chunk with its point count in pNumPoint.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[Guid("0DBA0D45-4D97-45FC-B60E-268E2C5EFFEE")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyComPointData
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		int Reset([In] int types, [In] int numPointInChunk);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object MoveNext(out int pNumPoint);
	}
}
