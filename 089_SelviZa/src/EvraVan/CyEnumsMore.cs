// The point-cloud server's type-library declarations that the interop files beside this one
// refer to but do not hold, written from their callers. No COM server runs here.
namespace EvraVan
{
using System;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// Enumerator over the server's ClsId items, as its coclass CyEnumClsIdClass implements it.
/// </summary>
public interface ICyEnumClsId : IEnumerable
{
    void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    void Skip([In] uint nSkip);
    void Reset();
    CyEnumClsId Clone();
    void NextEx([In] uint nReq, out int pDb, out uint pNumRet);
}

/// <summary>
/// Enumerator over the server's Annotation items, as its coclass CyEnumAnnotationClass implements it.
/// </summary>
public interface ICyEnumAnnotation : IEnumerable
{
    void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    void Skip([In] uint nSkip);
    void Reset();
    CyEnumAnnotation Clone();
    void NextEx([In] uint nReq, out CyGenericAnnotation ppObj, out uint pNumRet);
}

/// <summary>
/// Enumerator over the server's AuxComponent items, as its coclass CyEnumAuxComponentClass implements it.
/// </summary>
public interface ICyEnumAuxComponent : IEnumerable
{
    void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    void Skip([In] uint nSkip);
    void Reset();
    CyEnumAuxComponent Clone();
    void NextEx([In] uint nReq, out ICyAuxComponent ppObj, out uint pNumRet);
}

/// <summary>
/// Enumerator over the server's ComPointCacheBlock items, as its coclass CyEnumComPointCacheBlockClass implements it.
/// </summary>
public interface ICyEnumComPointCacheBlock : IEnumerable
{
    void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    void Skip([In] uint nSkip);
    void Reset();
    CyEnumComPointCacheBlock Clone();
    void NextEx([In] uint nReq, out CyComPointCacheBlock ppObj, out uint pNumRet);
}

/// <summary>
/// Enumerator over the server's ComPointCacheBlockPce items, as its coclass CyEnumComPointCacheBlockPceClass implements it.
/// </summary>
public interface ICyEnumComPointCacheBlockPce : IEnumerable
{
    void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    void Skip([In] uint nSkip);
    void Reset();
    CyEnumComPointCacheBlockPce Clone();
    void NextEx([In] uint nReq, out CyComPointCacheBlockPce ppObj, out uint pNumRet);
}

/// <summary>
/// Enumerator over the server's CwInterferablePoints items, as its coclass CyEnumCwInterferablePointsClass implements it.
/// </summary>
public interface ICyEnumCwInterferablePoints : IEnumerable
{
    void Next([In] uint nReq, [MarshalAs(UnmanagedType.Struct)] out object pParm, out uint pNumRet);
    void Skip([In] uint nSkip);
    void Reset();
    CyEnumCwInterferablePoints Clone();
    void NextEx([In] uint nReq, out CyCwInterferablePoints ppObj, out uint pNumRet);
}
}
