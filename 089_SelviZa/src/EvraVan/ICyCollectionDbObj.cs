/*
 * COM collection of ICyDbObj items, bound to a native implementation by GUID; each InternalCall
 * member is a call into COM with no managed body. For a ComImport dual interface the declaration
 * order fixes the vtable layout, so members must not be reordered.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("7DDF9EC9-2898-4205-B4F7-49DF384E18C5")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionDbObj : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard enumerator id; the custom marshaler adapts the returned
		/// IEnumVARIANT so that foreach works.
		/// </summary>
		[TypeLibFunc(1)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICyDbObj get_ItemEx([In] int iindex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void Remove([In] int idx);
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddEx([In][MarshalAs(UnmanagedType.Interface)] ICyDbObj pRefToAdd);
	}
}
