/*
 * Caches the scan worlds, scanners, point bases and a chosen selection of scans of one project's
 * model space, all read through COM interfaces. Each public query first calls a private reader
 * (ReadScanners, ReadScanWorlds or ReadPointBases). The reader fills its list once and sets a
 * flag, so later calls reuse the cache; ReadScanWorlds can fall back to copying the
 * scanner-derived scan worlds. Select turns indices into the scanner-derived scan world list into
 * the selected scanner and scan lists, which the visibility and color setters and
 * GetScanPtr/GetScannerPtr index into. COM objects taken during a call are tracked by a
 * CmComAutoRelease pool that is released when its using block ends, and exceptions are logged
 * rather than thrown.
 */
using System;
using System.Collections.Generic;

using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;


namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// A class to read and manage the ScanWorlds and Scanners in a Project.
    /// </summary>
    public class CmScanWorlds : ICmScanWorlds
    {
    #region Members

        #region ScanWorld Data List
    /// <summary>
    /// ScanWorld data wrapped for the managed world from Cyclone's binary SDK that stores information about ScanWorlds.
    ///  Call ReadScanWorlds() to initialize this list before use.
    /// </summary>
    private readonly CmList<CmScanWorld> mScanWorldWithTxfs = new CmList<CmScanWorld>();

    /// <summary>
    /// ScanWorld data wrapped for the managed world from Cyclone's binary SDK that stores information about ScanWorlds.
    /// ScanWorlds are created by scanners on the regular scan stations and any import. When control points or Intellixcan
    /// are scanned, there are no scanners created, and only targets are Added 
    /// Call ReadScanners() to initialize this list.
    /// </summary>
    private readonly CmList<CmScanWorld> mScanWorlds = new CmList<CmScanWorld>();
    #endregion

    #region Scanner Data List

    /// <summary>
    /// Store all scanners from ScanWorlds.
    /// Call ReadScanners() to initialize the lists.
    /// </summary>
    private readonly CmList<CmScanner> mAllScanners = new CmList<CmScanner>();

    /// <summary>
    /// PointBase data wrapped for the managed world from Cyclone's binary SDK that stores information about PointBases.
    ///  Call ReadPointBases() to initialize this list.
    /// </summary>
    private readonly CmList<CmPointBase> mPointBases = new CmList<CmPointBase>();
    #endregion

    #region Selected Data List
    /// <summary>
    /// Scanner pointers in the scanners that are selectes by CmSelect.
    /// </summary>
    private readonly CmList<CmScanner> mScanners = new CmList<CmScanner>();
    /// <summary>
    /// Scans in the ScanWorlds that are select by CmSelect.
    /// </summary>
    private readonly CmList<CmScan> mScans = new CmList<CmScan>();
    #endregion


    /// <summary>
    /// ScanWorlds should be read only once upon the opening of a project; else the information can become stale after 
    /// checkin and checkouts. Also, this read is slow for big projects, especially with the CWX-Cyclone COM interface.
    /// </summary>
    private bool mbInitScanners;

    /// <summary>
    /// Set once ReadPointBases has counted the point sets, even if their details were skipped, so a
    /// count-only call can return without enumerating again.
    /// </summary>
    private bool mbInitPointBaseCount;
    /// <summary>
    /// Set only after every point base has been read into mPointBases; once true, ReadPointBases
    /// returns at once for both count and full requests.
    /// </summary>
    private bool mbInitPointBase;

    /// <summary>
    /// ScanWorlds should be read only once upon the opening of a project; else the information can become stale after 
    /// checkin and checkouts. Also, this read is slow for bid projects, especially with the CWX-Cyclone COM interface.
    /// </summary>
    private bool mbInitSwWithTxf;

    /// <summary>
    /// Total point sets in the model space, as counted by the last ReadPointBases enumeration.
    /// </summary>
    private int mNumPointBase;
    /// <summary>
    /// Point sets carrying the StaticVideoObjectPointSet class id. They are counted in the same
    /// loop as mNumPointBase, so mNumPointBase - mNumPointBasePce is never negative.
    /// </summary>
    private int mNumPointBasePce;

    // A reference back to which Project this CmScanWorlds belongs to, for sub-function references, such as Txf (transformation) ref.
    public CmProject Owner { get { return _Owner; } }
    /// <summary>
    /// Supplies the model space view ref, the Scale factor and the Txf that every transform and
    /// distance read here is composed with. It also supplies the point view and LOD managers used
    /// when visibility changes.
    /// </summary>
    private readonly CmProject _Owner;
    #endregion


    #region Constructor
    /// <summary>
    /// Nothing is read from the database here; the lists stay unfilled until a query triggers one
    /// of the readers, and all init flags and counts start cleared.
    /// </summary>
    public CmScanWorlds(CmProject owner)
    {
        _Owner = owner;
        mScanWorldWithTxfs.Reserve(128);
        mScanWorlds.Reserve(128);
        mAllScanners.Reserve(128);
        mPointBases.Reserve(64);
        mScanners.Reserve(64);
        mScans.Reserve(64);
        mbInitPointBaseCount = false;
        mbInitPointBase = false;
        mbInitScanners = false;
        mbInitSwWithTxf = false;
        mNumPointBase = 0;
        mNumPointBasePce = 0;
    }

    #endregion

    #region Interface to ScanWord and Scanner lists

    /// <summary>
    /// Find the index of a ScanWorld in the list via its database reference.
    /// </summary>
    /// <param name="swRef"></param>
    /// <returns></returns>
    public int FindScanWorld(CmDbRef swRef)
    {
        // Lazy read: fills mScanWorldWithTxfs on the first call, so the returned index refers to
        // that list and not to mScanWorlds, which GetScanWorldPtr uses.
        ReadScanWorlds();
        return mScanWorldWithTxfs.Find(swRef);
    }

    /// <summary>
    /// Find the index of a scanner in the list via its database reference.
    /// </summary>
    /// <param name="scannerRef"></param>
    /// <returns></returns>
    public int FindScanner(CmDbRef scannerRef)
    {
        // The returned index is into mAllScanners, matching GetAllScannerPtr.
        ReadScanners();
        return mAllScanners.Find(scannerRef);
    }

    /// <summary>
    /// Find the index of a scanner in the list via ScanWorldRef.
    /// </summary>
    /// <param name="swRef"></param>
    /// <returns></returns>
    public int FindScannerFromScanWorld(CmDbRef swRef)
    {
        ReadScanners();
        // Linear search returning the first scanner whose owning scan world matches. A scan world
        // read with several scanners therefore maps to its earliest-read scanner, and -1 means
        // none matched.
        for (int i = 0; i < mAllScanners.Count; ++i)
            if (swRef == mAllScanners.At(i).ScanWorldRef) return i;
        return -1;
    }

    /// <summary>
    /// Find the index of a selected scan in the list via its database reference.
    /// </summary>
    /// <param name="scanRef"></param>
    /// <returns></returns>
    public int FindScan(CmDbRef scanRef)
    {
        // Searches only the selection built by the last Select call and triggers no read.
        return mScans.Find(scanRef);
    }

    /// <summary>
    /// Find the index of a PointBase in the list via its database reference.
    /// </summary>
    /// <param name="pointBaseRef"></param>
    /// <returns></returns>
    public int FindPointBase(CmDbRef pointBaseRef)
    {
        // Needs the full load because a count-only read can leave mPointBases empty.
        ReadPointBases(true);
        return mPointBases.Find(pointBaseRef);
    }

    /// <summary>
    /// Find point base from scan.
    /// </summary>
    /// <param name="scanRef"></param>
    /// <returns></returns>
    public int FindPointBaseFromScan(CmDbRef scanRef)
    {
        ReadPointBases(true);
        // Returns the first point base whose recorded ancestor scan equals scanRef; point bases
        // with no ancestor scan hold an empty ref.
        for (int i = 0; i < mPointBases.Count; i++)
            if (scanRef == mPointBases.At(i).ScanRef) return i;

        return -1;
    }
    #endregion


    #region Read

    /// <summary>
    /// Read all the pointbases in the project.
    /// </summary>
    private void ReadPointBases(bool fullLoad)
    {
        // Once full data is cached, every further call returns here whatever fullLoad is.
        if (mbInitPointBase) return;

        if (mbInitPointBaseCount && !fullLoad) return; // The count is already known.

        // Reaching here means either nothing is cached yet or a full load was asked for after a
        // count-only read, so the list and both counts are rebuilt from scratch.
        mPointBases.Clear();
        var stopWatch = new CmTimeLapse();

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                // Point sets are enumerated from the model space that owns the project's view,
                // found as its exact MsSpace ancestor. If that lookup fails, nothing is counted
                // and both flags stay false, so the next call tries again.
                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                if (CyCom.GetRelative(msviewPtr,
                                      CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                      DbClasses.MsSpace, out refPtr))
                {
                    var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);

                    var tmpRefList = new List<CmDbRef>();

                    // The PointSetPointer class id is passed to Geometry as the variant filter for
                    // the refs to enumerate.
                    object vRef = DbClasses.PointSetPointer;

                    var PointSets = releasePool.Track<ICyEnumDbRefs>(mspacePtr.Geometry(ref vRef));
                    mNumPointBase = PointSets.Count;
                    mNumPointBasePce = 0;

                    // First pass only converts the refs and counts them; the refs are kept so the
                    // detail pass need not call Geometry again.
                    for (int i = 0; i < mNumPointBase; ++i)
                    {
                        var pRef = new CmDbRef(CyCom.VariantToDbRef(PointSets[i]));
                        if (pRef.ClsId == DbClasses.StaticVideoObjectPointSet) ++mNumPointBasePce;

                        tmpRefList.Add(pRef);
                    }
                    mbInitPointBaseCount = true;

                    // Count-only callers stop here when there are more than ten point sets. With
                    // ten or fewer, the details are read anyway and mbInitPointBase is set. This
                    // return also skips the timing log at the end.
                    if (!fullLoad && (mNumPointBase > 10)) return; // do not read them all 

                    // The model space tools toolkit is fetched by name and added to the pool for
                    // release; IsScanPopulated needs it below.
                    object toolName = "Cyclone.ModelSpaceTools";
                    var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                    releasePool.Add(toolPtr);

                    for (int i = 0; i < mNumPointBase; ++i)
                    {
                        var pRef = tmpRefList[i];
                        var pPtr = releasePool.GetAndTrack<ICyPointSet>(pRef, IID.ICyDbPointBase);
                        var pName = (String)pPtr.Name;

                        // The same object is used through its ICyDbPointSet interface to read the
                        // data mask flags.
                        var dbPtr = (ICyDbPointSet)pPtr;
                        releasePool.Track(dbPtr);
                        int flags = dbPtr.DataMask;

                        long pointCount = pPtr.Size;

                        CmDbRef scanRef;
                        int scanSelected;
                        bool scanPopulated;
                        CmDbRef scanOut;

                        // A point set under a scan object keeps that scan's ref and is marked
                        // unselected and unpopulated. A stand-alone point set gets an empty scan
                        // ref, a selected value of 1 or 0 from the IsPopulated bit of the data
                        // mask, and its populated state from the tools; scanOut is not used.
                        if (CyCom.GetRelative(pPtr,
                                              CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                              CyClsId.ScanObj, out scanRef))
                        {
                            scanSelected = 0;
                            scanPopulated = false;
                        }
                        else
                        {
                            scanRef = new CmDbRef();
                            scanSelected = ((PointSetFlags.IsPopulated & flags) != 0) ? 1 : 0;
                            scanPopulated = CmModelSpaceTools.IsScanPopulated(toolPtr,
                                                                              pRef, out scanOut);
                        }

                        // The point count comes from the point set's Size property and is stored
                        // as read.
                        var pointBase = new CmPointBase(pRef, scanRef, pName,
                                                        pointCount, scanPopulated, scanSelected);
                        mPointBases.Insert(pointBase);
                    }

                    // Set only after the loop ends, so an exception mid-loop leaves the flag false
                    // and a later call clears and rereads the list.
                    mbInitPointBase = true;
                } // Got pointView
            } // Ref pool
        }
        catch (Exception e)
        {
            // Failures are logged and swallowed; callers then see whatever counts and entries were
            // set before the throw.
            CmLog.WriteException("Exception in ScanWorlds.ReadPointBases", e);
        }

        CmLog.WriteLine(">>Time to read all PointBases: {0} seconds.", stopWatch);
    }

    /// <summary>
    /// Read all the ScanWorlds in the project.
    /// </summary>
    private void ReadScanWorlds()
    {
        if (mbInitSwWithTxf) // If it is already up to date then return.
        {
            // Already read, but if ReadScanners has since filled mScanWorlds with a different
            // count, the copy is refreshed so both lists match. For example, 4 entries from
            // contained scan worlds against 5 scanner entries causes a recopy that replaces the
            // contained-world entries.
            if ((mScanWorlds.Count > 0) && (mScanWorlds.Count != mScanWorldWithTxfs.Count))
                CopyFromFullScanWorlds();

            return;
        }

        // If the scanner read already ran, its scan worlds are reused instead of querying the
        // database again.
        if (mScanWorlds.Count > 0)
        {
            CopyFromFullScanWorlds();
            mbInitSwWithTxf = true;
            return;
        }
        mScanWorldWithTxfs.Clear();

        var stopWatch = new CmTimeLapse();
        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                // Returning here leaves mbInitSwWithTxf false and skips the timing log, so the
                // next call retries.
                if (!CyCom.GetRelative(msviewPtr,
                                       CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                       DbClasses.MsSpace, out refPtr))
                    return;  // Failed to get ModelSpaceRef from ModelSpaceViewRef.

                var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);

                // Track and release the reference through ManagedScanViewRef
                var mangedScansRef = new CmDbRef(mspacePtr.ParentScanWorldRefEx);
                // A null parent scan world ref means there is nothing to list here, and the
                // scanner fallback below is used.
                if (!mangedScansRef.IsNull)
                {
                    var swmgrPtr = releasePool.GetAndTrack<ICyScanWorld>(mangedScansRef, IID.ICyScanWorld);

                    // ContainedScanWorlds yields pairs of a scan world ref and its transform.
                    // Reset rewinds the enumerator before one pair is fetched per NextEx call.
                    var scanwPtrs = releasePool.Track<ICyEnumObjTransformPairs>(swmgrPtr.ContainedScanWorlds);
                    if (scanwPtrs != null)
                    {
                        int numScanw = scanwPtrs.Count;
                        scanwPtrs.Reset();
                        for (int i = 0; i < numScanw; ++i)
                        {
                            // Each pair is read in its own try, so one failing entry is skipped
                            // silently without ending the loop.
                            try
                            {
                                CyObjTransformPair otPair;
                                uint fetched;
                                scanwPtrs.NextEx(1, out otPair, out fetched);

                                releasePool.Track(otPair);

                                var vwRef = new CmDbRef(otPair.ObjRefEx);
                                // World transform is the project Txf times (Scale times the pair
                                // transform), the same composition ReadScanners applies to scanner
                                // transforms. Names are left empty here, unlike entries copied
                                // from mScanWorlds.
                                var txf = _Owner.Txf * (_Owner.Scale *
                                    new CmRigidTxf(otPair.TransformEx));

                                mScanWorldWithTxfs.Insert(new CmScanWorld(vwRef, "",
                                                            txf));
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }

            // Fallback when no contained scan worlds were found: scanners are read and their scan
            // worlds copied, which carry names and scanner transforms.
            if (mScanWorldWithTxfs.Count == 0)
            {
                ReadScanners();

                CopyFromFullScanWorlds();
            }    
            
            // Marked done even if both paths produced nothing, so an empty project is not reread
            // on every call.
            mbInitSwWithTxf = true;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.ReadScanWorlds.", e);
        }

        CmLog.WriteLine(">>Time to read all ScanWorlds with transformations: {0} seconds.", stopWatch);
    }

    /// <summary>
    /// Create the ScanWorldWithTxfs list out of ScanWords because ScanWorldWithTxfs can be empty some of the time.
    /// </summary>
    private void CopyFromFullScanWorlds()
    {
        // An empty source leaves the existing list untouched rather than clearing it.
        if (mScanWorlds.Count <= 0) return;
        mScanWorldWithTxfs.Clear();

        for (int i = 0; i < mScanWorlds.Count; ++i)
        {
            var sw = mScanWorlds.At(i);
            // Builds new CmScanWorld entries from ref, name and Txf rather than inserting the
            // objects held in mScanWorlds.
            mScanWorldWithTxfs.Insert(new CmScanWorld(sw.Ref, sw.Name, sw.Txf));
        }
    }

    /// <summary>
    /// Read all the scanners in the project.
    /// </summary>
    private void ReadScanners()
    {
        // One-time read; the lists below are cleared and refilled only while this flag is false.
        if (mbInitScanners) return;

        // Both lists are cleared together because they are filled together, one scan world entry
        // per new scanner.
        mScanWorlds.Clear();
        mAllScanners.Clear();

        var stopWatch = new CmTimeLapse();
        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msview = releasePool.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef scanviewmgrRef;

                // Scanners live under the scan view manager, an exact descendant of the model
                // space view. Without it, this returns before mbInitScanners is set, so a later
                // call retries.
                if (!CyCom.GetRelative(msview,
                                       CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT,
                                       CyClsId.ScanViewMgr,
                                       out scanviewmgrRef)) return;

                var scanviewmgr = releasePool.GetAndTrack<ICyScanViewMgr>(scanviewmgrRef, IID.ICyScanViewMgr);

                // Add all ScanWord/Scanners from the Multiple ScanWordMgr, if available
                List<CmDbRef> tmplist;
                if (CyCom.GetRelatives(scanviewmgr,
                                       CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT,
                                       DbClasses.Scanner, out tmplist))
                {
                    int sc = tmplist.Count;

                    for (int i = 0; i < sc; ++i)
                    {
                        var scannerRef = tmplist[i];
                        // A scanner ref already listed is skipped, so duplicate refs from
                        // GetRelatives add neither a scanner nor a scan world.
                        if (mAllScanners.Find(scannerRef) >= 0) continue; // already have this scanner.

                        var scannerPtr = releasePool.GetAndTrack<ICyScannerObj>(scannerRef, IID.ICyScannerObj);
                        String scanner = scannerPtr.ScannerName as String;
                        int make = scannerPtr.ScannerMake;
                        int model = scannerPtr.scannerModel;
                        int address = scannerPtr.ScannerAddress;
                        Double maxHFov = scannerPtr.MaxHSweepAngle;
                        Double maxVFov = scannerPtr.MaxVSweepAngle;
                        // Distances are multiplied by the project Scale; the sweep angles are
                        // stored as read.
                        Double minScanDistance = _Owner.Scale * scannerPtr.MinScanDistance;
                        Double maxScanDistance = _Owner.Scale * scannerPtr.MaxScanDistance;

                        // Project Txf times the scaled scanner transform; this stored Txf is what
                        // the cloud and view lookups later copy without further composition.
                        var scannerTfx = _Owner.Txf * (_Owner.Scale *
                            new CmRigidTxf(scannerPtr.ScannerTransformEx));

                        CmDbRef swRef = new CmDbRef(scannerPtr.ScanWorldRefEx);
                        var scanWordPtr = releasePool.GetAndTrack<ICyScanWorld>(swRef, IID.ICyScanWorld);
                        String swName = (String)scanWordPtr.Name;

                        CmScanner newscanner = new CmScanner(swRef, scannerRef, swName, scanner, make, model, address);
                        newscanner.SetTransform(scannerTfx);
                        newscanner.SetDistance(minScanDistance, maxScanDistance);
                        newscanner.SetFov(maxHFov, maxVFov);

                        mAllScanners.Insert(newscanner);
                        // The scan world entry carries the scanner's transform and the scan
                        // world's name. No check is made here for an existing entry with the same
                        // swRef.
                        mScanWorlds.Insert(new CmScanWorld(swRef, swName, scannerTfx));
                    } // for()
                }

                // Second pass applies per-scanner view settings stored in the scan view manager;
                // views whose scanner was not read above are ignored.
                int numScanners = scanviewmgr.ScannerViewCount;
                for (int j = 0; j < numScanners; ++j)
                {
                    S_CyScannerView viewprop = scanviewmgr.GetScannerViewEx(j);
                    var scannerRef = new CmDbRef(viewprop);
                    int index = mAllScanners.Find(scannerRef);
                    if (index < 0) continue;

                    // The VISIBLE bit of the view flags and the stored color become the scanner's
                    // FOV override.
                    bool fovVisible = (viewprop.mFlags & ScannerViewData.VISIBLE) != 0;
                    int fovColor = viewprop.mFovColor;

                    mAllScanners.At(index).SetFovOverride(fovVisible, fovColor);
                }
            }


            // Set after both passes. An exception anywhere above skips it, leaving partly filled
            // lists that the next call clears and rereads.
            mbInitScanners = true;

        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.ReadScanners.", e);
        }

        CmLog.WriteLine(">>Time to read all ScanWorlds and Scanners: {0} seconds.", stopWatch);
    }
    #endregion


    #region Selection


    /// <summary>
    /// Select multiple scans by indices.
    /// This can work in quite a generic way that add/append to the mScannerPtrs and mScanPtrs
    /// by ScanWordPtr.
    /// </summary>
    public void Select(int[] selection)
    {
        // The previous selection is always discarded, even when the new one is empty or the model
        // space lookup fails.
        mScanners.Clear();
        mScans.Clear();

        if (selection == null || selection.Length == 0) return;

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                if (!CyCom.GetRelative(msviewPtr,
                                       CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                       DbClasses.MsSpace, out refPtr)) return;

                var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);

                // The toolkit is needed below to find matching point bases and the populated state
                // of each scan.
                object toolName = "Cyclone.ModelSpaceTools";
                var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                releasePool.Add(toolPtr);


                // Each selection value is an index into mScanWorlds, the scanner-derived list
                // behind GetScanWorldPtr, not into mScanWorldWithTxfs.
                for (int i = 0; i < selection.Length; ++i)
                {

                    int si = selection[i];
                    var swPtr = GetScanWorldPtr(si);
                    var managedScanWord = releasePool.GetAndTrack<ICyScanWorld>(swPtr.Ref, IID.ICyScanWorld);

                    // Scan worlds without a scanner are skipped and contribute neither a scanner
                    // nor scans.
                    int si2 = FindScannerFromScanWorld(swPtr.Ref);
                    if (si2 < 0) continue;
                    var scannerPtr = GetAllScannerPtr(si2);
                    mScanners.Insert(scannerPtr);

                    // Enumerates every scan in the scan world with its transform; only the scan
                    // ref is used from each pair.
                    var managedScans = releasePool.Track<ICyEnumObjTransformPairs>(managedScanWord.ScansAndTransforms);
                    int totalScans = managedScans.Count;
                    for (int j = 0; j < totalScans; ++j)
                    {
                        CyObjTransformPair otPair;
                        uint fetched;
                        managedScans.NextEx(1, out otPair, out fetched);

                        releasePool.Add(otPair);

                        var scanRef = new CmDbRef(otPair.ObjRefEx);
                        var sPtr = releasePool.GetAndTrack<ICyScan>(scanRef, IID.ICyScan);

                        long pointCount = 0;
                        bool isPopulated = false;
                        bool isUnified = false;

                        var scanName = (String)sPtr.Name;
                        var pPtr = releasePool.Track<ICyScanParams>(sPtr.ScanParams);
                        int r = pPtr.RowCount;
                        int c = pPtr.ColumnCount;
                        // Range limits are scaled by the project Scale. The angular target bounds
                        // become the scan's horizontal (X) and vertical (Y) limits in
                        // SetPolarRange.
                        double mindist = _Owner.Scale * pPtr.RangeMin;
                        double maxdist = _Owner.Scale * pPtr.RangeMax;

                        var fovMin = CyCom.ToVector2D(pPtr.AngularTargetCoordMinEx);
                        var fovMax = CyCom.ToVector2D(pPtr.AngularTargetCoordMaxEx);

                        CmDbRef pointBase;
                        // A scan with no point set descendant keeps zero points and is neither
                        // populated nor unified.
                        if (CyCom.GetRelative(sPtr,
                                              CmRelationEnum.DESCENDANT,
                                              DbClasses.PointSetPointer, out pointBase))
                        {
                            var pbPtr = releasePool.GetAndTrack<ICyPointSet>(pointBase, IID.ICyDbPointBase);
                            pointCount = pbPtr.Size;
                            // If the point set has a matching point base in the model space, the
                            // populated state comes from the tools. Otherwise the scan is flagged
                            // unified, which SetScanVisible later treats as needing no change.
                            if (!CmModelSpaceTools.FindCorrespondingPointBaseInModelSpace(toolPtr, pointBase).IsNull)
                            {
                                CmDbRef ms;
                                isPopulated = CmModelSpaceTools.IsScanPopulated(toolPtr, scanRef, out ms);
                            }
                            else
                                isUnified = true;
                        }

                        var srefInsert = new CmScan(scanRef, scanName, r, c, pointCount, isPopulated);
                        srefInsert.SetUnified(isUnified);
                        srefInsert.SetPolarRange(mindist, maxdist,
                                                 fovMin.X, fovMax.X,
                                                 fovMin.Y, fovMax.Y);
                        mScans.Insert(srefInsert);

                        // Check for only Cyrax 2400, Cyrax 2500, and HDS 2500.
                        // If we relax this so that all 80x160 scans are scanned with HDS2500, 
                        // then there are a lot of cases in which the purple area is bogus.
                        if ("Cyrax 2400,Cyrax 2500,HDS2500".IndexOf(scannerPtr.Name) < 0) continue;

                        // Check for Hdr-3000: which has similar scan resolution are Cyrax2500, and Cyrax 2400.
                        var dH = (fovMax.X - fovMin.X);
                        var dV = (fovMax.Y - fovMin.Y);
                        // Handles a horizontal span that crosses the angle wrap. With fovMin.X =
                        // 5.9 rad and fovMax.X = 0.3 rad, dH = -5.6 + 2π ≈ 0.68 rad (about 39°),
                        // below the 60° limit, so the spec is unchanged.
                        if (dH < 0) dH += 2 * Math.PI;

                        // A span over 60° in either direction relabels the scanner with a
                        // different name and keeps its make, model and address.
                        if ((dH > 60 * Constants.Deg2Rad) || (dV > 60 * Constants.Deg2Rad))
                            scannerPtr.SetScannerSpec("HDS3000", scannerPtr.Make, scannerPtr.Model, scannerPtr.Address);
                    }
                } // for all selected scan-worlds

            } // use pool
        }
        catch (Exception e)
        {
            // A failure part-way through keeps the scanners and scans collected so far in the
            // selection.
            CmLog.WriteException("Exception in ScanWorlds.Select.", e);
        }

        return;
    }
    #endregion

    #region Access and Modification
    /// <summary>
    /// Find the ScannerRef from a scan reference.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="scannerRef"></param>
    /// <returns></returns>
    public bool GetScannerForScan(int index, out CmDbRef scannerRef)
    {
        // The empty ref is what callers get on every false return.
        scannerRef = new CmDbRef();
        try
        {
            // index selects from the scans of the last Select call.
            var scanPtr = GetScanPtr(index);
            using (var rPool = new CmComAutoRelease())
            {
                // Find corresponding scan world.
                var msviewPtr = rPool.GetAndTrack<ICyModelSpaceView>(Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef msRef;
                if (CyCom.GetRelative(msviewPtr,
                                      CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                      DbClasses.MsSpace, out msRef))
                {
                    var mspacePtr = rPool.GetAndTrack<ICyModelSpace>(msRef, IID.ICyModelSpace);
                    object toolName = "Cyclone.ModelSpaceTools";
                    var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                    rPool.Add(toolPtr);

                    // The tools resolve the scan's parent scan world, and the scanner is then
                    // found by that scan world.
                    var swRef = CmModelSpaceTools.ParentScanWorldOfScan(toolPtr, scanPtr.Ref);
                    if (swRef.IsNull) return false;

                    int swIndex = FindScannerFromScanWorld(swRef);
                    if (swIndex < 0) return false;
                    scannerRef = GetAllScannerPtr(swIndex).Ref;

                    return true;
                }
            } //rPool
            return false;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.GetScannerForScan.", e);
            return false;
        }
    }


    /// <summary>
    /// Find the scanner transformation of a point cloud.
    /// </summary>
    /// <param name="pointSetRef"></param>
    /// <param name="txf"></param>
    /// <returns></returns>
    public bool GetTransformForCloud(CmDbRef pointSetRef, out CmRigidTxf txf)
    {
        txf = new CmRigidTxf();
        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var pointSetPtr = releasePool.GetAndTrack<ICyDbPointSet>(pointSetRef, IID.ICyDbPointSet);
                // The initial result is the point set's own scanner transform, composed with the
                // project Txf and Scale. It stays in txf when the scanner lookup below fails, even
                // though false is returned.
                txf = _Owner.Txf * (_Owner.Scale *
                    new CmRigidTxf(pointSetPtr.ScannerTransformEx));


                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(
                                    _Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                if (CyCom.GetRelative(msviewPtr,
                                      CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                      DbClasses.MsSpace, out refPtr))
                {
                    var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);

                    object toolName = "Cyclone.ModelSpaceTools";
                    var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                    releasePool.Add(toolPtr);

                    // The point set's source scan is preferred for locating the scan world; with
                    // no source scan, the point set ref itself is passed.
                    var scanRef = new CmDbRef(pointSetPtr.SourceScanRefEx);
                    CmDbRef swRef;

                    if (!scanRef.IsNull)
                        swRef = CmModelSpaceTools.ParentScanWorldOfScan(toolPtr, scanRef);
                    else
                        swRef = CmModelSpaceTools.ParentScanWorldOfScan(toolPtr, pointSetRef);

                    int index = FindScannerFromScanWorld(swRef);
                    if (index < 0) return false;

                    // The scanner's Txf already includes the project transform and scale, so it is
                    // copied as is, replacing the value set above.
                    txf = new CmRigidTxf(GetAllScannerPtr(index).Txf);
                    return true;
                }
            }

            return false;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.GetTransformForCloud.", e);
            return false;
        }
    }

    /// <summary>
    /// Find the ScanWorlds and their transformations for a point cloud.
    /// </summary>
    /// <param name="pointSetRef"></param>
    /// <param name="scanWorldRefs"></param>
    /// <param name="scanWorldTxfs"></param>
    /// <returns></returns>
    public bool GetScanWorldsForCloud(CmDbRef pointSetRef, out List<CmDbRef> scanWorldRefs, out List<CmRigidTxf> scanWorldTxfs)
    {
        scanWorldRefs = new List<CmDbRef>();
        scanWorldTxfs = new List<CmRigidTxf>();

        try
        {
            // Delegate the ScanViewRef out of PointBaseRef.
            if (pointSetRef.ClsId != DbClasses.ScanViewPointer)
                using (var releasePool = new CmComAutoRelease())
                {
                    // Refs of any class other than ScanViewPointer are first tried as a point set;
                    // one scan world is returned when its scanner is known.
                    var pointSetPtr = releasePool.GetAndTrack<ICyDbPointSet>(pointSetRef, IID.ICyDbPointSet);
                    if (pointSetPtr != null)
                    {
                        // Looks We need to find the Model space from the view, and then from there,
                        // find the right toolkit to use. 
                        var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(
                                            _Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                        CmDbRef refPtr;
                        CyCom.GetRelative(msviewPtr,
                                          CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                          DbClasses.MsSpace, out refPtr);

                        var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);
                        object toolName = "Cyclone.ModelSpaceTools";
                        var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                        releasePool.Add(toolPtr);

                        var scanRef = new CmDbRef(pointSetPtr.SourceScanRefEx);
                        CmDbRef swRef;
                        if (!scanRef.IsNull)
                            swRef = CmModelSpaceTools.ParentScanWorldOfScan(toolPtr, scanRef);
                        else
                            swRef = CmModelSpaceTools.ParentScanWorldOfScan(toolPtr, pointSetRef);

                        int index = FindScannerFromScanWorld(swRef);
                        // A point set whose scan world has no scanner ends the search with false;
                        // the view path below is not tried.
                        if (index < 0) return false;

                        scanWorldRefs.Add(swRef);
                        scanWorldTxfs.Add(new CmRigidTxf(GetAllScannerPtr(index).Txf));

                        return true;
                    }


                    // When the ref cannot be opened as a point set, its class id is rewritten to
                    // ScanViewPointer and the same ref is then treated as a scan view.
                    var tmpPtr = (EvraVan.S_CyDbRef)pointSetRef;
                    tmpPtr.mClsId = DbClasses.ScanViewPointer;

                    pointSetRef = new CmDbRef(tmpPtr);
                }


            // Scan view refs, original or rewritten, go to GetScanWorldsOfView, which replaces
            // both output lists.
            return GetScanWorldsOfView(pointSetRef, out scanWorldRefs, out scanWorldTxfs);
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.GetScanWorldsForCloud.", e);
        }

        return false;
    }

    /// <summary>
    /// Find the list of the ScanWorld references associated with a ScanView or a ScanWord ref.
    /// </summary>
    /// <param name="msviewRef"></param>
    /// <param name="scanWorldRefs"></param>
    /// <param name="scanWorldTxfs"></param>
    /// <returns></returns>
    public bool GetScanWorldsOfView(CmDbRef msviewRef, out List<CmDbRef> scanWorldRefs, out List<CmRigidTxf> scanWorldTxfs)
    {
        scanWorldRefs = new List<CmDbRef>();
        scanWorldTxfs = new List<CmRigidTxf>();

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(msviewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                CyCom.GetRelative(msviewPtr,
                                  CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                  DbClasses.MsSpace, out refPtr);
                var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);


                // The view's model space names one parent scan world. If a scanner belongs to it
                // directly, that single scan world is the answer.
                var swRef = new CmDbRef(mspacePtr.ParentScanWorldRefEx);

                int index = FindScannerFromScanWorld(swRef);
                if (index >= 0)
                {
                    scanWorldRefs.Add(swRef);
                    scanWorldTxfs.Add(new CmRigidTxf(GetAllScannerPtr(index).Txf));
                    return true;
                }

                // Otherwise the parent is treated as a container, and each contained scan world
                // that has a scanner is added with its scanner's Txf. For example, three contained
                // worlds of which two have scanners give two entries and true.
                var scanwPtr = releasePool.GetAndTrack<ICyScanWorld>(swRef, IID.ICyScanWorld);
                var ptRefPtrs = scanwPtr.ContainedScanWorlds;
                releasePool.Add(ptRefPtrs);
                foreach (ICyObjTransformPair mc in ptRefPtrs)
                {
                    releasePool.Add(mc);

                    var nextRef = new CmDbRef(mc.ObjRefEx);
                    index = FindScannerFromScanWorld(nextRef);
                    if (index < 0) continue;

                    scanWorldRefs.Add(nextRef);
                    scanWorldTxfs.Add(new CmRigidTxf(GetAllScannerPtr(index).Txf));
                }

                return scanWorldRefs.Count > 0;
            }
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.GetScanWorldsForView.", e);
        }
        return false;
    }

    /// <summary>
    /// Overriding the visibility of the given scanner.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="bVisible"></param>
    /// <returns></returns>
    public bool SetScannerFovVisible(int index, bool bVisible)
    {
        // index selects from the scanners of the last Select call, not from GetAllScannerPtr.
        var scannerPtr = GetScannerPtr(index);
        if (scannerPtr == null) return false;

        // The cached flag changes before any database work, so it keeps the new value even if the
        // update below fails or finds no view manager.
        scannerPtr.FovVisible = bVisible;

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef sviewmgrRef;
                if (CyCom.GetRelative(msviewPtr,
                                      CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT,
                                      CyClsId.ScanViewMgr, out sviewmgrRef))
                {

                    var svmgrPtr = releasePool.GetAndTrack<ICyScanViewMgr>(sviewmgrRef, IID.ICyScanViewMgr);

                    var refPtr = (EvraVan.S_CyDbRef)scannerPtr.Ref;
                    // Default view record for a scanner with no stored view: the scanner ref
                    // fields are copied from its database ref, the flags are cleared and the color
                    // starts at 0xC000.
                    var viewPtr = new S_CyScannerView
                                      {
                                          mScannerLow = refPtr.mLow,
                                          mScannerHigh = refPtr.mHigh,
                                          mScannerClsId = refPtr.mClsId,
                                          mScannerPtClsId = refPtr.mPtClsId,
                                          mScannerDbId = refPtr.mDbId,
                                          mFlags = 0,
                                          mFovColor = 0xC000
                                      };

                    // A stored view, when present, replaces the default, so its color and other
                    // flags are kept.
                    if (svmgrPtr.ScannerViewCount > 0)
                    {
                        int scanindex = svmgrPtr.ScannerViewIndexFromScannerRefEx(ref refPtr);
                        if (scanindex >= 0)
                            viewPtr = svmgrPtr.GetScannerViewEx(scanindex);
                    }

                    // No write when the stored VISIBLE bit already matches the request.
                    if (((viewPtr.mFlags & ScannerViewData.VISIBLE) != 0) && bVisible) return true;
                    if (((viewPtr.mFlags & ScannerViewData.VISIBLE) == 0) && !bVisible) return true;

                    if (bVisible)
                        viewPtr.mFlags |= ScannerViewData.VISIBLE;
                    else
                        viewPtr.mFlags &= ~ScannerViewData.VISIBLE;

                    // Only the VISIBLE bit has changed; the whole record is written back through
                    // the scan view manager.
                    svmgrPtr.SetScannerViewEx(ref viewPtr);


                    return true;
                }
            }
            // True is also returned when no scan view manager was found.
            return true;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.SetScannerFovVisible.", e);
            return false;
        }
    }


    /// <summary>
    /// Overriding the field of view color of the given scanner.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="fov_color"></param>
    /// <returns></returns>
    public bool SetScannerFovColor(int index, int fov_color)
    {
        var scannerPtr = GetScannerPtr(index);
        if (scannerPtr == null) return false;

        // As with visibility, the cached color is set first and stays even if the database update
        // fails.
        scannerPtr.FovColor = fov_color;

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msviewPtr = releasePool.GetAndTrack<ICyModelSpaceView>(
                                    _Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef sviewmgrRef;

                if (CyCom.GetRelative(msviewPtr,
                                      CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT,
                                      CyClsId.ScanViewMgr, out sviewmgrRef))
                {
                    var svmgrPtr = releasePool.GetAndTrack<ICyScanViewMgr>(
                                        sviewmgrRef, IID.ICyScanViewMgr);

                    var refPtr = (EvraVan.S_CyDbRef)scannerPtr.Ref;
                    var viewPtr = new S_CyScannerView
                                      {
                                          mScannerLow = refPtr.mLow,
                                          mScannerHigh = refPtr.mHigh,
                                          mScannerClsId = refPtr.mClsId,
                                          mScannerPtClsId = refPtr.mPtClsId,
                                          mScannerDbId = refPtr.mDbId,
                                          mFlags = 0,
                                          mFovColor = 0xC000
                                      };

                    if (svmgrPtr.ScannerViewCount > 0)
                    {
                        int scanindex = svmgrPtr.ScannerViewIndexFromScannerRefEx(ref refPtr);
                        if (scanindex >= 0)
                            viewPtr = svmgrPtr.GetScannerViewEx(scanindex);
                    }

                    // No write when the color already matches; otherwise only mFovColor changes,
                    // and the stored view flags are kept.
                    if (viewPtr.mFovColor == fov_color) return true;

                    viewPtr.mFovColor = fov_color;

                    svmgrPtr.SetScannerViewEx(ref viewPtr);
                }
            }

            // True whether or not a scan view manager was found.
            return true;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.SetScannerFovColor.", e);
            return false;
        }
    }

    /// <summary>
    ///  unconditionally to set the visibility of a selected scan-worlds.
    ///  If it is a scan, it should also change the state of visibility. They all go hand in hand.
    /// </summary>
    /// <returns></returns>
    public bool SetScanVisible(int index, bool bVisible)
    {
        var scanPtr = GetScanPtr(index);
        if (scanPtr == null) return false;

        // Unified scans have no matching model space point base, so they are reported as handled
        // without any change, not even to IsVisible.
        if (scanPtr.IsUnified) return true;

        scanPtr.IsVisible = bVisible;

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msview = releasePool.GetAndTrack<ICyModelSpaceView>(
                                 _Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                if (CyCom.GetRelative(msview,
                                      CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                      DbClasses.MsSpace, out refPtr))
                {
                    var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);
                    object toolName = "Cyclone.ModelSpaceTools";
                    var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                    releasePool.Add(toolPtr);

                    var scanRef = scanPtr.Ref;
                    CmDbRef pointSetRef;
                    var isVisible = CmModelSpaceTools.IsScanPopulated(toolPtr, scanRef, out pointSetRef);
                    // Unlike the scanner setters, a request matching the current populated state
                    // returns false, though IsVisible was already set above.
                    if (isVisible == bVisible) return false;

                    // Showing populates first so the new point set ref exists before it is
                    // unhidden. Hiding hides the existing point set before unpopulating it.
                    if (bVisible)
                    {
                        pointSetRef = CmModelSpaceTools.PopulateScan(toolPtr, scanRef);

                        OnPointSetVisible(pointSetRef, true);
                    }
                    else
                    {
                        OnPointSetVisible(pointSetRef, false);
                        CmModelSpaceTools.UnpopulateScan(toolPtr, scanRef);
                    }
                    // The project is told a point cloud changed after either direction.
                    _Owner.CheckoutPointCloudChange(0, true);
                    return true;

                }
            }
            return false;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.SetScanVisible.", e);
            return false;
        }
    }

    /// <summary>
    /// pointbase is added as a point cloud that is populated.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="bVisible"></param>
    /// <returns></returns>
    public bool SetPointBaseVisible(int index, bool bVisible)
    {
        var pointPtr = GetPointBasePtr(index);
        if (pointPtr == null) return false;

        // The cached flag that GetVisiblePointBaseCount counts is updated before the database is
        // touched.
        pointPtr.IsVisible = bVisible;

        try
        {
            using (var releasePool = new CmComAutoRelease())
            {
                var msview = releasePool.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
                CmDbRef refPtr;

                if (CyCom.GetRelative(msview,
                                      CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT,
                                      DbClasses.MsSpace, out refPtr))
                {
                    var mspacePtr = releasePool.GetAndTrack<ICyModelSpace>(refPtr, IID.ICyModelSpace);
                    object toolName = "Cyclone.ModelSpaceTools";
                    var toolPtr = (ICyModelSpaceTools)(mspacePtr.GetToolkitByName(ref toolName));
                    releasePool.Add(toolPtr);

                    var pointRef = pointPtr.Ref;
                    CmDbRef scanCoord;
                    // The point base ref is passed where the tools take a scan ref, using the same
                    // populate and unpopulate path as SetScanVisible.
                    var isVisible = CmModelSpaceTools.IsScanPopulated(toolPtr, pointRef, out scanCoord);
                    if (isVisible == bVisible) return false;

                    if (bVisible)
                    {
                        scanCoord = CmModelSpaceTools.PopulateScan(toolPtr, pointRef);
                        OnPointSetVisible(scanCoord, true);
                    }
                    else
                    {
                        OnPointSetVisible(scanCoord, false);
                        CmModelSpaceTools.UnpopulateScan(toolPtr, pointRef);
                    }
                    _Owner.CheckoutPointCloudChange(0, true);
                    return true;
                }

            }
            return false;

        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.SetPointBaseVisible.", e);
            return false;
        }

    }

    /// <summary>
    /// Hide pointbase cloud.
    /// </summary>
    /// <param name="pointSetRef"></param>
    /// <param name="bVisible"></param>
    private void OnPointSetVisible(CmDbRef pointSetRef, bool bVisible)
    {
        try
        {
            // Uses the point view manager of the project's model space view.
            var viewmgr = Owner.PointViewManagers.GetPointViewMgr(Owner.ModelSpaceViewRef);

            ICyComPointViewMgr iPointViewMgr = viewmgr.Interface;
            object vref = CyCom.DbRefListToVariant(new[] { pointSetRef });
            // HidePointSets takes a hide flag, the opposite of bVisible: 1 hides and 0 shows the
            // single point set packed into the variant list.
            iPointViewMgr.HidePointSets(bVisible ? 0 : 1, ref vref);


            // The LOD manager is asked to redraw from its cache after the change; this is skipped
            // if the hide call throws.
            Owner.LodManager.PartitionChange = LodManagerPartitionChange.REDRAW_CACHED;
        }
        catch (Exception e)
        {
            CmLog.WriteException("Exception in ScanWorlds.OnPointSetVisible.", e);
        }
    }
    #endregion

    #region Get / Set Interface

    /// <summary>
    /// Get the number of scanworlds.
    /// </summary>
    public int GetScanWorldCount()
    {
        // Count of mScanWorldWithTxfs, which may come from contained scan worlds or from the
        // scanner copy.
        ReadScanWorlds();
        return mScanWorldWithTxfs.Count;
    }

    public int GetAllScannerCount()
    {
        // Triggers the one-time scanner read before counting.
        ReadScanners();
        return mAllScanners.Count;
    }

    /// <summary>
    /// Return number of Point bases in model.
    /// </summary>
    /// <returns></returns>
    public int GetPointBaseCount()
    {
        // Count-only read: mPointBases may stay empty for large projects, but mNumPointBase is set
        // either way.
        ReadPointBases(false);
        return mNumPointBase;
    }

    public int GetPointBasePceCount()
    {
        // Also a count-only read; the class-based count is filled by the same first pass.
        ReadPointBases(false);
        return mNumPointBasePce;
    }

    public bool HasPointBasePce()
    {
        ReadPointBases(false);
        return mNumPointBasePce > 0;
    }


    public bool HasPointBaseImp()
    {
        ReadPointBases(false);
        // Counts point bases not of the StaticVideoObjectPointSet class; for example, 12 point
        // bases with 3 of that class give 9 and true.
        return mNumPointBase - mNumPointBasePce > 0;
    }

    /// <summary>
    /// Return number of point bases of specified type (e.g. PointBaseType::AdXyzPointSet).
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetPointBaseCount(int type)
    {
        // Full read because each point base's Type is needed; a negative type returns the total
        // without filtering.
        ReadPointBases(true);

        int cnt = 0;
        int numPB = mPointBases.Count;
        if (type < 0)
            return numPB;

        for (int i = 0; i < numPB; ++i)
            if (mPointBases.At(i).Type == type)
                ++cnt;

        return cnt;
    }

    /// <summary>
    /// Return number of current visible point bases.
    /// </summary>
    /// <returns></returns>
    public int GetVisiblePointBaseCount()
    {
        // Counts the cached IsVisible flags, which SetPointBaseVisible updates, rather than
        // querying the database.
        ReadPointBases(true);

        int cnt = 0;
        int numPB = mPointBases.Count;
        for (int i = 0; i < numPB; ++i)
            if (mPointBases.At(i).IsVisible)
                ++cnt;

        return cnt;
    }


    /// <summary>
    /// Get the CmScanWorld with Transformation Based on Index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CmScanWorld GetScanWorldWithTxfPtr(int index)
    {
        // Indices here follow mScanWorldWithTxfs and can differ from GetScanWorldPtr, which
        // indexes mScanWorlds.
        ReadScanWorlds();
        if (index < 0 || (index >= mScanWorldWithTxfs.Count)) return null;
        return mScanWorldWithTxfs.At(index);
    }

    /// <summary>
    /// Get a scanworld based on it index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CmScanWorld GetScanWorldPtr(int index)
    {
        // Out-of-range indices return null instead of throwing; this is the list Select indexes
        // into.
        ReadScanners();
        if (index < 0 || (index >= mScanWorlds.Count)) return null;
        return mScanWorlds.At(index);
    }

    /// <summary>
    /// Get a scanner based on its index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CmScanner GetAllScannerPtr(int index)
    {
        // Indices follow FindScanner and FindScannerFromScanWorld; null for any index outside the
        // list.
        ReadScanners();
        if (index < 0 || (index >= mAllScanners.Count)) return null;
        return mAllScanners.At(index);
    }

    /// <summary>
    /// Get a PointBase based on its index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CmPointBase GetPointBasePtr(int index)
    {
        // Full read, so the index lines up with FindPointBase and FindPointBaseFromScan.
        ReadPointBases(true);
        if (index < 0 || (index >= mPointBases.Count)) return null;
        return mPointBases.At(index);
    }

    /// <summary>
    /// Get the number of selected scanners.
    /// </summary>
    /// <returns></returns>
    public int GetSelectedScannerCount()
    {
        // Selection getters trigger no read; they reflect only the last Select call.
        return mScanners.Count;
    }

    /// <summary>
    /// Get the number of selected scans.
    /// </summary>
    /// <returns></returns>
    public int GetSelectedScanCount()
    {
        return mScans.Count;
    }

    /// <summary>
    /// Get a selected scanner based on its index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CmScanner GetScannerPtr(int index)
    {
        if ((index < 0) || (index >= mScanners.Count))
            return null;
        return mScanners.At(index);
    }

    /// <summary>
    /// Get a selected scan based on its index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CmScan GetScanPtr(int index)
    {
        // Null for any index outside the current selection, which the visibility setters check
        // before acting.
        if ((index < 0) || (index >= mScans.Count))
            return null;
        return mScans.At(index);
    }

    #endregion

}
}
