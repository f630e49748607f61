/*
 * Declares three COM-imported classes whose methods have no managed bodies; the runtime forwards
 * each call to the underlying COM object, matching it by interface slot and dispatch ID. The
 * viewport class exposes closing, pointer detachment and asynchronous rendering through several
 * interfaces. The module manager returns a viewport builder for a function identifier. The
 * notifier registers database references to watch and raises notifications through two event
 * source interfaces, and it is the only class marked creatable in its type library.
 */
namespace EvraVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("31BAE820-CE8E-434C-B8C8-BB0E6226C957"), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(true)]
    public class CyModelSpaceViewportClass : ICyModelSpaceViewport, CyModelSpaceViewport, ICyViewport, ICySceneGraphViewport
    {
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();

        /// <summary>
        /// Flagged restricted, so late-bound and scripting clients do not see it in the type
        /// library.
        /// </summary>
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern void _InternalDetachPointer();

        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AsyncRender();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICyViewport.Close();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        extern void ICyViewport._InternalDetachPointer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICySceneGraphViewport.Close();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        extern void ICySceneGraphViewport._InternalDetachPointer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICySceneGraphViewport.AsyncRender();
    }

    [ComImport, Guid("4FC8797C-24B4-4A2C-9B6D-DBC25F0A70E4"), TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class CyModuleMgrClass : ICyModuleMgr, CyModuleMgr
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CyViewportBuilder GetPreferredIfc([In, MarshalAs(UnmanagedType.Struct)] ref object funcId);
    }

    /// <summary>
    /// ComSourceInterfaces names both sink interfaces in one null-separated string, so clients can
    /// subscribe to either OnNotify event.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("0093094F-7571-4B4E-9089-5A91339BEE25"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("EvraVan.ICyNotificationSink\0EvraVan.ICyNotificationSinkEx\0"), ComVisible(true)]
    public class CyNotifierClass : ICyNotifier, CyNotifier, ICyNotificationSink_Event, ICyNotificationSinkEx_Event
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WatchObject([In, MarshalAs(UnmanagedType.Struct)] ref object SCyDbRef_pDbRef, [In] int nType);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnwatchObject([In, MarshalAs(UnmanagedType.Struct)] ref object SCyDbRef_pDbRef, [In] int nType);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnwatchAllObjects();

        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WatchObjectEx([In] ref S_CyDbRef pDbRef, [In] int nType);

        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnwatchObjectEx([In] ref S_CyDbRef pDbRef, [In] int nType);

        /// <summary>
        /// These accessor pairs back the OnNotify events of the two sink interfaces; the overloads
        /// differ only by delegate type, so each handler type attaches to its own source interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnNotify(ICyNotificationSink_OnNotifyEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnNotify(ICyNotificationSink_OnNotifyEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnNotify(ICyNotificationSinkEx_OnNotifyEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnNotify(ICyNotificationSinkEx_OnNotifyEventHandler handler);
    }
}
