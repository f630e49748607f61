/*
 * Represents one opened model-space view of a Cyclone database and owns the managers built around
 * it, such as point clouds, blocks, clipping and views. It also holds the transform derived from a
 * rigid transform and a scale. Opening either runs the three-argument constructor, which reads
 * everything through ReadFromCycloneDb, or OpenMasterView followed by PostOpenMasterView. IsActive
 * depends on the stored view reference, and every failed read clears it, so later point-cloud
 * checkouts do nothing. The project also numbers point blocks: imp blocks and PCE blocks each get
 * compact integer ids, with a reverse map from id to block id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SelviZa.Licensing;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Cyclone.Com;
using EvraVan;
using SelviZa.CycloneModel.Core;
using System.Reflection;

namespace SelviZa.CloudWorx.Cyclone
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [LicenseProvider(typeof(AuthorizationComponent))]
    public class CmProject : CmDisposable, ICmProject, IModuleLicensing
    {
        #region Fields & Constants
        ///////////////////////////////////////////////////////////////////////
        public string LicenseModuleName
        {
            get
            {
                return "CWSDK";
            }
        }
        /// <summary>
        /// Changed only through Interlocked in the increment and decrement methods, so concurrent
        /// callers each see a distinct new value.
        /// </summary>
        private int _CmReentryCounting = 0;//Cm call back reentry counting
        private CmRigidTxf _Txf = new CmRigidTxf();
        private double _Scale = 1.0;
        private CmTransform _Transform = new CmTransform();
        private CmTransform _InvTransform = new CmTransform();
        ///////////////////////////////////////////////////////////////////////
        readonly CmViewAttributes _ViewAttributes;
        readonly CmPreferences _Preferences;
        readonly CmPointClouds _PointClouds;
        readonly CmPointBlocks _PointBlocks;
        readonly CmLayers _Layers;
        readonly CmCoordinateSystems _CoordinateSystems;
        readonly CmClipManager _ClipManager;
        readonly CmDemolishManager _DemolishManager;
        readonly CmLimitBoxes _LimitBoxes;
        readonly CmCutPlanes _CutPlanes;
        readonly CmHideRegions _HideRegions;
        readonly CmScanWorlds _ScanWorlds;
        readonly CmExtViewRefs _ExtViewRefs;
        readonly CmPointViewMgrs _PointViewManagers;
        readonly CmLodManager _LodManager;
        ICmProgressUpdaterSink _ProgressUpdaterCb;
        /// <summary>
        /// The key pairs a block's database reference with its view, so the same block in two views
        /// gets two ids.
        /// </summary>
        readonly Dictionary<CmBlockIdWithView<CmDbRef>, CmBlockId> _ImpBlockRefToBlockIdMap = new Dictionary<CmBlockIdWithView<CmDbRef>, CmBlockId>();//imp's blockId is the block's dbRef
        readonly CmViews _Views;
        readonly CmHilitPoints _HilitPoints;
        /// <summary>
        /// PCE ids start at PceBlockIdBase, so they stay clear of imp ids numbered from 0 as long
        /// as fewer than 1000000 imp blocks are numbered.
        /// </summary>
        readonly Dictionary<CmBlockIdWithView<CmPceCookie>, CmBlockId> _PceBlockCookieToBlockIdMap = new Dictionary<CmBlockIdWithView<CmPceCookie>, CmBlockId>();//pce's blockId is only number
        /// <summary>
        /// Reverse lookup filled by both GetBlockId methods, so QueryCycloneBlockId resolves either
        /// kind of id.
        /// </summary>
        readonly Dictionary<int, CmBlockId> _IdToCmBlockIdMap = new Dictionary<int, CmBlockId>();
        CmDbRef _ModelSpaceViewRef;
        int _ImpBlockIdCount;
        int _PceBlockIdCount;
        public const int PceBlockIdBase = 1000000;
        /// <summary>
        /// Last point count seen per block id; VerifyPointCountChanges compares against it and then
        /// overwrites it.
        /// </summary>
        readonly Dictionary<int, int> _TempIdToPointCountMap = new Dictionary<int, int>();
        /// <summary>
        /// Used as a set: each key maps to itself.
        /// </summary>
        readonly Dictionary<int, int> _QueryViewIds = new Dictionary<int, int>();
        private bool _Disposed;

        ///////////////////////////////////////////////////////////////////////
        #endregion

        #region Methods
        ///////////////////////////////////////////////////////////////////////
        public CmViewAttributes ViewAttributes { get { return _ViewAttributes; } }
        public CmPreferences Preferences { get { return _Preferences; } }
        public CmPointClouds PointClouds { get { return _PointClouds; } }
        public CmPointBlocks PointBlocks { get { return _PointBlocks; } }
        public CmLayers Layers { get { return _Layers; } }
        public CmCoordinateSystems CoordinateSystems { get { return _CoordinateSystems; } }
        public CmClipManager ClipManager { get { return _ClipManager; } }
        public CmDemolishManager DemolishManager { get { return _DemolishManager; } }
        public CmLimitBoxes LimitBoxes { get { return _LimitBoxes; } }
        public CmCutPlanes CutPlanes { get { return _CutPlanes; } }
        public CmHideRegions HideRegions { get { return _HideRegions; } }
        public CmScanWorlds ScanWorlds { get { return _ScanWorlds; } }
        public CmExtViewRefs ExtViewRefs { get { return _ExtViewRefs; } }
        public CmPointViewMgrs PointViewManagers { get { return _PointViewManagers; } }
        public CmLodManager LodManager { get { return _LodManager; } }

        public CmViews Views { get { return _Views; } }
        public CmHilitPoints HilitPoints { get { return _HilitPoints; } }
        public CmDbRef ModelSpaceViewRef
        {
            get { return _ModelSpaceViewRef; }
        }
        public CmRigidTxf Txf
        {
            get { return _Txf; }
        }
        public CmTransform Transform
        {
            get { return _Transform; }
        }
        public CmTransform InvTransform
        {
            get { return _InvTransform; }
        }
        public double Scale
        {
            get { return _Scale; }
        }
        public bool IsActive
        {
            // True once a view reference has been stored by OpenMasterView or ReadFromCycloneDb
            // and not cleared by a later failure.
            get { return !new CmDbRef(_ModelSpaceViewRef).IsNull; }
        }
        /// <summary>
        /// Get Point Attribute which all scans has.
        /// </summary>
        public int PropertyTypes
        {
            get
            {
                // When static queries are supported, the types come from the point view managers.
                // Otherwise they come from the first point block, or 0 when there are no blocks.
                if (CmCycloneCom.SupportStaticQuery)
                {
                    return PointViewManagers.AvailableTypes;
                }
                else
                    return PointBlocks.Count == 0 ? 0 : PointBlocks.At(0).PropertyTypes;
            }
        }
        public Vector2D IntensityRange
        {
            get
            {
                CmPointViewMgr vmMs = PointViewManagers.GetPointViewMgr(this.ModelSpaceViewRef);

                // Falls back to the range 0 to 1 when the model-space view has no point view
                // manager.
                return (vmMs == null) ? new Vector2D(0, 1) : new Vector2D(vmMs.MinIntensity, vmMs.MaxIntensity);
            }
        }
        /// <summary>
        /// Set and get the Data Mining update messages callback
        /// </summary>
        public ICmProgressUpdaterSink ProgressUpdaterCb
        {
            get
            {
                return this._ProgressUpdaterCb;
            }
            set
            {
                _ProgressUpdaterCb = value;
            }
        }
        public bool HasPceBlocks
        {
            get
            {
                //Return 'true' if Non-Project Cyclone Engine(PCE) is properly configured.
                return ScanWorlds.HasPointBasePce() || (PointViewManagers.Count > 1);
            }
        }
        public bool HasImpBlocks
        {
            get
            {
                return ScanWorlds.HasPointBaseImp() || (PointViewManagers.Count > 1);
            }
        }
        ///////////////////////////////////////////////////////////////////////
        #endregion

        #region PBD
        public CmProject()
        {
            // Each manager receives this project as its owner; HilitPoints is the only one built
            // without it.
            this._ViewAttributes = new CmViewAttributes(this);
            this._Preferences = new CmPreferences(this);
            this._PointClouds = new CmPointClouds(this);
            this._PointBlocks = new CmPointBlocks(this);
            this._Layers = new CmLayers(this);
            this._CoordinateSystems = new CmCoordinateSystems(this);
            this._ClipManager = new CmClipManager(this);
            this._DemolishManager = new CmDemolishManager(this);
            this._LimitBoxes = new CmLimitBoxes(this);
            this._CutPlanes = new CmCutPlanes(this);
            this._HideRegions = new CmHideRegions(this);
            this._ScanWorlds = new CmScanWorlds(this);
            this._ExtViewRefs = new CmExtViewRefs(this);
            this._PointViewManagers = new CmPointViewMgrs(this);
            this._LodManager = new CmLodManager(this);
            this._Views = new CmViews(this);
            this._HilitPoints = new CmHilitPoints();
        }

        public CmProject(CmDbRef msViewRef, CmRigidTxf txf, double scale)
            : this()
        {
            // Runs the full read, which ends with the point-cloud checkout, so this constructor
            // needs no PostOpenMasterView call.
            ReadFromCycloneDb(msViewRef, txf, scale);
        }

        public void OpenMasterView(CmDbRef msViewRef, CmRigidTxf txf, double scale)
        {
            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                try
                {
                    // Cleared first, so if the view interface cannot be obtained the project stays
                    // inactive and the transform keeps its old value.
                    _ModelSpaceViewRef = new CmDbRef();
                    ICyModelSpaceView cyMsView = autoRelease.GetAndTrack<ICyModelSpaceView>(msViewRef, IID.ICyModelSpaceView);
                    if (cyMsView == null)
                        return;

                    _ModelSpaceViewRef = msViewRef;
                    _Txf = txf;
                    _Scale = scale;
                    _Transform = new CmTransform(_Txf.Translation) * new CmTransform(_Txf.Rotation) * new CmTransform(_Scale);
                    // The inverse is computed once here and cached for the InvTransform property.
                    _InvTransform = _Transform.Inverse();

                    CmLog.WriteLine("Got MSView interface for {0}.", msViewRef);
                    // Only preferences and view attributes are read here; point clouds are loaded
                    // by PostOpenMasterView.
                    Preferences.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout Preference finish.");
                    ViewAttributes.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout ViewAttr finish.");
                }
                catch (Exception exc)
                {
                    CmLog.WriteException("Exception in Project.OpenMasterView.", exc);
                    _ModelSpaceViewRef = new CmDbRef();
                    // The reference is cleared before rethrowing, so a half-opened project reports
                    // IsActive as false.
                    throw;
                }
            }
        }

        public void PostOpenMasterView()
        {
            try
            {

                // Loads layer 1 and invalidates, the same arguments ReadFromCycloneDb uses.
                CheckoutPointCloudChange(1, true);

            }
            catch (Exception exc)
            {
                CmLog.WriteException("Exception in Project.PostOpenMasterView.", exc);
                _ModelSpaceViewRef = new CmDbRef();
                throw;
            }
        }

        private void ReadFromCycloneDb(CmDbRef msViewRef, CmRigidTxf txf, double scale)
        {
            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                try
                {
                    // Unlike OpenMasterView, this does not check for a null interface before
                    // storing the reference.
                    var cyMsView = (ICyModelSpaceView)CmOpContext.GetObjIfc(msViewRef, IID.ICyModelSpaceView);
                    autoRelease.Add(cyMsView);

                    _ModelSpaceViewRef = msViewRef;
                    _Txf = txf;
                    _Scale = scale;
                    _Transform = new CmTransform(_Txf.Translation) * new CmTransform(_Txf.Rotation) * new CmTransform(_Scale);
                    _InvTransform = _Transform.Inverse();

                    CoordinateSystems.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout UCS finish.");

                    // A zero scale stops after the coordinate systems. The view reference is
                    // already stored, so the project reports active with only its coordinate
                    // systems read.
                    if (scale == 0)
                        return;
                    
                    CmLog.WriteLine("Got MSView interface for {0}.", msViewRef);
                    Preferences.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout Preference finish.");
                    ViewAttributes.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout ViewAttr finish.");
                    ExtViewRefs.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout ExtView finish.");

                    // Point clouds are checked out before limit boxes, cut planes, hide regions
                    // and the clip manager are read.
                    CheckoutPointCloudChange(1, true);

                    LimitBoxes.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout LimitBox finish.");

                    CutPlanes.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout CutPlane finish.");

                    HideRegions.ReadFromCycloneDb();
                    CmLog.WriteLine("Checkout HideRgn finish.");

                    ClipManager.ReadFromCycloneDb();
                    CmLog.WriteLine("Convert to new clipping finish.");

                }
                catch (Exception exc)
                {
                    CmLog.WriteException("Exception in Project.ReadFromCycloneDb.", exc);
                    _ModelSpaceViewRef = new CmDbRef();
                    throw;
                }
            }
        }

        public void CheckoutPointCloudChange(int loadLayer, bool bInvalidate)
        {
            // Does nothing on an inactive project, such as one whose open failed.
            if (!IsActive)
                return;

            try
            {
                using (CmPointCloudLoader loader = new CmPointCloudLoader(this, loadLayer))
                {
                    // Changes are checked out only when BeginPointsetChange returns nonzero;
                    // progress is reported through the ProgressUpdaterCb sink.
                    if (loader.BeginPointsetChange() != 0)
                    {
                        using (CmProgressUpdater progressUpdater = new CmProgressUpdater(ProgressUpdaterCb, true))
                        {
                            loader.CheckoutPointCloudChanges(bInvalidate, progressUpdater);
                        }
                    }

                }
                // Each point view manager whose model-space view has no PCE cloud yet gets one
                // created and inserted, so repeated calls do not add duplicates.
                if (CmCycloneCom.SupportPce)
                {
                    if (HasPceBlocks)
                    {
                        for (int i = 0; i < PointViewManagers.Count; i++)
                        {
                            CmDbRef mvViewRef = PointViewManagers.At(i).ModelSpaceViewRef;
                            CmPointCloud pceCloud = null;
                            foreach (CmPointCloud cloud in PointClouds.Values)
                            {
                                if (cloud.IsPce && cloud.ViewRef == mvViewRef)
                                {
                                    pceCloud = cloud;
                                    break;
                                }
                            }
                            if (pceCloud != null)
                                continue;

                            CmPointCloud newCloud = CmPointCloud.CreatePceCloudForView(this.PointClouds, mvViewRef);
                            PointClouds.Insert(newCloud);
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                CmLog.WriteException("Exception in Project.CheckoutPointCloudChange.", exc);
                throw;
            }
        }

        /// <summary>
        /// Returns the count after incrementing, for example 1 on the first entry.
        /// </summary>
        public int IncrementCmReentryCounting()
        {
            return System.Threading.Interlocked.Increment(ref _CmReentryCounting);
        }
        public int DecrementCmReentryCounting()
        {
            return System.Threading.Interlocked.Decrement(ref _CmReentryCounting);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Makes disposal idempotent; the flag is set before any cleanup runs.
            if (_Disposed)
                return;
            _Disposed = true;

            if (isDisposing)
            {
                // The managers are reset before blocks and clouds are cleared.
                _LodManager.Reset();//To close all Db objects
                _PointViewManagers.Reset();////To close all Db objects

                // Shifting by 20 turns bytes into whole megabytes, for example 52428800 bytes
                // gives 50.
                long gcOld = (System.GC.GetTotalMemory(false) >> 20);

                _PointBlocks.Clear();//To change back external point block 
                _PointClouds.Clear();//To close all Db objects
                _ImpBlockRefToBlockIdMap.Clear();//To save runtime memory
                _PceBlockCookieToBlockIdMap.Clear();
                _IdToCmBlockIdMap.Clear();
                
                this._HilitPoints.SetPoints(null);
                
                CmTimeLapse gcWatch = new CmTimeLapse();
                // Forces a full collection and logs how long it took and the memory before and
                // after.
                System.GC.Collect();
                long gcNew = (System.GC.GetTotalMemory(false) >> 20);
                CmLog.WriteLine2("CmProject.GC.Collect cost {0:g}s from {1}mb to {2}mb.", gcWatch.Lapse, gcOld, gcNew); 

            }
        }
        ///////////////////////////////////////////////////////////////////////
        #endregion

        public CmBlockId GetBlockIdByImpBlockDbRef(CmBlockIdWithView<CmDbRef> blockIdWithView)
        {
            // A null database reference is rejected with an ArgumentException.
            if (blockIdWithView.Id.IsNull)
                throw new ArgumentException();

            CmBlockId blockId;
            if (!_ImpBlockRefToBlockIdMap.TryGetValue(blockIdWithView, out blockId))
            {
                // The first sighting of a reference-and-view pair takes the next counter value,
                // for example 0 and then 1; repeat calls return the cached id.
                blockId = new CmBlockIdImp(_ImpBlockIdCount++, blockIdWithView.Id);
                _ImpBlockRefToBlockIdMap[blockIdWithView] = blockId;
                _IdToCmBlockIdMap[blockId.Id] = blockId;
            }
            return blockId;
        }
        public CmBlockIdPce GetBlockIdByPceCookie(CmBlockIdWithView<CmPceCookie> cookieWithView)
        {
            // Null or empty cookies are rejected.
            if (cookieWithView.Id == null || cookieWithView.Id.Cookie == null || cookieWithView.Id.Cookie.Length == 0)
                throw new ArgumentException();

            CmBlockId blockId;
            if (!_PceBlockCookieToBlockIdMap.TryGetValue(cookieWithView, out blockId))
            {
                // For example, the first new cookie gets 1000000 and the next 1000001.
                blockId = new CmBlockIdPce(cookieWithView.Id, PceBlockIdBase + (_PceBlockIdCount++));
                _PceBlockCookieToBlockIdMap[cookieWithView] = blockId;
                _IdToCmBlockIdMap[blockId.Id] = blockId;
            }
            // The cast holds because only CmBlockIdPce instances are stored in this map.
            return (CmBlockIdPce)blockId;

        }
        public void VerifyPointCountChanges(int blockId, int pointCount)
        {
            int count;
            // A mismatch is only logged; the new count is always stored.
            if (_TempIdToPointCountMap.TryGetValue(blockId, out count))
            {
                if (count != pointCount)
                    CmLog.WriteLine2("!!!BlockId({0}) point count has been changed, savedCount:{1}, newCount:{2}", blockId, count, pointCount);
            }
            _TempIdToPointCountMap[blockId] = pointCount;
        }
        public CmBlockId QueryCycloneBlockId(int blockId)
        {
            CmBlockId id;
            // Unknown ids give null.
            return _IdToCmBlockIdMap.TryGetValue(blockId, out id) ? _IdToCmBlockIdMap[blockId] : null;
        }

        /// <summary>
        /// this set is to record ExternalViewRef()'s SourceRefs list
        /// </summary>
        public void AddQueryViewId(int viewId)
        {
            // Adding an id that is already present has no effect.
            _QueryViewIds[viewId] = viewId;
        }
        /// <summary>
        /// to query the point with current viewId, return -1 if the viewId do not belong to any query views.
        /// </summary>
        /// <returns></returns>
        public int GetFirstQueryViewId()
        {
            // Returns the first key in the dictionary's enumeration order, or -1 when none were
            // added.
            foreach (int viewId in _QueryViewIds.Keys)
                return viewId;
            return -1;
        }

        public bool HasQueryViewId(int viewId)
        {
            return _QueryViewIds.ContainsKey(viewId);
        }

        public void ApplyClippingOnClipChange()
        {
            // Views are invalidated only when ApplyClipping reports a change.
            if (PointBlocks.ApplyClipping(_ClipManager, _DemolishManager))
                Views.Invalidate();
        }
        public void ApplyClippingOnPointChange()
        {
            if (PointBlocks.ApplyClippingOnPointChange(_ClipManager, _DemolishManager))
                Views.Invalidate();
        }

    }
}
