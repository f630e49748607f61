/*
 * Declares runtime-callable wrapper classes for seven COM enumerator coclasses, so managed code
 * can create and walk them. Each class has ComImport, a fixed Guid and no class interface of its
 * own, and every member is an extern InternalCall body that the runtime forwards to the underlying
 * COM object. Each class repeats the same layout: Next (element as a VARIANT), Skip, Reset, a
 * typed Clone, and NextEx (a typed element). A restricted GetEnumerator plus explicit IEnumVARIANT
 * members let foreach and late-bound callers use the same object. Position is held by the COM
 * object, so these calls share one cursor.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace EvraVan
{
	/// <summary>
	/// Wrapper for the class-ID enumerator coclass; its Guid is the CLSID the runtime activates
	/// when this class is constructed with new, so it must match the registered server exactly.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1D5C4A69-E3DD-42A1-BB72-082708D5C800")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public class CyEnumClsIdClass : ICyEnumClsId, CyEnumClsId, IEnumVARIANT, IEnumerable
	{
		/// <summary>
		/// Requests up to nReq items and returns them packed in one VARIANT, marshaled as object;
		/// pNumRet tells how many the COM side actually supplied, so callers should read it instead
		/// of assuming nReq.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pDb, out uint pNumRet);

		/// <summary>
		/// Moves the shared cursor forward by nSkip without returning items; later Next, NextEx and
		/// enumerator calls start from the new position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		/// <summary>
		/// Puts the shared cursor back at the start, so a later Next or NextEx begins from the
		/// first item again.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		/// <summary>
		/// Returns the copy through the typed enumerator interface; the overload taking out
		/// IEnumerator below returns the same kind of copy wrapped for managed enumeration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumClsId Clone();

		/// <summary>
		/// Unlike the other six classes, NextEx here yields an int through pDb rather than an
		/// interface, so the typed fetch returns a plain number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, out int pDb, out uint pNumRet);

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM slot that COM collections use for enumeration;
		/// the restricted flag hides it from type browsers, and the custom marshaler converts the
		/// returned IEnumVARIANT into an IEnumerator so C# foreach works on this object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// Implemented explicitly because it takes ref object where the public Next takes out
		/// object; it is reached only through an IEnumVARIANT reference, for example by callers
		/// that enumerate generically.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		/// <summary>
		/// Explicit form of Skip for callers holding IEnumVARIANT; it is kept apart from the public
		/// Skip, which carries DispId 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		/// <summary>
		/// Explicit Reset for IEnumVARIANT callers; both Reset forms act on the same COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		/// <summary>
		/// Overload of Clone told apart by its out parameter; the custom marshaler wraps the cloned
		/// COM enumerator as an IEnumerator, matching GetEnumerator's marshaling.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}

	/// <summary>
	/// Annotation enumerator wrapper with the same member layout as the class-ID wrapper; only its
	/// CLSID, typed Clone result and NextEx element type differ.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("0211D232-9B14-475E-B78B-6EC0C6BA3307")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public class CyEnumAnnotationClass : ICyEnumAnnotation, CyEnumAnnotation, IEnumVARIANT, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumAnnotation Clone();

		/// <summary>
		/// Hands the element back as a CyGenericAnnotation interface instead of a VARIANT, so the
		/// caller needs no cast from object; pNumRet still reports the count supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out CyGenericAnnotation ppObj, out uint pNumRet);

		/// <summary>
		/// Same restricted DISPID_NEWENUM enumerator as in the other classes; the attribute order
		/// is different but has no effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}

	/// <summary>
	/// Wrapper for the auxiliary-component enumerator coclass; unlike its neighbours, NextEx
	/// returns the ICyAuxComponent interface type directly rather than a coclass-style interface.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8BC5C21C-971B-4F92-A082-FAD2F119B264")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public class CyEnumAuxComponentClass : ICyEnumAuxComponent, CyEnumAuxComponent, IEnumVARIANT, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumAuxComponent Clone();

		/// <summary>
		/// Typed fetch; the marshaler converts the returned COM pointer into an ICyAuxComponent
		/// reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out ICyAuxComponent ppObj, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}

	/// <summary>
	/// Enumerator wrapper whose typed elements are CyComPointCacheBlock objects; Next and the
	/// foreach path yield the same elements as object.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DF490863-364B-4097-A153-E81083E6C220")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public class CyEnumComPointCacheBlockClass : ICyEnumComPointCacheBlock, CyEnumComPointCacheBlock, IEnumVARIANT, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumComPointCacheBlock Clone();

		/// <summary>
		/// Typed fetch returning CyComPointCacheBlock through an interface-marshaled out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out CyComPointCacheBlock ppObj, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}

	/// <summary>
	/// Enumerator wrapper for CyComPointCacheBlockPce elements; it has its own CLSID, separate from
	/// the CyComPointCacheBlock enumerator above, and the two are not interchangeable.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("D00D8FA5-ED2F-43D1-848F-EB33C175E684")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public class CyEnumComPointCacheBlockPceClass : ICyEnumComPointCacheBlockPce, CyEnumComPointCacheBlockPce, IEnumVARIANT, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumComPointCacheBlockPce Clone();

		/// <summary>
		/// Typed fetch yielding CyComPointCacheBlockPce, the element type this enumerator's Clone
		/// result also produces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out CyComPointCacheBlockPce ppObj, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}

	/// <summary>
	/// Enumerator wrapper over CyCwInterferablePoints elements; Guid comes after TypeLibType here,
	/// which does not change the CLSID or behaviour.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("1091FB66-FC7A-45B7-9FBA-17871443DF85")]
	[ComVisible(true)]
	public class CyEnumCwInterferablePointsClass : ICyEnumCwInterferablePoints, CyEnumCwInterferablePoints, IEnumVARIANT, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumCwInterferablePoints Clone();

		/// <summary>
		/// Typed fetch yielding a CyCwInterferablePoints interface reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out CyCwInterferablePoints ppObj, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}

	/// <summary>
	/// Enumerator wrapper over CyCwInterferenceSet elements, with the same cursor-sharing rules as
	/// the other six classes.
	/// </summary>
	[ComImport]
	[Guid("59A6520B-F361-42BD-BEF5-C62A8554F07C")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CyEnumCwInterferenceSetClass : ICyEnumCwInterferenceSet, CyEnumCwInterferenceSet, IEnumVARIANT, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Skip([In] uint nSkip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CyEnumCwInterferenceSet Clone();

		/// <summary>
		/// Typed fetch yielding a CyCwInterferenceSet interface reference; mixing it with Next
		/// advances the same cursor.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out CyCwInterferenceSet ppObj, out uint pNumRet);

		/// <summary>
		/// Lets foreach iterate the interference sets; each iteration pulls from the COM cursor, so
		/// call Reset first if the enumerator has already been partly read.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Next([In] uint celt, [In][MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IEnumVARIANT.Reset();

		/// <summary>
		/// Clone variant returning IEnumerator for managed iteration over a copy, leaving this
		/// object's own cursor where it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
	}
}
