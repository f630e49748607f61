/*
 * Keeps a project's cached point clouds in line with the point sets found in the master
 * model-space view and in the flagged views of the project's ExtViewRefs. Construction stores the
 * view, transform and layer mode, then collects those views with their transforms composed with
 * the loader's. BeginPointsetChange removes managers and clouds that no longer match and queues
 * missing point sets into _PointSetsAdd. DoStep, DoStepWith or CheckoutPointCloudChanges then load
 * the queue from its last entry downward, updating Percent and AppState. Dispose ends the run by
 * checking out layers as the load mode requires.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;
#endregion

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// This class maintains a list of point clouds in the project.
  /// </summary>
  public class CmPointCloudLoader : CmLongRun
  {
    private readonly CmProject _Owner;
    private CmDbRef _ViewRef;
    private CmRigidTxf _Txf;
    /// <summary>
    /// Holds one of the eLoad constants. It decides whether added clouds resolve their layer from
    /// the ref, and which layers FinishLoading checks out.
    /// </summary>
    private int _LoadLayers;
    /// <summary>
    /// Counts of clouds queued for adding and deleted by BeginPointsetChange. When both are zero,
    /// CheckoutPointCloudChanges returns 0 and eLoadExtLayers mode skips its layer checkout.
    /// </summary>
    private int _NumAdd;
    private int _NumDel;
    /// <summary>
    /// Index into _PointSetsAdd of the next point set to load. It counts down, and -1 means nothing
    /// is left.
    /// </summary>
    private int _Wip;
    private bool _Disposed;

    private readonly List<CmDbRef> _PointSetsAdd = new List<CmDbRef>();
    private readonly CmSet<CmDbRef> _PointSets = new CmSet<CmDbRef>();
    /// <summary>
    /// Maps each collected point set to the view it came from, so a step can find that view's
    /// ExtViewRef and transform.
    /// </summary>
    private readonly Dictionary<CmDbRef, CmDbRef> _PointSetToViews = new Dictionary<CmDbRef, CmDbRef>();
    private readonly CmSet<CmDbRef> _XViews = new CmSet<CmDbRef>();
    /// <summary>
    /// Keyed by view ref: the master view's entry plus copies of each flagged ext view, their
    /// transforms premultiplied by _Txf.
    /// </summary>
    private readonly Dictionary<CmDbRef, CmExtViewRef> _ExtViews = new Dictionary<CmDbRef, CmExtViewRef>();

    public const int eLoadNoLayers = 0;
    public const int eLoadAllLayers = 1;
    public const int eLoadExtLayers = 2;

    public CmProject Owner { get { return _Owner; } }

    public CmDbRef MasterViewRef { get { return _ViewRef; } }

    /// <summary>
    /// Number of queued point sets, not the number of clouds in the project.
    /// </summary>
    public int Count { get { return _PointSetsAdd.Count; } }

    public int Wip { get { return _Wip; } }

    /// <summary>
    /// Restarts the queue at its last entry. Sets loaded before are loaded again, and AddPointCloud
    /// first deletes the cached duplicate.
    /// </summary>
    public void Rewind()
    {
      _Wip = _PointSetsAdd.Count - 1;
    }

    public CmPointCloudLoader(CmProject owner, int loadLayers)
    {
      _Owner = owner;
      CmDbRef viewRef = Owner.ModelSpaceViewRef;
      CmRigidTxf txf = new CmRigidTxf(Owner.Txf);
      Init(viewRef, txf, loadLayers);
    }

    public CmPointCloudLoader(CmProject owner, CmDbRef viewRef, CmRigidTxf txf, int loadLayers)
    {
      _Owner = owner;
      Init(viewRef, txf, loadLayers);
    }

    private void Init(CmDbRef viewRef, CmRigidTxf txf, int loadLayers)
    {
      _ViewRef = viewRef;
      _Txf = new CmRigidTxf(txf);
      _LoadLayers = loadLayers;
      _NumAdd = _NumDel = 0;
      _Wip = -1;
      // Must follow the assignments above, because CollectExtViews reads MasterViewRef and _Txf.
      CollectExtViews(_XViews, _ExtViews);
    }

    private void FinishLoading()
    {
      // eLoadAllLayers clears and checks out every view's layers, the master view included.
      // eLoadExtLayers checks out only the other views, and only when something changed.
      // eLoadNoLayers checks out nothing.
      if (_LoadLayers == eLoadAllLayers) CheckoutLayers(0);
      else if (_LoadLayers == eLoadExtLayers)
      {
        if (_NumAdd + _NumDel > 0) CheckoutLayers(1);
      }
    }

    #region IDisposable
    protected override void Dispose(bool isDisposing)
    {
      // Check to see if Dispose has already been called.
      if (_Disposed) return;

      // we're being called explicitly, so clean up.
      _Disposed = true;

      // FinishLoading runs once, and only on an explicit Dispose.
      if (isDisposing)
      {
        FinishLoading();
      }
    }
    #endregion

    public int CheckoutPointCloudChanges(bool bInvalidate, ICmProgressUpdater progress)
    {
      CmLog.WriteLine("Enter CheckoutPointCloudChanges: add={0}, del={1}", _NumAdd, _NumDel);

      // Returns 0 only when BeginPointsetChange found no change. Otherwise it returns 1, even if
      // loading stopped early or failed.
      if (_NumAdd == 0 && _NumDel == 0) return 0;

      if (_NumAdd > 0)
      {
        if (progress != null) progress.SetMessage("Loading point cloud information...");
        if (progress != null) progress.NewCounter(_NumAdd, 100);
        try
        {
          // With 3 queued, successive steps set Percent to 1/3, 2/3 and 1 as _Wip goes 2→1→0→-1,
          // so the loop ends. It also ends when DoStep reports completion or progress signals
          // cancellation.
          while (Percent < 1)
          {
            if (DoStep()) break;

            // Update the progress indicator and determine if the import should be cancelled
            if (progress != null && !progress.IncrementCount(1))
            {
              // we're done loading, just enough for the user so far...
              break;
            }
          }
          if (progress != null) progress.SetDone();
        }
        catch (Exception e)
        {
          // Moves _Wip one entry lower, so a later call does not start again at the entry being
          // processed.
          _Wip--;
          if (progress != null) progress.SetFail();
          CmLog.WriteException("Exception in PointCloudLoader.CheckoutPointCloudChanges.", e);
        }
      }

      // Invalidate any views
      if (bInvalidate)
      {
        // Views are refreshed even when loading failed or was cancelled.
        Owner.Views.OnPartitionChange();
        Owner.Views.Invalidate();
      }

      return 1;
    }

    /// <summary>
    /// Loads _PointSetsAdd[_Wip] with the transform of the ExtViewRef of the view it came from. It
    /// returns true only when the queue is exhausted.
    /// </summary>
    public override bool DoStep()
    {
      if (_Wip < 0)
      {
        Percent = 1;
        return true;
      }

      CmDbRef psRef = _PointSetsAdd[_Wip];
      CmDbRef view_ref = _PointSetToViews[psRef];
      CmExtViewRef extvref = _ExtViews[view_ref];
      CmRigidTxf txf = extvref.Txf;
      // The layer is resolved from the ref only in eLoadNoLayers mode.
      bool bRefLayer = (_LoadLayers == eLoadNoLayers);
      AddPointCloud(view_ref, txf, psRef, bRefLayer);

      Percent = (_PointSetsAdd.Count - _Wip) / ((double)_PointSetsAdd.Count);
      _Wip--;
      AppState++;
      return false;
    }

    public override bool DoStepWith(object param)
    {
      if (_Wip < 0)
      {
        Percent = 1;
        return true;
      }

      // Loads the given point set instead of the one at _Wip. A null, a non-CmDbRef or an unqueued
      // ref returns false with no change.
      CmDbRef psRef = (param != null && param is CmDbRef) ? (CmDbRef)param : CmDbRef.Null;
      if (psRef.IsNull) return false;


      int index = -1;
      for (int i = 0; i < _PointSetsAdd.Count; i++)
      {
        if (psRef == _PointSetsAdd[i])
        {
          index = i;
          break;
        }
      }
      // The index only confirms that the ref is queued; which entry is loaded does not depend on
      // it.
      if (index == -1) return false;

      CmDbRef view_ref = _PointSetToViews[psRef];
      CmExtViewRef extvref = _ExtViews[view_ref];
      CmRigidTxf txf = extvref.Txf;
      bool bRefLayer = (_LoadLayers == eLoadNoLayers);
      AddPointCloud(view_ref, txf, psRef, bRefLayer);

      // Percent and _Wip advance by position as in DoStep, whichever queued entry was loaded.
      Percent = (_PointSetsAdd.Count - _Wip) / ((double)_PointSetsAdd.Count);
      _Wip--;
      AppState++;
      return false;
    }

    /// <summary>
    /// Replaces any cached cloud with the same ref by a new one. Layer, colors and data are loaded
    /// only when Insert returns a negative value. Errors are logged and not rethrown.
    /// </summary>
    public static void AddPointCloud(CmProject project, CmDbRef rView, CmRigidTxf txf, CmDbRef rPointset, bool bRefLayer)
    {
      if (rPointset.IsNull) return;

      try
      {
        // resolve potential duplicates
        int i = project.PointClouds.Find(rPointset);
        if (i >= 0) project.PointClouds.DeleteAt(i);

        // Create a new entry for our point set list
        CmLog.WriteLine("Adding Pointset ref={0}", ((S_CyDbRef)rPointset).mLow);
        CmPointCloud cloud = new CmPointCloud(project.PointClouds);
        cloud.Ref = rPointset;
        cloud.ViewRef = rView;
        cloud.Txf = txf;

        if (project.PointClouds.Insert(cloud) < 0)
        {
          // The point set interface is tracked by pman, so it is released when the block ends,
          // after the cloud has loaded.
          using (var pman = new CmComAutoRelease())
          {
            ICyPointSet pset = (ICyPointSet)CmOpContext.GetObjIfc((cloud.Ref), IID.ICyDbPointSet);
            pman.Add(pset);

            // Resolve Points' layer - just from the ref, because the checkout was already done
            if (bRefLayer) cloud.ResolveLayer();
            // Init Draw Mode Colors
            cloud.LoadColorSettings();
            // Add the Points
            cloud.LoadData();
          }
        }
      }
      catch (Exception e)
      {
        CmLog.WriteException("Exception in PointCloudLoader.AddPointCloud.", e);
      }
    }

    public static void AddClashSet(CmProject project, CmDbRef rView, CmRigidTxf txf, CmDbRef rPointset,
                                   bool clash, CmLayer pLayer)
    {
      if (rPointset.IsNull) return;

      try
      {
        // resolve potential duplicates
        int i = project.PointClouds.Find(rPointset);
        if (i >= 0) project.PointClouds.DeleteAt(i);

        // Create a new entry for our point set list
        CmPointCloud cloud = new CmPointCloud(project.PointClouds);
        // Clash sets get CloudType 1, others 3. BeginPointsetChange removes only CloudType 0
        // clouds, so these survive a sync.
        cloud.CloudType = clash ? 1 : 3;
        cloud.Ref = rPointset;
        cloud.ViewRef = rView;
        cloud.Txf = txf;
        // The layer is assigned directly instead of being resolved from the ref.
        cloud.Layer = pLayer;

        if (project.PointClouds.Insert(cloud) < 0)
        {
          using (var pman = new CmComAutoRelease())
          {
            ICyPointSet pset = (ICyPointSet)CmOpContext.GetObjIfc((cloud.Ref), IID.ICyDbPointSet);
            pman.Add(pset);

            // Init Draw Mode Colors
            cloud.LoadColorSettings();
            // Add the Points
            cloud.LoadData();
          }
        }
      }
      catch (Exception e)
      {
        CmLog.WriteException("Exception in PointCloudLoader.AddClashSet.", e);
      }
    }

    public void AddPointCloud(CmDbRef rView, CmRigidTxf txf, CmDbRef rPointset, bool bRefLayer)
    {
      AddPointCloud(Owner, rView, txf, rPointset, bRefLayer);
    }

    public void AddClashSet(CmDbRef rView, CmRigidTxf txf, CmDbRef rPointset, bool clash, CmLayer pLayer)
    {
      AddClashSet(Owner, rView, txf, rPointset, clash, pLayer);
    }

    // this is a complimentary method for use by create/reject points/pc/project commands
    public void DeletePointCloud(CmDbRef rPointset)
    {
      // Does nothing when the ref is not cached.
      int hit = Owner.PointClouds.Find(rPointset);
      if (hit >= 0) Owner.PointClouds.DeleteAt(hit);
    }

    /// <summary>
    /// Must run before any loading step. It returns 1 when anything was deleted or queued, leaving
    /// _Wip on the last queued entry; otherwise it returns 0.
    /// </summary>
    public int BeginPointsetChange()
    {
      CmLog.WriteLine("Enter BeginPointsetChange");

      // Collect updates for the ExtViews
      int i = Owner.PointViewManagers.Count - 1;
      // Iterates backwards, so DeleteAt does not shift entries not yet visited.
      for (CmPointViewMgr mgr; i >= 0; i--)
      {
        mgr = Owner.PointViewManagers.At(i);
        // A manager whose model-space view is not among the collected views is removed.
        if (!_ExtViews.ContainsKey(mgr.ModelSpaceViewRef)) Owner.PointViewManagers.DeleteAt(i);
      }
      foreach (CmDbRef view_ref in _XViews)
      {
        Owner.PointViewManagers.UpdateExtView(_ExtViews[view_ref]);
        CollectPointsetsFromView(view_ref, _PointSets, _PointSetToViews);
      }

      // Determine the point clouds to remove from the cache
      for (int j = Owner.PointClouds.Count - 1; j >= 0; j--)
      {
        CmPointCloud pc = Owner.PointClouds.At(j);
        // PCE clouds and clouds with a non-zero CloudType, such as clash sets, are never removed
        // here.
        if (pc.IsPce) continue;
        if (pc.CloudType != 0) continue;
        CmDbRef psRef = pc.Ref;
        // A cloud is deleted when its ref was found in none of the collected views.
        if (!_PointSets.Contains(psRef))
        {
          DeletePointCloud(psRef);
          _NumDel++;
        }
      }

      // Collect point clouds to add to the cache
      foreach (CmDbRef psRef in _PointSets)
      {
        if (Owner.PointClouds.Find(psRef) < 0)
        {
          CmDbRef view_ref = _PointSetToViews[psRef];
          CmExtViewRef extvref = _ExtViews[view_ref];
          int flags = extvref.Flags;
          // Only views with flag bit 1 queue additions. The master entry is built with flags 1, so
          // its point sets always qualify.
          if ((flags & 1) != 0)
          {
            _PointSetsAdd.Add(psRef);
            _NumAdd++;
          }
        }
      }

      if (_NumDel == 0 && _NumAdd == 0)
      {
        _Wip = -1;
        return 0;
      }

      AppState = 0;
      // The queue is consumed from its end, the same start Rewind uses.
      _Wip = _PointSetsAdd.Count - 1;
      return 1;
    }


    private static void CollectPointsetsFromView(CmDbRef rView, ICollection<CmDbRef> psets,
                                                 IDictionary<CmDbRef,CmDbRef> pset_views)
    {
      try
      {
        using (var pman = new CmComAutoRelease())
        {
          ICyModelSpaceView mview = pman.GetAndTrack<ICyModelSpaceView>(rView, IID.ICyModelSpaceView);

          // Get the ModelSpace
          CmDbRef mid;
          // The view's ancestor is resolved to the model space whose geometry is listed below.
          CyCom.GetRelative(mview,
            (CmRelationEnum.ANCESTOR |
                   CmRelationEnum.EXACT),
            30, out mid);
          ICyModelSpace mspace = (ICyModelSpace)CmOpContext.GetObjIfc((mid), IID.ICyModelSpace);
          pman.Add(mspace);

          // Get a list
          object types = 300;
          ICyEnumDbRefs rlist = mspace.Geometry(ref types);
          pman.Add(rlist);

          // Cache the point clouds owned by this model view
          for (int i = rlist.Count, j = 0; j < i; j++)
          {
            CmDbRef hd = new CmDbRef(CyCom.VariantToDbRef(rlist[j]));
            psets.Add(hd);
            pset_views[hd] = rView;
          }
        }
      }
      catch (Exception e)
      {
        // A failing view is logged and skipped; point sets added before the failure stay
        // collected.
        CmLog.WriteException("Exception in PointCloudLoader.CollectPointsetsFromView.", e);
      }
    }

    // collect information for ExtViews
    private void CollectExtViews(ICollection<CmDbRef> xviews, IDictionary<CmDbRef,CmExtViewRef> extViews)
    {
      try
      {
        using (var pman = new CmComAutoRelease())
        {
          ICyModelSpaceView mview = pman.GetAndTrack<ICyModelSpaceView>(MasterViewRef, IID.ICyModelSpaceView);

          // Add the invisible view reference
          CmDbId view_guid = new CmDbId(MasterViewRef);
          string projguid, viewguid, pname;
          // When DescribeDatabase returns false, no views are recorded. BeginPointsetChange then
          // queues nothing and removes every non-PCE CloudType 0 cloud and every point view
          // manager.
          if (CmSessionUtils.DescribeDatabase(view_guid, out projguid, out viewguid, out pname))
          {
            CmGuid uguid = new CmGuid(mview.UniqueIdEx);
            string view_name = (string)mview.Name;
            CmExtViewRef extvref = new CmExtViewRef(projguid, viewguid, view_name, uguid,
              1, _Txf);
            xviews.Add(MasterViewRef);
            extViews[MasterViewRef] = extvref;

            // Collect information for the other ExtViews that are also selected
            for (int i = 0; i < Owner.ExtViewRefs.Count; i++)
            {
              extvref = Owner.ExtViewRefs.At(i);
              if ((extvref.Flags & 1) == 0) continue;
              CmDbRef r_extview = extvref.ViewRef;
              xviews.Add(r_extview);
              CmExtViewRef extvref_copy = new CmExtViewRef(extvref);
              // The copy's transform becomes _Txf composed with the view's own transform, with
              // _Txf on the left.
              extvref_copy.Txf = _Txf * extvref_copy.Txf;
              extViews[r_extview] = extvref_copy;
            }
          }
        }
      }
      catch (Exception e)
      {
        CmLog.WriteException("Exception in PointCloudLoader.CollectExtViews", e);
      }
    }

    /// <summary>
    /// Clears layers according to extOnly, then checks them out. The master view uses slot 0, and
    /// only when extOnly is 0. Each other view gets the next slot from 1 in _XViews enumeration
    /// order.
    /// </summary>
    public void CheckoutLayers(int extOnly)
    {
      Owner.Layers.ClearLayers(extOnly);
      int index = 0;
      foreach (CmDbRef r in _XViews)
      {
        if (r == MasterViewRef)
        {
          if (extOnly == 0) Owner.Layers.CheckoutLayersFromView(r, 0);
        }
        else Owner.Layers.CheckoutLayersFromView(r, ++index);
      }
    }
  }
}
