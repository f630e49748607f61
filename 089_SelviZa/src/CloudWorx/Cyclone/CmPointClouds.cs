/*
 * Keeps the project's point clouds in a sorted list and answers counting and filtering queries
 * over them. Clouds with a nonzero CloudType are handled as clash sets and type 0 as source
 * clouds; PCE clouds are left out of the cloud filters. Each insertion or removal maps or unmaps
 * the cloud's id and calls the owner's Views.OnPartitionChange, which flags the LOD manager and
 * marks query views for reload.
 */
using System.Collections.Generic;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  public class CmPointClouds : CmSortedList<CmPointCloud>, ICmPointClouds
  {
    private readonly CmProject _Owner;
    public CmProject Owner { get { return _Owner; } }

    public CmPointClouds(CmProject owner)
    {
       Reserve(256);
      _Owner = owner;
    }

    public void Reset()
    {
      Clear();
    }

    /// <summary>
    /// Both hooks read the cloud through At(index), so they rely on it sitting at that index when
    /// the base list calls them.
    /// </summary>
    protected override void OnInsertAt(int index)
    {
      var pc = At(index);
      pc.MapId();
      Owner.Views.OnPartitionChange();
    }

    protected override void OnRemoveAt(int index)
    {
      var pc = At(index);
      pc.UnmapId();
      Owner.Views.OnPartitionChange();
    }

    public void LoadColorSettings()
    {
      foreach (var pc in Values)
        pc.LoadColorSettings();
    }

    // A general rule is to avoid delete action from within a foreach loop, 
    // because it is easy to mess up the iterator.
    public void DeleteClashsets()
    {
      if (Count == 0)
        return;

      // Walks from the end so that each DeleteAt shifts only entries already checked. For example,
      // with types 0,1,1 it deletes index 2, then index 1, and keeps index 0.
      for (var i = Count - 1; i >= 0; --i)
        if (At(i).CloudType != 0)
          DeleteAt(i);
    }

    public int GetClashSetCount()
    {
      var count = 0;
      foreach (var pc in Values)
        if (pc.CloudType != 0)
          ++count;

      return count;
    }

    public void DeleteClashsetsIf(CmDbRef viewRef)
    {
      if (Count == 0)
        return;

      for (var i = Count - 1; i >= 0; --i)
        if (At(i).CloudType != 0 && At(i).ViewRef == viewRef)
          DeleteAt(i);
    }

    public int GetClashSetCountIf(CmDbRef viewRef)
    {
      var count = 0;
      foreach (var pc in Values)
        if (pc.CloudType != 0 && pc.ViewRef == viewRef)
          ++count;

      return count;
    }

    /// <summary>
    /// A cloud counts only if it passes every requested filter; a false flag skips that test. PCE
    /// clouds never count, whatever the flags.
    /// </summary>
    public int GetCloudCountIf(bool srcOnly, bool visible, bool selectable)
    {
      int count = 0;

      foreach (var pc in Values)
      {
        if (pc.IsPce)
          continue;
        if (srcOnly && pc.CloudType != 0)
          continue;
        if (visible && !pc.IsLayerVisible())
          continue;
        if (selectable && !pc.IsSelectable())
          continue;

        ++count;
      }

      return count;
    }

    /// <summary>
    /// Uses the same filters as GetCloudCountIf and returns the matching refs in list order,
    /// together with their count.
    /// </summary>
    public int GetCloudsIf(bool srcOnly, bool visible, bool selectable, out List<CmDbRef> refs)
    {
      refs = new List<CmDbRef>(Count);

      foreach (var pc in Values)
      {
        if (pc.IsPce)
          continue;
        if (srcOnly && pc.CloudType != 0)
          continue;
        if (visible && !pc.IsLayerVisible())
          continue;
        if (selectable && !pc.IsSelectable())
          continue;

        refs.Add(pc.Ref);
      }

      return refs.Count;
    }

    /// <summary>
    /// Accumulates SetSize over every cloud in a long.
    /// </summary>
    public long GetPointCount()
    {
      long count = 0;
      foreach (var pc in Values)
      {
        count += pc.SetSize;
      }

      return count;
    }

    /// <summary>
    /// Stops at the first cloud that has intensities. An empty list gives false.
    /// </summary>
    public bool HasIntensities()
    {
      foreach (var pc in Values)
      {
        if (pc.HasIntensities)
          return true;
      }

      return false;
    }

    public bool HasColors()
    {
      foreach (var pc in Values)
      {
        if (pc.HasColors)
          return true;
      }

      return false;
    }
  }
}
