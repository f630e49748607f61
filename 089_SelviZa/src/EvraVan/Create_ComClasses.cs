/*
 * Declares four COM-imported enumerator classes whose methods have no managed bodies, so every
 * call is forwarded by the runtime to the underlying COM object. Each class has the same shape.
 * Next, Skip, Reset and Clone sit at dispatch ids 1 to 4, NextEx sits at id 5, and GetEnumerator
 * sits at DISPID -4, the standard new-enum slot. They differ only in what NextEx hands back.
 * GetEnumerator and the Clone overload use EnumeratorToEnumVariantMarshaler, which bridges between
 * IEnumVARIANT and IEnumerator so C# foreach works over the COM enumerator. The explicit
 * stdole.IEnumVARIANT members give a second, raw route to the same cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvraVan
{
    /// <summary>
    /// Klasse zur Repräsenation der RegisteredDb-Enumeration
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("7030D60A-989E-4BCB-91AA-4FC017214DBC")]
    [ComVisible(true)]
    public class CyEnumRegisteredDbsClass : ICyEnumRegisteredDbs, CyEnumRegisteredDbs, stdole.IEnumVARIANT, IEnumerable
    {
        /// <summary>
        /// The extern modifier with InternalCall on a ComImport class makes the runtime dispatch
        /// this through the COM object. The item arrives as a VARIANT (UnmanagedType.Struct) boxed
        /// into object. pNumRet reports how many items were actually delivered, so callers should
        /// test it rather than assume nReq was met.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pDb, out uint pNumRet);

        /// <summary>
        /// Advances the shared cursor without returning items, so a later Next starts after the
        /// skipped entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Skip([In] uint nSkip);

        /// <summary>
        /// Rewinds the cursor that Next, NextEx and Skip all move.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Reset();

        /// <summary>
        /// The result is marshaled as a COM interface pointer and surfaces as a runtime callable
        /// wrapper typed as CyEnumRegisteredDbs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CyEnumRegisteredDbs Clone();

        /// <summary>
        /// FRestricted keeps this member away from scripting and late-bound callers. Unlike Next,
        /// it fills an S_CyDbId structure instead of a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern void NextEx([In] uint nReq, out S_CyDbId pDbAArray, out uint pNumRet);

        /// <summary>
        /// DISPID -4 marks this as the new-enum member that drives foreach. The custom marshaler
        /// wraps the returned IEnumVARIANT as an IEnumerator, and the marshaler is named by its
        /// assembly-qualified string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// This is reachable only through a cast to stdole.IEnumVARIANT. rgvar is a ref VARIANT
        /// marked [In], unlike the out object of the public Next.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Next([In] uint celt, [In] [MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

        /// <summary>
        /// This is the IEnumVARIANT route to skipping and moves the same cursor as the public Skip.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Skip([In] uint celt);

        /// <summary>
        /// This is the IEnumVARIANT route to rewinding the cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Reset();

        /// <summary>
        /// This overload is told apart from the parameterless Clone only by its out parameter. Here
        /// the copy comes back through the custom marshaler as an IEnumerator rather than as the
        /// typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
    }

    /// <summary>
    /// Klasse zur Repräsentation der SelectionItem-Enumeration
    /// </summary>
    [ComImport]
    [Guid("C3DDAE3D-6927-4F89-9123-1F9B50CCD9BB")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class CyEnumSelectionItemClass : ICyEnumSelectionItem, CyEnumSelectionItem, stdole.IEnumVARIANT, IEnumerable
    {
        /// <summary>
        /// Same contract as the database enumerator, but the item comes back boxed in pParm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

        /// <summary>
        /// Moves the same cursor that Next and NextEx advance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Skip([In] uint nSkip);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Reset();

        /// <summary>
        /// The copy is returned as a CyEnumSelectionItem interface pointer wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CyEnumSelectionItem Clone();

        /// <summary>
        /// This member has no FRestricted flag, so late-bound callers can see it too. It yields
        /// ICySelectionItem directly, which saves unboxing from a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out ICySelectionItem ppObj, out uint pNumRet);

        /// <summary>
        /// The new-enum slot lets foreach iterate selection items via the IEnumVARIANT to
        /// IEnumerator marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The explicit implementation is hidden from the class surface and reached only through
        /// stdole.IEnumVARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Next([In] uint celt, [In] [MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Skip([In] uint celt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Reset();

        /// <summary>
        /// The IEnumVARIANT clone is exposed as an IEnumerator through the custom marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
    }

    /// <summary>
    /// Klasse zur Repräsentation der ToolkitDesc-Enumeration
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8C4CA345-C5B6-44FB-8C01-785314535ADC")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class CyEnumToolkitDescClass : ICyEnumToolkitDesc, CyEnumToolkitDesc, stdole.IEnumVARIANT, IEnumerable
    {
        /// <summary>
        /// This class carries TypeLibTypeFlags.FCanCreate instead of FHidden, so it is marked
        /// creatable. Next still returns each toolkit description boxed in a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Skip([In] uint nSkip);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Reset();

        /// <summary>
        /// The typed clone comes back as a CyToolkitDesc enumerator interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CyEnumToolkitDesc Clone();

        /// <summary>
        /// Hands back the strongly typed CyToolkitDesc interface rather than a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out CyToolkitDesc ppObj, out uint pNumRet);

        /// <summary>
        /// foreach over this class goes through this member and the enumerator marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The raw IEnumVARIANT fetch takes rgvar by ref, distinct from the dispatch Next above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Next([In] uint celt, [In] [MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Skip([In] uint celt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Reset();

        /// <summary>
        /// This overload returns the clone wrapped as an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
    }
    
    /// <summary>
    /// Klasse zur Repräsentation der Viewport-Enumeration
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DB1403CC-EBA9-45B3-AA37-7853C5AAF349")]
    [ComVisible(true)]
    public class CyEnumViewportClass : ICyEnumViewport, CyEnumViewport, stdole.IEnumVARIANT, IEnumerable
    {
        /// <summary>
        /// Viewport enumeration follows the same pattern, with each viewport boxed in pParm. Check
        /// pNumRet for the real count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Skip([In] uint nSkip);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Reset();

        /// <summary>
        /// The copy is returned as a CyEnumViewport interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CyEnumViewport Clone();

        /// <summary>
        /// Yields ICyViewport directly and is visible to late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void NextEx([In] uint nReq, [MarshalAs(UnmanagedType.Interface)] out ICyViewport ppObj, out uint pNumRet);

        /// <summary>
        /// Here DispId precedes TypeLibFunc, but attribute order has no effect, and it is still the
        /// foreach entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Used when the object is handled as a plain stdole.IEnumVARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Next([In] uint celt, [In] [MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Skip([In] uint celt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void stdole.IEnumVARIANT.Reset();

        /// <summary>
        /// Returns the cloned viewport enumerator as an IEnumerator through the custom marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out IEnumerator ppenum);
    }
}
