/*
 * COM collection of S_CyDbRef values, laid out like the other collections here but holding
 * structs. get_ItemEx returns the struct by value and AddEx takes it by reference, while Add
 * accepts the same item wrapped in a VARIANT.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("0C8346E8-8900-40A7-A3CC-F5016C739534")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionDbRefs : IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(1610743811)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		S_CyDbRef get_ItemEx([In] int iindex);
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void Remove([In] int idx);
		/// <summary>
		/// AddEx is the typed counterpart of Add: the struct passes by reference instead of inside
		/// a VARIANT object.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddEx([In] ref S_CyDbRef pRefToAdd);
	}
}
