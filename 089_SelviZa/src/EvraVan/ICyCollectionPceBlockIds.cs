/*
 * COM collection of PCE block ids with only enumeration, Add and Remove; unlike the sibling
 * collections it has no indexed getter, so items are read only by enumerating.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("94DB419E-1572-4D6C-BE2D-1B333731BC6C")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionPceBlockIds : IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		/// <summary>
		/// Removes by int position rather than by matching an item.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int idx);
	}
}
