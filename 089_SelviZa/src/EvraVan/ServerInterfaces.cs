// The point-cloud server's type-library declarations that the interop files beside this one
// refer to but do not hold, written from their callers. No COM server runs here.
namespace EvraVan
{
using System.Runtime.InteropServices;

/// <summary>
/// A viewport of the server.
/// </summary>
public interface ICyViewport
{
    void Close();
    void _InternalDetachPointer();
}

/// <summary>
/// A viewport that renders the server's scene graph.
/// </summary>
public interface ICySceneGraphViewport
{
    void Close();
    void _InternalDetachPointer();
    void AsyncRender();
}

/// <summary>
/// The model-space viewport.
/// </summary>
public interface ICyModelSpaceViewport
{
    void Close();
    void _InternalDetachPointer();
    void AsyncRender();
}

/// <summary>
/// Hands out the preferred builder interface for a function id.
/// </summary>
public interface ICyModuleMgr
{
    CyViewportBuilder GetPreferredIfc([In, MarshalAs(UnmanagedType.Struct)] ref object funcId);
}

/// <summary>
/// Watches database objects and reports their changes to the notification sinks.
/// </summary>
public interface ICyNotifier
{
    void WatchObject([In, MarshalAs(UnmanagedType.Struct)] ref object SCyDbRef_pDbRef, [In] int nType);
    void UnwatchObject([In, MarshalAs(UnmanagedType.Struct)] ref object SCyDbRef_pDbRef, [In] int nType);
    void UnwatchAllObjects();
    void WatchObjectEx([In] ref S_CyDbRef pDbRef, [In] int nType);
    void UnwatchObjectEx([In] ref S_CyDbRef pDbRef, [In] int nType);
}

/// <summary>
/// Sink told of a change to a database object.
/// </summary>
public interface ICyNotificationSink
{
    void OnNotify(object objDatabase, int nMessage);
}

/// <summary>
/// Sink told of a change to a database object, by its typed reference.
/// </summary>
public interface ICyNotificationSinkEx
{
    void OnNotify(ref S_CyDbRef A_1, int A_2);
}

public delegate void ICyNotificationSink_OnNotifyEventHandler(object objDatabase, int nMessage);

public delegate void ICyNotificationSinkEx_OnNotifyEventHandler(ref S_CyDbRef A_1, int A_2);

/// <summary>
/// Subscription to the ICyNotificationSink source interface.
/// </summary>
public interface ICyNotificationSink_Event
{
    void add_OnNotify(ICyNotificationSink_OnNotifyEventHandler handler);
    void remove_OnNotify(ICyNotificationSink_OnNotifyEventHandler handler);
}

/// <summary>
/// Subscription to the ICyNotificationSinkEx source interface.
/// </summary>
public interface ICyNotificationSinkEx_Event
{
    void add_OnNotify(ICyNotificationSinkEx_OnNotifyEventHandler handler);
    void remove_OnNotify(ICyNotificationSinkEx_OnNotifyEventHandler handler);
}

/// <summary>
/// An item of a selection.
/// </summary>
public interface ICySelectionItem
{
}

/// <summary>
/// A database object of the server.
/// </summary>
public interface ICyDbObj
{
    string Name { get; set; }
    bool IsTemporary { get; }
    bool IsToBeDeleted { get; }
    S_CyGuid UniqueIdEx { get; }
    S_CyDbRef WrapperRefEx { get; }
    ICyEnumHierRefs RelativeRefsEx([In] int relation, [In] int clsId, [In, MarshalAs(UnmanagedType.Struct)] ref object filter);
    void AddDescendant([In, MarshalAs(UnmanagedType.IUnknown)] object descendant);
    void RemoveDescendant([In, MarshalAs(UnmanagedType.IUnknown)] object descendant);
}

/// <summary>
/// An auxiliary component of the server.
/// </summary>
public interface ICyAuxComponent
{
}

/// <summary>
/// Reference to a database object: its class, point class, database and 64-bit id in two halves.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
[ComVisible(true)]
public struct S_CyDbRef
{
    public int mLow;
    public int mHigh;
    public int mClsId;
    public int mPtClsId;
    public int mDbId;
}

/// <summary>
/// Identifier of a database.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
[ComVisible(true)]
public struct S_CyDbId
{
    public int mDbId;
}

/// <summary>
/// A viewing frustum: view point and direction, image plane with its basis and window, front and
/// rear clipping planes, orthographic scale and flags.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
[ComVisible(true)]
public struct S_CyFrustum3d
{
    public double mViewPtDx, mViewPtDy, mViewPtDz;
    public double mViewDx, mViewDy, mViewDz;
    public double mPxOrigin, mPyOrigin, mPzOrigin;
    public double mDxNorm, mDyNorm, mDzNorm;
    public double mBasisDx, mBasisDy, mBasisDz;
    public double mUMin, mUMax, mVMin, mVMax;
    public double mFcPxOrigin, mFcPyOrigin, mFcPzOrigin;
    public double mFcDxNorm, mFcDyNorm, mFcDzNorm;
    public double mRcPxOrigin, mRcPyOrigin, mRcPzOrigin;
    public double mRcDxNorm, mRcDyNorm, mRcDzNorm;
    public double mOrthoScale;
    public int mFlags;
}
}
