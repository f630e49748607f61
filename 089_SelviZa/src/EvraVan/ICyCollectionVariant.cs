/*
 * COM collection of arbitrary values carried as VARIANTs; it has no typed getter or AddEx, and
 * exposes Count and an int indexer that return plain objects.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Collections;

	[ComImport]
	[Guid("9EED168A-5ADE-451D-89C9-436913D39A8F")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyCollectionVariant : IEnumerable
	{
		[TypeLibFunc(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object refToAdd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Remove([In] int idx);
		int Count { get; }
		/// <summary>
		/// The indexer returns object, so callers cast each element to its actual type.
		/// </summary>
		object this[int index] { get; }
	}
}
