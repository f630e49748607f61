/*
 * COM collection of ICySelectionItem objects: enumeration through the custom marshaler, positional
 * read via get_ItemEx, VARIANT-based Add, typed AddEx and positional Remove. As a ComImport dual
 * interface its member order defines the vtable, so new members may go only at the end.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("D758B891-4A9F-45CC-8E6B-0312C68CB429")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionSelectionItem : IEnumerable
	{
		[TypeLibFunc(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// SpecialName marks get_ItemEx as an accessor-style method; callers invoke it directly as
		/// a method with an int position.
		/// </summary>
		[DispId(1610743811)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICySelectionItem get_ItemEx([In] int iindex);
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void Remove([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void AddEx([In][MarshalAs(UnmanagedType.Interface)] ICySelectionItem pRefToAdd);
	}
}
