/*
 * Declares COM-imported enumerator interfaces through which managed code walks collections held by
 * a native component. Each one is found on the native object by its interface ID. Each pairs an
 * untyped Next, which hands items back as VARIANT-marshaled objects, with Skip, Reset and Clone,
 * and most add a typed NextEx. GetEnumerator uses the standard new-enum dispatch ID and is wrapped
 * by the framework's custom marshaler, so C# foreach can drive the native enumerator directly. The
 * interfaces are dual, so member order sets the vtable slots and must stay as declared.
 */
namespace EvraVan
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// The Guid is the interface ID the runtime asks the native object for when a reference is cast to
/// this type, so it must match exactly or the cast fails. TypeLibType 4160 is the dual flag (64)
/// plus the dispatchable flag (4096), so calls can go through the vtable or through IDispatch by
/// DispId.
/// </summary>
[ComImport]
[Guid("DACAF4DA-4C3C-4C0F-92E0-CC1F2A08E81F")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumCwInterferenceSet : System.Collections.IEnumerable
{
    /// <summary>
    /// nReq is how many items are asked for and pNumRet how many came back. Only one out value is
    /// exposed, so the count in pNumRet is what tells the caller whether an item was actually
    /// produced.
    /// </summary>
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    /// <summary>
    /// Clone is typed as the class CyEnumCwInterferenceSet rather than as this interface, so
    /// callers get that type without a cast.
    /// </summary>
    [DispId(4)]
    new CyEnumCwInterferenceSet Clone();
    /// <summary>
    /// NextEx returns the item already typed as CyCwInterferenceSet, which spares the caller the
    /// cast from object that Next requires.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out CyCwInterferenceSet ppObj, out uint pNumRet);
    /// <summary>
    /// DispId -4 is the standard new-enumerator ID. TypeLibFunc 0x0001 marks the member restricted,
    /// which hides it from type-library browsers but still lets it be called. The custom marshaler
    /// turns the native enumerator returned here into a managed IEnumerator, which is what lets
    /// foreach run over this interface.
    /// </summary>
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("B216F568-AD44-4996-A165-012D5A34F682")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumDbObj : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumDbObj Clone();
    /// <summary>
    /// NextEx yields each item as the ICyDbObj interface, so the caller holds a COM interface
    /// reference rather than a class wrapper.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out ICyDbObj ppObj, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("EC8EBD10-C6F8-45F9-AF5D-046A1BCC2FCF")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumDbRefs : System.Collections.IEnumerable
{
    /// <summary>
    /// The out value is a VARIANT-marshaled object even though the items are references; NextEx
    /// below is the typed route to them.
    /// </summary>
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object SCyDbRef_pRelative, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumDbRefs Clone();
    /// <summary>
    /// Unlike the interfaces above, NextEx is restricted here, and it yields an S_CyDbRef value
    /// instead of an object reference.
    /// </summary>
    [DispId(5), TypeLibFunc((short)(0x0001))]
    void NextEx([In] uint nReq, out S_CyDbRef pDbAArray, out uint pNumRet);
    /// <summary>
    /// Count and the indexer follow NextEx here, while ICyEnumHierRefs places them before it.
    /// Declaration order sets vtable slots, so reordering either interface to match the other would
    /// move these members onto different slots.
    /// </summary>
    int Count { get; }
    /// <summary>
    /// The indexer returns a plain object, so callers must cast what it gives back.
    /// </summary>
    object this[int index] { get; }
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("A67EB28E-3E11-483C-9BE4-F88F8144A70F")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumHierRefs : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object SCyHierRef_pRelative, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumHierRefs Clone();
    /// <summary>
    /// Here Count and the indexer come before NextEx, and that order fixes the slot NextEx is
    /// called through.
    /// </summary>
    int Count { get; }
    object this[int index] { get; }
    /// <summary>
    /// This NextEx is restricted and yields an S_CyHierRef value.
    /// </summary>
    [DispId(5), TypeLibFunc((short)(0x0001))]
    void NextEx([In] uint nReq, out S_CyHierRef pDbAArray, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("22213C99-C9F0-48D7-A4C2-9D076A06FAA8")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumObjTransformPairs : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumObjTransformPairs Clone();
    /// <summary>
    /// NextEx yields a CyObjTransformPair, so no cast is needed.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out CyObjTransformPair ppParm, out uint pNumRet);
    /// <summary>
    /// Count is exposed but there is no indexer, so individual pairs are reached only by
    /// enumeration.
    /// </summary>
    int Count { get; }
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("1201F112-43B7-4A8A-8D25-E1A5A897865D")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumParams : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumParams Clone();
    /// <summary>
    /// NextEx returns the item typed as CyParam.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out CyParam ppParm, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("B003D956-4A26-4D51-846F-2BA1491BEA1D")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumPceBlockIds : System.Collections.IEnumerable
{
    /// <summary>
    /// This interface has no NextEx, so items arrive only as object, through Next or through
    /// foreach, and the caller must cast each one.
    /// </summary>
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object SCyPceBlockId_pRelative, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumPceBlockIds Clone();
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("5AF1617B-54EE-41F1-81E9-457F4AEB393F")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumPrefsMgrs : System.Collections.IEnumerable
{
    /// <summary>
    /// pDb receives the item as an object; NextEx below returns the same kind of item typed as
    /// CyPrefsMgr.
    /// </summary>
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pDb, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumPrefsMgrs Clone();
    /// <summary>
    /// NextEx returns the item typed as CyPrefsMgr.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out CyPrefsMgr ppMgr, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("AC315300-F487-4E0D-ABE6-E811AD9B91AB")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumRegisteredDbs : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pDb, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumRegisteredDbs Clone();
    /// <summary>
    /// NextEx is restricted and yields an S_CyDbId value rather than an object reference.
    /// </summary>
    [DispId(5), TypeLibFunc((short)(0x0001))]
    void NextEx([In] uint nReq, out S_CyDbId pDbAArray, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("F28CA803-C227-4BBA-A1A6-275B7E7E888F")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumSelectionItem : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumSelectionItem Clone();
    /// <summary>
    /// NextEx hands back an ICySelectionItem interface reference.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out ICySelectionItem ppObj, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("14D8CDD4-74A3-433F-BCDB-ED7945FBCE0F")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumToolkitDesc : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumToolkitDesc Clone();
    /// <summary>
    /// NextEx returns the item typed as CyToolkitDesc.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out CyToolkitDesc ppObj, out uint pNumRet);
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}



[ComImport]
[Guid("E51EC585-80AF-484D-95D2-17ED58710EE5")]
[TypeLibType((short)4160)]
[ComVisible(true)]
public interface ICyEnumViewport : System.Collections.IEnumerable
{
    [DispId(1)]
    new void Next([In] uint nReq, [Out, MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    [DispId(2)]
    new void Skip([In] uint nSkip);
    [DispId(3)]
    new void Reset();
    [DispId(4)]
    new CyEnumViewport Clone();
    /// <summary>
    /// NextEx hands back an ICyViewport interface reference.
    /// </summary>
    [DispId(5)]
    void NextEx([In] uint nReq, out ICyViewport ppObj, out uint pNumRet);
    /// <summary>
    /// GetEnumerator is the last declared member of every interface here, and moving it would
    /// change its vtable slot.
    /// </summary>
    [DispId(-4), TypeLibFunc((short)(0x0001))]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
}

}
