/*
 * Keeps the project's views keyed by positive view id, creates them on demand and registers each
 * new one with the LOD manager. Bulk and per-id calls forward to CmView. Invalidate triggers a
 * redraw without reload, and ForceRegenerate reloads at once. RegenerateView and OnPartitionChange
 * only set a flag that the view's next UpdateView acts on.
 */
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.Cyclone
{
  public class CmViews : ICmViews
  {
    private readonly CmProject _Owner;

    public CmProject Owner { get { return _Owner; } }
    private readonly Dictionary<int, CmView> _ViewMap = new Dictionary<int, CmView>();
    
    public CmViews(CmProject owner)
    {
      _Owner = owner;
    }

    public CmView GetView(int view, bool allocateNew)
    {
      // Zero and negative ids never get a view, so the map keys are always positive.
      if (view <= 0)
        return null;

      // if id found in existing viewports ids, use it
      CmView r;
      if (_ViewMap.TryGetValue(view, out r))
        return r;

      // otherwise allocate a new one
      if (!allocateNew)
        return null;

      // New views start with a default CmCamera. The LOD manager is told only after the view is in
      // the map.
      var vp = new CmView(this, view, new CmCamera());
      _ViewMap[view] = vp;
      Owner.LodManager.OnViewAdded(vp.ViewId);
      return vp;
    }

    public CmView GetView(int view)
    {
      return GetView(view, true);
    }

    public CmView GetFirstView()
    {
      foreach (var pair in _ViewMap)
      {
        if (pair.Key != -1 && pair.Value.ViewId != -1)
          return pair.Value;
      }
      return null;
    }

    public void DeleteView(int view)
    {
      // Only id 0 is skipped; removing an unknown id leaves the map unchanged.
      if (view == 0)
        return;

      _ViewMap.Remove(view);
    }

    // invalidate the whole view to force it to re-display.  The view
    // will be eventually re-generated in Render on next Render
    // event.
    public void Invalidate()
    {
      foreach (var pair in _ViewMap)
      {
        var view = pair.Value;
        view.Invalidate();
      }
    }

    // force the view to re-generate next render
    public void ForceRegenerate() 
    {
      foreach (var pair in _ViewMap)
      {
        var view = pair.Value;
        view.ForceRegenerate();
      }
    }

    public void InvalidateView(int view)
    {
      if (view == 0)
        return;

      CmView r;
      if (_ViewMap.TryGetValue(view, out r))
        r.Invalidate();
    }

    public void RegenerateView(int view)
    {
      if (view == 0) 
        return;
        
      CmView r;
      // Sets the flag without calling UpdateView, so the reload waits for the view's next update.
      if (_ViewMap.TryGetValue(view, out r))
        r.RegenerateView = 1;
    }
    
    public void OnPartitionChange()
    {
      // The LOD manager is flagged first. Only views whose id passes the project's HasQueryViewId
      // are marked for reload.
      Owner.LodManager.PartitionChange = 1;
      foreach (var pair in _ViewMap)
      {
        var view = pair.Value;
        if (Owner.HasQueryViewId(view.ViewId))
          view.RegenerateView = 1;
      }
    }
  }
}
