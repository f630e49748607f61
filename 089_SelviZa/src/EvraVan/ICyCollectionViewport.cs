/*
 * COM collection of ICyViewport objects: enumerator, Count, typed get_ItemEx, Add, Remove and
 * AddEx. Count is declared between the enumerator and get_ItemEx, and for a ComImport interface
 * that position sets its vtable slot, so moving it shifts every later member.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("CF0C44D6-7059-47C5-AAA5-716B32293DCF")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionViewport : IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		int Count { get; }

		/// <summary>
		/// Returns the viewport as an interface pointer for the given int position; pair it with
		/// Count to walk the collection by index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743811)]
		ICyViewport get_ItemEx([In] int iindex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void AddEx([In][MarshalAs(UnmanagedType.Interface)] ICyViewport pRefToAdd);
	}
}
