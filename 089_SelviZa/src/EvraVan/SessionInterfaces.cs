// The point-cloud server's session API (session, operation context, licence manager, session
// utilities and the toolkits they hand out), declared as its type-library interfaces and written
// from their callers. The server is a host program that is not in the repo; no COM server runs here.
namespace EvraVan
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The session with the server: application info, the context creator and the licence manager.
/// </summary>
[Guid("BE9933C1-C4C6-4A8F-B0C1-FE484333EC02")]
public interface ICySession
{
    void GetAppInfo(out string appName, out string packageName, out string version, out int buildNum);
    object GetContextCreator();
    ICyLicenseMgr GetLicenseMgr();
}

/// <summary>
/// The server's session coclass. The server is not installed here, so creating it fails as a
/// class that is not registered (REGDB_E_CLASSNOTREG), as CoCreateInstance does on such a machine.
/// </summary>
public class CySessionClass : ICySession
{
    public CySessionClass()
    {
        throw new COMException("Class not registered", unchecked((int)0x80040154));
    }

    public void GetAppInfo(out string appName, out string packageName, out string version, out int buildNum)
    {
        throw new InvalidOperationException();
    }

    public object GetContextCreator()
    {
        throw new InvalidOperationException();
    }

    public ICyLicenseMgr GetLicenseMgr()
    {
        throw new InvalidOperationException();
    }
}

/// <summary>
/// The operation context: transactions, toolkits, database objects and locks.
/// </summary>
[Guid("B31FF9C0-E63D-4C9A-92B4-F84C76271D0D")]
public interface ICyOpContext
{
    object NewTransaction();
    object GetToolkitByName([In, MarshalAs(UnmanagedType.Struct)] ref object toolkitName);
    object GetToolkitByIID([In] ref Guid iid);
    S_CyDbRef GetDbRootEx([In] ref S_CyDbId dbId, [In, MarshalAs(UnmanagedType.Struct)] ref object reserved);
    object GetObjEx([In] ref S_CyDbRef dbRef);
    object GetObjIfcEx([In] ref S_CyDbRef dbRef, [In] ref Guid iid);
    S_CyDbRef GetObjRefByUniqueIdEx([In] ref S_CyDbId dbId, [In] ref S_CyGuid guid);
    bool ObtainLockEx([In] ref S_CyDbRef dbRef, [In] int lockSpec, [In] int options);
    bool ReleaseLockEx([In] ref S_CyDbRef dbRef, [In] int lockSpec);
}

/// <summary>
/// Whether the operation context shows feedback directly to the user.
/// </summary>
public interface ICyOpContextFeedback
{
    void GetAllowDirectFeedback(out bool allow);
    void SetAllowDirectFeedback([In] bool allow);
}

/// <summary>
/// Lock kinds of ICyOpContext.ObtainLockEx; the values of CmLockSpecEnum.
/// </summary>
public enum ICyOpContext_LockSpec
{
    CY_LS_READ_LOCK = 1,
    CY_LS_WRITE_LOCK = 2,
    CY_LS_DELETE_LOCK = 3,
    CY_LS_STRICT_DELETE_LOCK = 4
}

/// <summary>
/// Options of ICyOpContext.ObtainLockEx.
/// </summary>
public enum ICyOpContext_LockOptions
{
    CY_LO_DEFAULT = 0
}

/// <summary>
/// The server's licence manager: loads, unloads and describes named licences.
/// </summary>
[Guid("431A5FAB-F269-483E-94D0-35B457C66405")]
public interface ICyLicenseMgr
{
    bool LoadLicense([In, MarshalAs(UnmanagedType.Struct)] ref object name, [In, MarshalAs(UnmanagedType.Struct)] ref object version, [In] bool showDialog);
    void UnloadLicense([In, MarshalAs(UnmanagedType.Struct)] ref object name);
    bool IsLicensed([In, MarshalAs(UnmanagedType.Struct)] ref object name);
    bool IsOptional([In, MarshalAs(UnmanagedType.Struct)] ref object name);
    bool IsFloating([In, MarshalAs(UnmanagedType.Struct)] ref object name);
    int GetDaysLeft([In, MarshalAs(UnmanagedType.Struct)] ref object name);
    int GetUsers([In, MarshalAs(UnmanagedType.Struct)] ref object name, out object users, out object computers);
    int CurrentRequestCount { get; }
    int CurrentSuccessCount { get; }
}

/// <summary>
/// The session utilities: program and database locations, databases, managers and viewers.
/// </summary>
[Guid("68EFDCCD-9774-4283-B43C-4BFB43F279FF")]
public interface ICySessionUtils
{
    object ExecutableDir { get; }
    object programName { get; }
    object programVersion { get; }
    object DbDir { get; }
    object LocalServerName { get; }
    S_CyDbRef UserAccountRefEx { get; }
    object GetPrefsMgrEx([In] int prefsType, [In] ref Guid iid);
    object GetMgr([In] int mgrType);
    object LaunchModelSpaceViewportEx([In] ref S_CyDbRef modelSpaceView);
    void LaunchNavigatorEx(out int hwnd);
    ICyClassRegistry GetClassRegistry();
    void DescribeDatabase([In, MarshalAs(UnmanagedType.Struct)] ref object dbId, out object server, out object dbFileName, out object dbLogicFileName);
    S_CyDbId DbIdFromDbLocationEx([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In, MarshalAs(UnmanagedType.Struct)] ref object server);
    ICyCollectionVariant EnumDatabases();
}

/// <summary>
/// Kinds of preference managers of ICySessionUtils.GetPrefsMgrEx; the values of CmPrefsTypeEnum.
/// </summary>
public enum ICySessionUtils_PrefsType
{
    CY_PT_Units = 2101
}

/// <summary>
/// Kinds of managers of ICySessionUtils.GetMgr; the values of CmManagerTypeEnum.
/// </summary>
public enum ICySessionUtils_MgrType
{
    CY_MT_ModuleMgr = 0,
    CY_MT_ViewerMgr = 1,
    CY_MT_DbConnectionMgr = 2,
    CY_MT_PointCacheMgr = 3,
    CY_MT_UnitsMgr = 4,
    CY_MT_CoordinatesMgr = 5,
    CY_MT_ConstraintFitParamsMgr = 6,
    CY_MT_PointSetOptionsMgr = 7,
    CY_MT_FitterMgr = 8,
    CY_MT_DefaultParamsMgr = 9,
    CY_MT_BubbleViewer = 10
}

/// <summary>
/// Registry of the server's classes.
/// </summary>
[Guid("55EBAD92-4F4D-474D-8EBB-34D1F607A544")]
public interface ICyClassRegistry
{
}

/// <summary>
/// Per-thread settings of the server's work requests.
/// </summary>
[Guid("C9FDF426-628C-49B3-B3A8-01AC37F81701")]
public interface ICyThreadDataUtils
{
    int ContentionDialogMode { get; set; }
    int SuppressUserDialogs { get; set; }
}

/// <summary>
/// The viewer manager: the open viewports.
/// </summary>
[Guid("EB7BF8A6-0D5F-4CAE-ABA3-AF816CAF4B11")]
public interface ICyViewerMgr
{
    ICyCollectionViewport OpenViewports { get; }
}
/// <summary>
/// Model-space tools for scans and their point sets.
/// </summary>
public interface ICyModelSpaceTools
{
    S_CyDbRef FindCorrespondingPointBaseInModelSpaceEx([In] ref S_CyDbRef scanRef);
    bool IsScanPopulatedEx([In] ref S_CyDbRef scanRef, out S_CyDbRef pointSetRef);
    S_CyDbRef ParentScanWorldOfScanEx([In] ref S_CyDbRef scanRef);
    S_CyDbRef PopulateScanEx([In] ref S_CyDbRef scanRef);
    void UnpopulateScanEx([In] ref S_CyDbRef scanRef);
    S_CyDbRef CreateNewViewEx();
}

/// <summary>
/// The database configuration manager of a server.
/// </summary>
[Guid("03CC8C04-DE9C-4102-A005-F7AAD278C12B")]
public interface ICyDbConfigMgr
{
    void InitToServer([In, MarshalAs(UnmanagedType.Struct)] ref object serverName);
    void GetDbNames(out object names);
    object ToPhysical([In, MarshalAs(UnmanagedType.Struct)] ref object logicalName);
    object ToLogical([In, MarshalAs(UnmanagedType.Struct)] ref object physicalName);
    void AddDb([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In, MarshalAs(UnmanagedType.Struct)] ref object physicalName, [In] int options);
    void RemoveDb([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In] int options);
    void DestroyDb([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In] int options);
    void CompactDb([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In] int options);
    void OptimizeDb([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In] int options);
    void SetVisible([In, MarshalAs(UnmanagedType.Struct)] ref object dbName, [In] int show, [In] int options);
    void AdminLogin([In, MarshalAs(UnmanagedType.Struct)] ref object password);
    void GetErrorInfo(out int escapeCode, out int error, out object argument);
    void SetProgressUpdater([In] CyProgressUpdater progress);
    S_CyDbRef ImportFileEx([In, MarshalAs(UnmanagedType.Struct)] ref object file, [In] int options, [In] ref S_CyDbRef db);
}

/// <summary>
/// Receives the progress of a long database operation.
/// </summary>
public interface ICyProgressUpdater
{
}

/// <summary>
/// The server's CyProgressUpdater object, seen through its default interface ICyProgressUpdater.
/// </summary>
public interface CyProgressUpdater : ICyProgressUpdater
{
}

/// <summary>
/// A model space of the server; hands out its toolkits by name.
/// </summary>
[Guid("3E63BC31-2250-4946-A92A-1A219B21E4F6")]
public interface ICyModelSpace : ICyDbObj
{
    object GetToolkitByName([In, MarshalAs(UnmanagedType.Struct)] ref object toolkitName);
    ICyEnumDbRefs Geometry([In, MarshalAs(UnmanagedType.Struct)] ref object types);
    S_CyDbRef ParentScanWorldRefEx { get; }
}

/// <summary>
/// A shortcut to an object of another database: its name, server, database and target.
/// </summary>
[Guid("72153BFC-3849-440E-9802-DE64D207C36E")]
public interface ICyCrossDbRef
{
    object Name { get; }
    object ServerName { get; }
    object dbName { get; }
    S_CyDbRef RefEx { get; }
}

/// <summary>
/// The description of a database that a server holds: its name and root object.
/// </summary>
[Guid("C490053E-4C05-4FF2-80E9-2F63DDE26ECB")]
public interface ICyDbInfo
{
    object Name { get; }
    S_CyDbRef RefEx { get; }
}
}
