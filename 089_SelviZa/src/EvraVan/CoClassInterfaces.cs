// The point-cloud server's type-library declarations that the interop files beside this one
// refer to but do not hold, written from their callers. No COM server runs here.
namespace EvraVan
{
using System.Runtime.InteropServices;

/// <summary>
/// The server's CyEnumClsId coclass, seen through its default interface ICyEnumClsId.
/// </summary>
[CoClass(typeof(CyEnumClsIdClass))]
public interface CyEnumClsId : ICyEnumClsId
{
}

/// <summary>
/// The server's CyEnumAnnotation coclass, seen through its default interface ICyEnumAnnotation.
/// </summary>
[CoClass(typeof(CyEnumAnnotationClass))]
public interface CyEnumAnnotation : ICyEnumAnnotation
{
}

/// <summary>
/// The server's CyEnumAuxComponent coclass, seen through its default interface ICyEnumAuxComponent.
/// </summary>
[CoClass(typeof(CyEnumAuxComponentClass))]
public interface CyEnumAuxComponent : ICyEnumAuxComponent
{
}

/// <summary>
/// The server's CyEnumComPointCacheBlock coclass, seen through its default interface ICyEnumComPointCacheBlock.
/// </summary>
[CoClass(typeof(CyEnumComPointCacheBlockClass))]
public interface CyEnumComPointCacheBlock : ICyEnumComPointCacheBlock
{
}

/// <summary>
/// The server's CyEnumComPointCacheBlockPce coclass, seen through its default interface ICyEnumComPointCacheBlockPce.
/// </summary>
[CoClass(typeof(CyEnumComPointCacheBlockPceClass))]
public interface CyEnumComPointCacheBlockPce : ICyEnumComPointCacheBlockPce
{
}

/// <summary>
/// The server's CyEnumCwInterferablePoints coclass, seen through its default interface ICyEnumCwInterferablePoints.
/// </summary>
[CoClass(typeof(CyEnumCwInterferablePointsClass))]
public interface CyEnumCwInterferablePoints : ICyEnumCwInterferablePoints
{
}

/// <summary>
/// The server's CyEnumCwInterferenceSet coclass, seen through its default interface ICyEnumCwInterferenceSet.
/// </summary>
[CoClass(typeof(CyEnumCwInterferenceSetClass))]
public interface CyEnumCwInterferenceSet : ICyEnumCwInterferenceSet
{
}

/// <summary>
/// The server's CyEnumDbObj coclass, seen through its default interface ICyEnumDbObj.
/// </summary>
public interface CyEnumDbObj : ICyEnumDbObj
{
}

/// <summary>
/// The server's CyEnumDbRefs coclass, seen through its default interface ICyEnumDbRefs.
/// </summary>
public interface CyEnumDbRefs : ICyEnumDbRefs
{
}

/// <summary>
/// The server's CyEnumHierRefs coclass, seen through its default interface ICyEnumHierRefs.
/// </summary>
public interface CyEnumHierRefs : ICyEnumHierRefs
{
}

/// <summary>
/// The server's CyEnumObjTransformPairs coclass, seen through its default interface ICyEnumObjTransformPairs.
/// </summary>
public interface CyEnumObjTransformPairs : ICyEnumObjTransformPairs
{
}

/// <summary>
/// The server's CyEnumParams coclass, seen through its default interface ICyEnumParams.
/// </summary>
public interface CyEnumParams : ICyEnumParams
{
}

/// <summary>
/// The server's CyEnumPceBlockIds coclass, seen through its default interface ICyEnumPceBlockIds.
/// </summary>
public interface CyEnumPceBlockIds : ICyEnumPceBlockIds
{
}

/// <summary>
/// The server's CyEnumPrefsMgrs coclass, seen through its default interface ICyEnumPrefsMgrs.
/// </summary>
public interface CyEnumPrefsMgrs : ICyEnumPrefsMgrs
{
}

/// <summary>
/// The server's CyEnumRegisteredDbs coclass, seen through its default interface ICyEnumRegisteredDbs.
/// </summary>
[CoClass(typeof(CyEnumRegisteredDbsClass))]
public interface CyEnumRegisteredDbs : ICyEnumRegisteredDbs
{
}

/// <summary>
/// The server's CyEnumSelectionItem coclass, seen through its default interface ICyEnumSelectionItem.
/// </summary>
[CoClass(typeof(CyEnumSelectionItemClass))]
public interface CyEnumSelectionItem : ICyEnumSelectionItem
{
}

/// <summary>
/// The server's CyEnumToolkitDesc coclass, seen through its default interface ICyEnumToolkitDesc.
/// </summary>
[CoClass(typeof(CyEnumToolkitDescClass))]
public interface CyEnumToolkitDesc : ICyEnumToolkitDesc
{
}

/// <summary>
/// The server's CyEnumViewport coclass, seen through its default interface ICyEnumViewport.
/// </summary>
[CoClass(typeof(CyEnumViewportClass))]
public interface CyEnumViewport : ICyEnumViewport
{
}

/// <summary>
/// The server's CyCollectionDbRefs coclass, seen through its default interface ICyCollectionDbRefs.
/// </summary>
public interface CyCollectionDbRefs : ICyCollectionDbRefs
{
    int Count { get; }
    S_CyDbRef this[int index] { get; }
}

/// <summary>
/// The server's CyCollectionPceBlockIds coclass, seen through its default interface ICyCollectionPceBlockIds.
/// </summary>
public interface CyCollectionPceBlockIds : ICyCollectionPceBlockIds
{
    int Count { get; }
    object this[int index] { get; }
}

/// <summary>
/// The server's CyComPointCacheBlock coclass, seen through its default interface ICyComPointCacheBlock.
/// </summary>
public interface CyComPointCacheBlock : ICyComPointCacheBlock
{
}

/// <summary>
/// The server's CyComPointCacheBlockPce coclass, seen through its default interface ICyComPointCacheBlockPce.
/// </summary>
public interface CyComPointCacheBlockPce : ICyComPointCacheBlockPce
{
}

/// <summary>
/// The server's CyComPointData coclass, seen through its default interface ICyComPointData.
/// </summary>
public interface CyComPointData : ICyComPointData
{
}

/// <summary>
/// The server's CyComPointQuery coclass, seen through its default interface ICyComPointQuery.
/// </summary>
public interface CyComPointQuery : ICyComPointQuery
{
}

/// <summary>
/// The server's CyComPointViewLodQuery coclass, seen through its default interface ICyComPointViewLodQuery.
/// </summary>
public interface CyComPointViewLodQuery : ICyComPointViewLodQuery
{
}

/// <summary>
/// The server's CyComPointViewQueryPce coclass, seen through its default interface ICyComPointViewQueryPce.
/// </summary>
public interface CyComPointViewQueryPce : ICyComPointViewQueryPce
{
}

/// <summary>
/// The server's CyComSpatialFilter coclass, seen through its default interface ICyComSpatialFilter.
/// </summary>
public interface CyComSpatialFilter : ICyComSpatialFilter
{
}

/// <summary>
/// The server's CyModelSpaceViewport coclass, seen through its default interface ICyModelSpaceViewport.
/// </summary>
[CoClass(typeof(CyModelSpaceViewportClass))]
public interface CyModelSpaceViewport : ICyModelSpaceViewport
{
}

/// <summary>
/// The server's CyModuleMgr coclass, seen through its default interface ICyModuleMgr.
/// </summary>
[CoClass(typeof(CyModuleMgrClass))]
public interface CyModuleMgr : ICyModuleMgr
{
}

/// <summary>
/// The server's CyNotifier coclass, seen through its default interface ICyNotifier.
/// </summary>
[CoClass(typeof(CyNotifierClass))]
public interface CyNotifier : ICyNotifier
{
}

/// <summary>
/// The server's CyToolkitDesc object; the interop files use it only as a type.
/// </summary>
public interface CyToolkitDesc
{
}

/// <summary>
/// The server's CyViewportBuilder object; the interop files use it only as a type.
/// </summary>
public interface CyViewportBuilder
{
}

/// <summary>
/// The server's CyPrefsMgr object; the interop files use it only as a type.
/// </summary>
public interface CyPrefsMgr
{
}

/// <summary>
/// The server's CyParam object; the interop files use it only as a type.
/// </summary>
public interface CyParam
{
}

/// <summary>
/// The server's CyOpContext object; the interop files use it only as a type.
/// </summary>
public interface CyOpContext : ICyOpContext
{
}

/// <summary>
/// The server's CyObjTransformPair object; the interop files use it only as a type.
/// </summary>
public interface CyObjTransformPair : ICyObjTransformPair
{
}

/// <summary>
/// The server's CyGenericAnnotation object; the interop files use it only as a type.
/// </summary>
public interface CyGenericAnnotation
{
}

/// <summary>
/// The server's CyCwInterferablePoints object; the interop files use it only as a type.
/// </summary>
public interface CyCwInterferablePoints
{
}

/// <summary>
/// The server's CyCwInterferenceSet object; the interop files use it only as a type.
/// </summary>
public interface CyCwInterferenceSet
{
}

/// <summary>
/// The server's CyCollectionComPointCacheBlock object; the interop files use it only as a type.
/// </summary>
public interface CyCollectionComPointCacheBlock
{
    int Count { get; }
    ICyComPointCacheBlock this[int index] { get; }
}

/// <summary>
/// The server's CyCollectionComPointCacheBlockPce object; the interop files use it only as a type.
/// </summary>
public interface CyCollectionComPointCacheBlockPce
{
    int Count { get; }
    ICyComPointCacheBlockPce this[int index] { get; }
}
}
