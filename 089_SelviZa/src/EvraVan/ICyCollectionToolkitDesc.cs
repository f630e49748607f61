/*
 * COM collection of CyToolkitDesc objects with the same layout as the other typed collections:
 * enumerator, indexed getter, Add, Remove and typed AddEx, in that fixed vtable order.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("4BED0690-01DB-4E17-9702-7FCC7AA51B30")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionToolkitDesc : IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(1610743811)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		CyToolkitDesc get_ItemEx([In] int iindex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int idx);
		/// <summary>
		/// Takes the item as an interface pointer, whereas Add marshals its object argument as a
		/// VARIANT, so AddEx fits when a CyToolkitDesc is already at hand.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void AddEx([In][MarshalAs(UnmanagedType.Interface)] CyToolkitDesc pDescToAdd);
	}
}
