/*
 * Holds one view's state for a point-cloud project: a camera, a fence, an optional world-to-screen
 * projection, level-of-detail limits and a set of change flags. Setters that change something
 * raise a flag and call UpdateView. UpdateView decides whether point blocks must be reloaded
 * (RegenerateView 1) or reloaded with a partition update (2), and loads them through
 * CheckoutPoints. NotifyRenderers then marks every attached renderer dirty and clears the flags.
 * BeginViewChange and EndViewChange nest, so a batch of changes runs UpdateView once.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Cyclone.Com;

using EvraVan;

namespace SelviZa.CloudWorx.Cyclone
{
  public partial class CmView : ICmView
  {
    private readonly CmViews _Owner;
    public CmViews   Owner { get { return _Owner; }}
    public CmProject OwnerProject { get { return _Owner.Owner;} }

    private readonly int _ViewId;
    public int ViewId { get { return _ViewId; } }

    // basic properties
    private int              _DynamicMode;
    private CmCamera         _Camera;
    private CmFenceData      _Fence = new CmFenceData();

    // Window size
    public int Width  { get { return (int) _Camera.ScreenWidth; } }
    public int Height { get { return (int) _Camera.ScreenHeight; } }

    // flags for notification of changes
    private int              _DispPixErrorCoef;
    private int              _PlotExtraCoef;
    private int              _DisplayLimit;
    private int              _DynamicDisplayLimit;

    private bool             _IsCameraChanged;
    private bool             _IsProjectionChanged;
    private bool             _IsFenceChanged;
    private bool             _IsDynamicChanged;
    private bool             _IsPointChanged;
    /// <summary>
    /// Counts open BeginViewChange calls. While above 0, UpdateView and NotifyRenderers return at
    /// once.
    /// </summary>
    private int              _DeferNotification;
    /// <summary>
    /// 0 means nothing to load, 1 reload point blocks, 2 reload with a partition update.
    /// CheckoutPoints resets it to 0 after a load that returns normally.
    /// </summary>
    private int              _RegenerateView;

    // Renderers attached this viewport.
    private readonly List<ICmViewportRenderer> _Renderers = new List<ICmViewportRenderer>();

    private bool             _UseProjectionTransform;
    private CmTransform      _WorldToView;
    private double           _ZbufferMin;
    private double           _ZbufferMax;
    /// <summary>
    /// Static, so shared by every view. Set to 1 after one reload attempt for a project with no
    /// point blocks, and cleared by any camera or projection change in any view.
    /// </summary>
    private static int       InitLoadRetry = 0;

    #region Construction
    public CmView(CmViews owner, int viewId, CmCamera camera)
    {
      _Owner               = owner;
      _ViewId              = viewId;
      // Stores a new CmCamera built from the argument rather than the argument itself.
      _Camera              = new CmCamera(camera);
      // Starts as changed, so the first UpdateView treats the view as new.
      _IsCameraChanged     = true;
      _IsProjectionChanged = false;
      _IsFenceChanged      = false;
      _IsDynamicChanged    = false;
      _IsPointChanged      = false;
      _DynamicMode         = 0;
      _RegenerateView      = 0;
      _UseProjectionTransform = false;

      _ZbufferMin          = 0.0;
      _ZbufferMax          = 1.0;

      _DeferNotification   = 0;

      // LOD coffecient and display limits; they are computed by viewport when camera
      // changes are committed.
      _DispPixErrorCoef    = 1; 
      _PlotExtraCoef       = 1; 
      _DisplayLimit        = 0;
      _DynamicDisplayLimit = 0;
    }
    #endregion Construction

    #region Render related
    #region ICmView Implementation

    public void BeginViewChange()
    {
      ++_DeferNotification;
    }

    /// <summary>
    /// Only the call that brings the count to 0 gets past the guard in UpdateView. After two Begin
    /// calls, the first End leaves 1 and UpdateView returns at once; the second End runs it. An End
    /// without a Begin does nothing.
    /// </summary>
    public void EndViewChange()
    {
      if (_DeferNotification > 0)
      {
        --_DeferNotification;
        UpdateView();
      }
    }

    public int RegenerateView
    {
      get { return _RegenerateView; } 
      set { _RegenerateView = value; }
    }
    
    public CmCamera Camera
    {
      get { return _Camera; } 
      set
      {
        if (_Camera != value)
        {
          _IsCameraChanged = true;
          _Camera = new CmCamera(value);
          UpdateView();
        }
      }
    }

    public CmFenceData Fence
    {
      get { return _Fence; }
      set
      {
        // A null value while the current fence is invalid counts as no change. Otherwise null is
        // replaced by an empty CmFenceData, so _Fence is never null.
        if (value != _Fence && (value != null || _Fence.IsValid))
        {
          _IsFenceChanged = true;
          _Fence = (value == null) ? new CmFenceData() : new CmFenceData(value);
          UpdateView();
        }
      }
    }

    public int DynamicMode
    {
      get { return _DynamicMode; } 
      set
      {
        // Only lowering the mode marks a change and updates; raising it just stores the value.
        // Negative values clamp to 0 yet still count as lowering: -1 from mode 0 stores 0 and
        // triggers an update.
        var downgraded = value < _DynamicMode;
        _DynamicMode = (value < 0) ? 0 : value;
        if (downgraded)
        {
          _IsDynamicChanged = true;
          UpdateView();
        }
      }
    }

    public CmTransform WorldToNdcTransform
    {
      set
      {
        // Clearing only switches back to the camera transform; no flag is set and UpdateView is
        // not called.
        if (value == null)
        {
          _UseProjectionTransform = false; 
        }
        else
        {
          _UseProjectionTransform = true;

          // The MDC transform is just a scale + translate
          double[] mdcMatrix = { 1, 0, 0, 0,
                                 0, 1, 0, 0,
                                 0, 0, 0.5, 0,
                                 0, 0, 0.5, 1 };
          // The screen mapping composed next uses the camera's Width and Height, so the camera's
          // screen size must be current before this is set.
          var transMdc = new CmTransform(mdcMatrix, false);

          // Create a transformation that relates MDC to the screen coordinates.
          // Right now this function assumes that the entire viewport is used to display 3D, which is true in Publish,
          // but not true in design.
          var transMdcScr = new CmTransform(0, 0, Width, Height);

          // Get the composition: world-to-ndc and ndc-to-screen.
          var newWorldToView = transMdcScr * transMdc * value;
          // The z-buffer range is reset to 0..1 because the composed transform already places
          // depth in that range. _IsProjectionChanged is set here, so both the renderers and the
          // point regeneration checks see this change.
          if (newWorldToView != _WorldToView)
          {
            _IsProjectionChanged = true;
            _WorldToView   = newWorldToView;
            _ZbufferMin    = 0.0;
            _ZbufferMax    = 1.0;
            UpdateView();
          }
        }
      }
    }
      
    public void SetProjectionParameters(CmTransform worldToView, double[] depthParam)
    {
      _UseProjectionTransform = true;
      // depthParam must hold the z-buffer min and max at indexes 0 and 1. Projection use is
      // switched on even when nothing differs, but UpdateView runs only on a change.
      if (_WorldToView != worldToView || depthParam[0] != _ZbufferMin || depthParam[1] != _ZbufferMax)
      {
        _IsProjectionChanged = true;
        _WorldToView   = worldToView;
        _ZbufferMin    = depthParam[0];
        _ZbufferMax    = depthParam[1];
        UpdateView();
      }
    }

    public void ResetProjectionParameters()
    {
      // Does not call UpdateView or mark renderers dirty. The identity is written into the
      // existing _WorldToView object.
      _UseProjectionTransform = false;
      _IsProjectionChanged = false;
      _WorldToView.SetIdent();
      _ZbufferMin    = 0.0;
      _ZbufferMax    = 1.0;
    }

    public double ZbufferMin
    {
      get
      {
        // With front clipping on, the result is the depth of the point on the front clip plane
        // along the view direction, mapped through the active screen transform. Otherwise it is
        // the stored projection value.
        if (_Camera.FrontClipState)
        {
          var frontClip = _Camera.Position + _Camera.GetFrontClip() * _Camera.ViewDir;
          frontClip = GetTransformToScreen() * frontClip;
          return frontClip.Z;
        }
        else
        {
          return _ZbufferMin;
        }
      }
    }

    public double ZbufferMax
    {
      get
      {
        // Same as ZbufferMin, but for the back clip plane.
        if (_Camera.BackClipState)
        {
          var backClip = _Camera.Position + _Camera.GetBackClip() * _Camera.ViewDir;
          backClip = GetTransformToScreen() * backClip;
          return backClip.Z;
        }
        else
        {
          return _ZbufferMax;
        }
      }
    }

    public CmTransform GetTransformToScreen()
    {
      // Returns the projection set by WorldToNdcTransform or SetProjectionParameters while it is
      // enabled, and the camera's own transform otherwise.
      return _UseProjectionTransform ? _WorldToView : _Camera.GetTransformToScreen();
    }

    public bool UseProjectionTransform
    {
      get { return _UseProjectionTransform; }
    }

    // LOD coffecient and display limits; they are computed by viewport when camera
    // changes are committed.
    public int DispPixErrorCoef
    {
      get { return _DispPixErrorCoef; } 
      set { _DispPixErrorCoef = value; }
    }
    
    public int PlotExtraCoef
    {
      get { return _PlotExtraCoef; } 
      set { _PlotExtraCoef = value; }
    }
    
    public int DisplayLimit
    {
      get { return _DisplayLimit; } 
      set { _DisplayLimit = value; }
    }

    public int DynamicDisplayLimit
    {
      get { return _DynamicDisplayLimit; } 
      set { _DynamicDisplayLimit = value; }
    }

    #endregion ICmView Implementation

    #region Dependency management
    /// <summary>
    /// Renderers created here are registered so that NotifyRenderers can mark them dirty, until
    /// RemoveRender takes them out.
    /// </summary>
    public CmRenderAsBitmap CreateRenderer()
    {
      var render = new CmRenderAsBitmap(this);
      _Renderers.Add(render);
      return render;
    }

    public CmRenderPointList CreateRenderPointList()
    {
      var render = new CmRenderPointList(this);
      _Renderers.Add(render);
      return render;
    }

    public void RemoveRender(ICmViewportRenderer renderer)
    {
      _Renderers.Remove(renderer);
    }

    // invalidate the whole view to force it to re-display.  The view
    // will be eventually re-generated in RenderView on next Render
    // event.
    public void Invalidate()
    {
      // Leaves _RegenerateView alone, so renderers redraw but no point blocks are reloaded.
      _IsCameraChanged = true;
      NotifyRenderers();
    }

    // force the view to re-generate next render
    public void ForceRegenerate()
    {
      // Value 1 forces a reload without a partition update.
      _RegenerateView = 1;
      UpdateView();
    }

    // Update the view depending on what is changed.  It analyzes
    // the camera parameter and range analysis to determine the
    // internal state of the view.
    public void UpdateView() 
    {
      if (_DeferNotification > 0)
        return;

      // Any camera or projection change allows another load attempt for an empty project.
      if (_IsCameraChanged || _IsProjectionChanged)
        InitLoadRetry = 0;

      // Plot cameras always reload.
      if (_RegenerateView == 0 && _Camera.IsPlot)
        _RegenerateView = 1;

      // With no point blocks loaded, one reload is tried and then blocked until a camera or
      // projection change, so an empty project does not reload on every update.
      if (_RegenerateView == 0 && OwnerProject.PointBlocks.Count == 0 && InitLoadRetry == 0)
      {
        _RegenerateView = 1;
        InitLoadRetry = 1;
      }

      // Camera or projection changes outside dynamic mode 1 request a partition update only under
      // regen policy 2, or under policy 1 with a single-slice clip. Other policies request nothing
      // here.
      if (_RegenerateView == 0  &&  (_IsCameraChanged || _IsProjectionChanged) && _DynamicMode != 1)
      {
        // check if we have moved out our partition
        var regenPolicy = OwnerProject.Preferences.RegenPolicy;
        if (regenPolicy == 1) // grow by current partition
        {
          if (OwnerProject.ClipManager.IsSingleSlice)
            _RegenerateView = 2;
        }
        else if (regenPolicy == 2) // auto grow
        {
          _RegenerateView = 2; // update partition, here and at LOD manager
        }
      }

      // fetch changed block lists
      CheckoutPoints();
      // Runs after the load so that _IsPointChanged from a fresh load dirties the renderers in the
      // same pass.
      NotifyRenderers();
    }

    private void NotifyRenderers()
    {
      if (_DeferNotification > 0)
        return;

      // The flags are cleared even when no renderer is attached.
      if (_IsCameraChanged || _IsProjectionChanged || _IsFenceChanged || _IsDynamicChanged || _IsPointChanged)
      {
        foreach (var rend in _Renderers)
          rend.IsDirty = true;

        _IsCameraChanged = false;
        _IsProjectionChanged = false;
        _IsFenceChanged = false;
        _IsDynamicChanged = false;
        _IsPointChanged = false;
      }
    }

    private void CheckoutPoints() 
    {
      if (_RegenerateView != 0) 
      {
        var t0 = DateTime.Now;

        var t00 = t0.Ticks;
        // Loads only when this is the outermost entry on the project counter. A nested call undoes
        // its increment and leaves _RegenerateView set, so a later UpdateView serves the request.
        if (OwnerProject.IncrementCmReentryCounting() == 1)
        {
          try
          {
            var blockLoader = new CmPointBlockLoader(OwnerProject, ViewId);
            using (var progressUpdater = new CmProgressUpdater(OwnerProject.ProgressUpdaterCb, true))
              blockLoader.CheckoutPointBlockChanges(_RegenerateView == 2, progressUpdater);

            // Reached only when the loader returns normally. On an exception _RegenerateView stays
            // set, and finally still decrements the counter.
            _IsPointChanged = true;
            _RegenerateView = 0; // done
          }
          finally
          {
            OwnerProject.DecrementCmReentryCounting();
          }
        }
        else
          OwnerProject.DecrementCmReentryCounting();

        var t1 = DateTime.Now;
        var t11 = t1.Ticks;
        // Elapsed time in 100-nanosecond ticks.
        Trace.WriteLine(String.Format("\t\t\tCheckoutPoints: tick count:({0})", t11 - t00));
      }
    }
    #endregion Dependency management
    #endregion Render related

    #region Pick methods
    // x, y is in windows coord
    public bool PickPoint(int x, int y, int aperture, CmPickRecord pickRec)
    {
      // Every block visible in this view is tried. BlockIndex and BlockId are overwritten by each
      // block whose PickPoint returns true, so they name the last such block.
      var blocks = OwnerProject.PointBlocks.Values;
      for (var i = 0; i < blocks.Count; i++)
      {
        var blk = blocks[i];

        if (blk.GetVisibleInView(_ViewId) == 0) // invisible in the view
          continue;
          
        // Passes -1.0E+20 where PickPointConstrained passes the caller's minDepth.
        if (PickPoint(blk, x, y, aperture, -1.0E+20, pickRec))
        {
          pickRec.BlockIndex = i;
          pickRec.BlockId = blk.BlockId.Id;
        }
      }
      return pickRec.HasPick;
    }

    // x, y is in windows coord
    public bool PickPointConstrained(int x, int y, int aperture, double minDepth, CmPickRecord pickRec)
    {
      var blocks = OwnerProject.PointBlocks.Values;
      for (var i = 0; i < blocks.Count; i++)
      {
        var blk = blocks[i];

        if (blk.GetVisibleInView(_ViewId) == 0) // invisible in the view
          continue;

        if (PickPoint(blk, x, y, aperture, minDepth, pickRec))
        {
          pickRec.BlockIndex = i;
          pickRec.BlockId = blk.BlockId.Id;
        }
      }
      return pickRec.HasPick;
    }
    #endregion Pick methods

    #region Coordinate transform
    // Find out if the point is on the screen.  Return: false if off screen.
    public bool ToScreenPoint(Point3D p, out int x, out int y)
    {
      int minX, minY, maxX, maxY;
      // The usable area is the window rectangle shrunk by one pixel on each side.
      _Camera.GetWindowRect(out minX, out minY, out maxX, out maxY);
      minX++;
      minY++;
      maxX--;
      maxY--;

      Point3D scr;
      if (_UseProjectionTransform)
        scr = _WorldToView * p;
      else
        scr = _Camera.GetTransformToScreen() * p;
      // x is truncated. y gets a 0.05 nudge before truncation, so 9.96 becomes 10 rather than 9.
      x = (int) scr.X;
      y = (int) (scr.Y + 0.05);

      return (x <= maxX && x >= minX && y <= maxY && y >= minY);
    }
    #endregion Coordinate transform

    #region Points
    private CmPointEnumerable     _VisualPointEnumerable;    // enumerates the visible points in this view

    public CmPointEnumerable VisualPoints
    {
      get
      {
        // Created on first use and then reused. Later reads call Reset on an enumerator from
        // GetEnumerator before returning the same object.
        if (_VisualPointEnumerable == null)
          _VisualPointEnumerable = new CmPointEnumerable(OwnerProject, CmPointVisualTraverser.CursorMode.VISIBLE, _ViewId);
        else
          _VisualPointEnumerable.GetEnumerator().Reset();

        return _VisualPointEnumerable;
      }
    }
    #endregion Points
  }
}
