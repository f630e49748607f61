// The point-cloud server's model-space interfaces (views, point sets, scans, layers, limit boxes,
// cut planes and toolkits), declared as its type-library interfaces and written from their
// callers. The server is a host program that is not in the repo; no COM server runs here.
namespace EvraVan
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A view of a model space: the points, objects and display settings that it shows.
/// </summary>
[Guid("DE9B1553-2644-4D9E-BA29-15CE3A6CCF1B")]
public interface ICyModelSpaceView : ICyDbObj
{
    S_CyRgdBdyTxf CurrentCoordSystemEx { get; }
    S_CyDbRef ExtViewRefMgrRefEx { get; }
    object LayerManager { get; }
    bool UsingLimitBox { get; }
    int IntensityMapColor { get; }
    int IntensityMapMode { get; }
    float IntensityMapMin { get; }
    float IntensityMapMax { get; }
    object GetAuxiliary([In, MarshalAs(UnmanagedType.Struct)] ref object name);
    object GetToolkitByName([In, MarshalAs(UnmanagedType.Struct)] ref object toolkitName);
    S_CyGraphicalRepParams GetGraphicalRepParamsForClassEx([In] int clsId);
    S_CyGraphicalRepParams GetGraphicalRepParamsForObjEx([In] ref S_CyDbRef objRef);
    bool IsClassHidden([In] int clsId);
    bool IsClassUnselectable([In] int clsId);
    void SetClassHidden([In] int clsId, [In] bool hidden);
    int LayerOverrideStateEx([In] ref S_CyDbRef layerRef);
    void SetLayerOverrideStateEx([In] ref S_CyDbRef layerRef, [In] int state);
}

/// <summary>
/// A scan world: the scans registered in one coordinate frame.
/// </summary>
[Guid("2637F913-2490-44E0-A26E-60D12283121C")]
public interface ICyScanWorld : ICyDbObj
{
    ICyEnumObjTransformPairs ContainedScanWorlds { get; }
    ICyEnumObjTransformPairs ScansAndTransforms { get; }
    S_CyRgdBdyTxf DefaultCoordinateSystemEx { get; }
}

/// <summary>
/// A point set of a model space: its name, size, source scan and data.
/// </summary>
[Guid("1533F8A8-3957-4477-B9CB-82E674993BE0")]
public interface ICyPointSet : ICyDbObj
{
    long Size { get; }
    bool HasColors { get; }
    bool HasIntensities { get; }
    S_CyAppearance AppearanceEx { get; }
}

/// <summary>
/// The point set seen through its database interface (the same interface id as ICyPointSet).
/// </summary>
[Guid("1533F8A8-3957-4477-B9CB-82E674993BE0")]
public interface ICyDbPointSet : ICyPointSet
{
    int DataMask { get; }
    S_CyRgdBdyTxf ScannerTransformEx { get; }
    S_CyDbRef SourceScanRefEx { get; }
}

/// <summary>
/// A limit box of a model-space view.
/// </summary>
[Guid("0A1DAE2E-73D7-4F08-8437-0FA6CF74BCBB")]
public interface ICyViewBox : ICyDbObj
{
    S_CyVec3Dbl CenterEx { get; }
    S_CyVec3Dbl Axis1Ex { get; }
    S_CyVec3Dbl Axis2Ex { get; }
    double WidthEx { get; }
    double HeightEx { get; }
    double DepthEx { get; }
}

/// <summary>
/// The limit boxes of a model-space view.
/// </summary>
[Guid("8CBCECB9-BEA2-4349-B2DA-BED8690B6799")]
public interface ICyLimitBoxMgr : ICyDbObj
{
    ICyViewBox DefaultLimitBox { get; }
}

/// <summary>
/// The scan views (scanner positions) of a model-space view.
/// </summary>
[Guid("D07AE0A0-6784-4D69-8FD3-CB293ACDE1ED")]
public interface ICyScanViewMgr : ICyDbObj
{
    int ScannerViewCount { get; }
    S_CyScannerView GetScannerViewEx([In] int index);
    void SetScannerViewEx([In] ref S_CyScannerView view);
    int ScannerViewIndexFromScannerRefEx([In] ref S_CyDbRef scannerRef);
}

/// <summary>
/// A scanner position of a scan view manager.
/// </summary>
[Guid("9656DCC6-EA90-48C4-8629-F62B7DA9CEC3")]
public interface ICyScannerObj : ICyDbObj
{
    object ScannerName { get; }
    int ScannerMake { get; }
    int scannerModel { get; }
    int ScannerAddress { get; }
    double MaxHSweepAngle { get; }
    double MaxVSweepAngle { get; }
    double MinScanDistance { get; }
    double MaxScanDistance { get; }
    S_CyRgdBdyTxf ScannerTransformEx { get; }
    S_CyDbRef ScanWorldRefEx { get; }
}

/// <summary>
/// A scan of a scan world.
/// </summary>
[Guid("ACA3EFEE-AF31-45F6-9FDF-51C6847C27DF")]
public interface ICyScan : ICyDbObj
{
    object ScanParams { get; }
}

/// <summary>
/// The parameters of a scan.
/// </summary>
public interface ICyScanParams : ICyDbObj
{
    int RowCount { get; }
    int ColumnCount { get; }
    double RangeMin { get; }
    double RangeMax { get; }
    S_CyVec2Dbl AngularTargetCoordMinEx { get; }
    S_CyVec2Dbl AngularTargetCoordMaxEx { get; }
}

/// <summary>
/// The layers of a model space.
/// </summary>
[Guid("49792E48-B7D4-46B2-83EE-63F970E9F49B")]
public interface ICyLayerMgr : ICyDbObj
{
    int LayerCount { get; }
    int CurrentLayer { get; }
    object LayerById([In] int id);
}

/// <summary>
/// A layer of a model space.
/// </summary>
[Guid("A4B1CC81-5E9C-4CDE-85C5-4064762073DF")]
public interface ICyLayer : ICyDbObj
{
    S_CyAppearance AppearanceEx { get; }
}

/// <summary>
/// The references of a model-space view to views of other databases.
/// </summary>
[Guid("4CC13311-F540-433C-93FD-0678D3169C58")]
public interface ICyExtViewRefMgr : ICyDbObj
{
}

/// <summary>
/// A reference to a model-space view of another database.
/// </summary>
[Guid("8D2B1DBF-C1DF-4131-AB6C-5F43B07DE05D")]
public interface ICyExtViewRef : ICyDbObj
{
    int Flags { get; }
    object machineName { get; }
    object DbPhysicalName { get; }
    object label { get; }
    S_CyGuid RawViewIdEx { get; }
    S_CyRgdBdyTxf TransformationEx { get; }
}

/// <summary>
/// The cut planes of a model-space view.
/// </summary>
[Guid("27712234-C69A-474E-9397-15F7BFC43F59")]
public interface ICyCutPlaneMgr : ICyDbObj
{
    int ClipStateEx { get; }
    ICyCutPlane DefaultCutPlane { get; }
}

/// <summary>
/// A cut plane (slice) of a model-space view.
/// </summary>
[Guid("14281E10-72F5-4242-87DF-06A5A5669D7A")]
public interface ICyCutPlane : ICyDbObj
{
    S_CyVec3Dbl PlaneOriginEx { get; }
    S_CyVec3Dbl PlaneNormalEx { get; }
    double SliceThicknessEx { get; }
    bool IsVisible { get; }
    bool Frozen { get; }
}

/// <summary>
/// The coordinate systems of a model space.
/// </summary>
[Guid("49B1274E-88CF-40A3-8632-3A3435E1EB28")]
public interface ICyCoordSysMgr : ICyDbObj
{
    int NumCoordSystems { get; }
    S_CyRgdBdyTxf GetCoordSystemEx([In] ref int index, [MarshalAs(UnmanagedType.Struct)] out object name);
}

/// <summary>
/// A database array of bytes.
/// </summary>
[Guid("0540DFCE-DB21-4E9B-9657-4759914EE244")]
public interface ICyDArrayChar : ICyDbObj
{
    int Size { get; }
    object Read([In] int start, [In] int count);
}

/// <summary>
/// An object reference with its transform.
/// </summary>
public interface ICyObjTransformPair
{
    S_CyDbRef ObjRefEx { get; }
    S_CyRgdBdyTxf TransformEx { get; }
}

/// <summary>
/// The server's tool that groups points into clusters.
/// </summary>
public interface ICyPointClusterTool
{
    double DistanceThreshold { get; set; }
    double DensityThreshold { get; set; }
    bool Result { get; }
    int NumberClusters { get; }
    void AddPointSetRefEx([In] ref S_CyDbRef pointSetRef);
    void SetPointViewMgr([In] CyComPointViewMgr pointViewMgr);
    void StartCluster();
    int GetClusterNumberPoints([In] int cluster);
    void GetClusterRangeBoxEx([In] int cluster, out S_CyBbox3d box, out S_CyRgdBdyTxf transform);
    void GetInterferingPoints([In] int cluster, [MarshalAs(UnmanagedType.Struct)] out object points);
}

/// <summary>
/// The server's fitting toolkit, first interface.
/// </summary>
[Guid("93BF2B52-01F3-40F8-AA21-064A20C60C8E")]
public interface ICyCwFittingTools1
{
    bool FindCylinderFromPointsMultipleEx(ref object refs, ref object seeds, ref object clipOrigins, ref object clipNormals, double noise, out S_CyVec3Dbl end1, out S_CyVec3Dbl end2, out double radius);
    bool FindCylinderFromSeedsEx(ref object seeds, out S_CyVec3Dbl end1, out S_CyVec3Dbl end2, out double radius, out double stdDeviation);
    bool ConnectCylinderCenterlines(ref object points, out object newPoints);
}

/// <summary>
/// The server's fitting toolkit, second interface.
/// </summary>
[Guid("0D1A5E82-8610-4719-B2F1-4264A0674732")]
public interface ICyCwFittingTools2
{
    bool FitPatchEx(ref object seeds, int patchType, out S_CyVec3Dbl planeNormal, out object planePoints, out object polygonLengths, out double stdDeviation);
    bool FindPatchEx(ref object refs, ref object seeds, ref object clipOrigins, ref object clipNormals, int patchType, ref object noise, out S_CyVec3Dbl planeNormal, out object planePoints, out object polygonLengths, out double stdDeviation);
    void FitPolylineCurve2d(ref object seeds, bool rigid, double stdDeviation, double curveAccuracy, double intersectionTolerance, double perpendicularTolerance, double angularGridSpacing, double spatialGridSpacing, ref object canvasBox, ref object curvePoints, ref object curvePointTypes);
}

/// <summary>
/// The server's fitting toolkit, third interface.
/// </summary>
[Guid("64BB21DB-7CEB-4EFF-B9C6-A088F6AAAED1")]
public interface ICyCwFittingTools3
{
    bool FindFlangeEx(ref object refs, ref object seeds, ref S_CyVec3Dbl referenceAxis, ref object clipOrigins, ref object clipNormals, double noise, out S_CyVec3Dbl end1, out S_CyVec3Dbl end2, out double radius);
}

/// <summary>
/// The server's fitting toolkit, fourth interface.
/// </summary>
[Guid("22629E53-FE80-4029-A9E5-71B487FD37F1")]
public interface ICyCwFittingTools4
{
    bool FindSteelSection2PEx(ref object refs, ref object seeds, int type, ref object clipOrigins, ref object clipNormals, double noise, out S_CyRgdBdyTxf transform, out object parameters);
    bool FitPointsToSteelSectionEx(ref object seeds, int type, out S_CyRgdBdyTxf transform, out object parameters, out double stdDeviation);
}

/// <summary>
/// The server's interference (clash) tester.
/// </summary>
[Guid("5397F3D2-D45B-4984-91DE-42FA375F6CA1")]
public interface ICyCwInterferenceTester2
{
    void AddCutPlaneEx([In] ref S_CyPlane plane);
    void CheckInterferenceEx([In] ref S_CyDbRef pointSet, [In] ref S_CyRgdBdyTxf transform, [In, MarshalAs(UnmanagedType.Struct)] ref object cxgFile, [In] double minTolerance, [In] double maxTolerance, [In] bool visibleOnly, out S_CyDbRef clashSet, out S_CyDbRef clearSet);
}


/// <summary>
/// The server's panorama (bubble) viewer window.
/// </summary>
[Guid("7530DA3E-9482-4DAA-B89D-F1022A0E7E55")]
public interface ICyBubbleViewport
{
    bool IsOpen { get; }
    bool IsSync { get; set; }
    bool IsVisible { get; set; }
    bool OpenEx([In] ref S_CyDbRef scanWorld, [In] ref S_CyDbRef modelSpaceView, [In] int options);
    bool OpenKeyPlanEx([In] ref S_CyDbRef keyPlan, [In] short options);
    bool Close();
    void CloseKeyPlan();
    void FindKeyPlans(ref object scanWorlds, ref object modelSpaceView, out object keyPlans);
    string PeekMessage();
    string ReadMessage();
}

/// <summary>
/// A transaction of the operation context: its changes are committed or abandoned together.
/// </summary>
[Guid("CD4232AA-2982-4636-8AC1-52A848B6015F")]
public interface ICyTransaction
{
    void Commit();
    void Abort();
}

/// <summary>
/// An axis-aligned box: lower and upper corner.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct S_CyBbox3d
{
    public double mLx, mLy, mLz;
    public double mHx, mHy, mHz;
}

/// <summary>
/// The appearance of an object: its diffuse color as 0x00RRGGBB.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct S_CyAppearance
{
    public int mDiffuseColorXRGB;
}

/// <summary>
/// The server's CyComPointViewMgr object, seen through its default interface ICyComPointViewMgr.
/// </summary>
public interface CyComPointViewMgr : ICyComPointViewMgr
{
}
}
