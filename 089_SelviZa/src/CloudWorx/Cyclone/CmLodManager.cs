/*
 * Fronts two level-of-detail block managers, one for imp blocks and one for Pce blocks, and routes
 * every call to one or both of them. View lifecycle calls and change queries go to both, and their
 * result lists are joined with imp ids before Pce ids. Block lookups choose a manager by the
 * runtime type of the id or block. The point budgets are only stored here for other code to read;
 * they start at fixed defaults and can be changed at any time.
 */
using System.Collections.Generic;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// The level-of-detail blocks that the views of a project show: the blocks of ordinary point
  /// sets (imp) and of unified point clouds (Pce), each kept per view with the changes since the
  /// view last took them, and the point budgets that loading and drawing keep to.
  /// </summary>
  public class CmLodManager
  {
    private readonly CmProject _Owner;
    /// <summary>
    /// Both managers are created once with this object and live as long as it does. Reset and the
    /// view calls forward to them rather than replacing them.
    /// </summary>
    private readonly LodManagerBase<CmLodBlockImp, CmBlockIdImp> _ImpManager = new LodManagerBase<CmLodBlockImp, CmBlockIdImp>();
    private readonly LodManagerBase<CmLodBlockPce, CmBlockIdPce> _PceManager = new LodManagerBase<CmLodBlockPce, CmBlockIdPce>();

    public CmLodManager(CmProject owner)
    {
      _Owner = owner;
      // The load budgets and the plot limit start at 1048576 points. MAX_DYNA_POINTS starts at a
      // quarter of that (262144) and MAX_COMP_BUDGET at half (524288).
      MAX_LOAD_BUDGET = 1048576;
      MID_LOAD_BUDGET = 1048576;
      MAX_DYNA_POINTS = 262144;
      MAX_COMP_BUDGET = 524288;
      MAX_PLOT_POINTS = 1048576;
    }

    public CmProject Owner { get { return _Owner; } }

    public int MAX_LOAD_BUDGET { get; set; }
    public int MID_LOAD_BUDGET { get; set; }
    public int MAX_DYNA_POINTS { get; set; }
    public int MAX_COMP_BUDGET { get; set; }
    public int MAX_PLOT_POINTS { get; set; }

    /// <summary>
    /// One of the LodManagerPartitionChange values.
    /// </summary>
    public int PartitionChange { get; set; }

    internal LodManagerBase<CmLodBlockImp, CmBlockIdImp> ImpManager { get { return _ImpManager; } }

    internal LodManagerBase<CmLodBlockPce, CmBlockIdPce> PceManager { get { return _PceManager; } }

    public void Reset()
    {
      _ImpManager.Reset();
      _PceManager.Reset();
    }

    public void OnViewAdded(int viewId)
    {
      // Every view change goes to both managers so they agree on which views exist. True is passed
      // as the second argument in both cases.
      _ImpManager.OnViewAdded(viewId, true);
      _PceManager.OnViewAdded(viewId, true);
    }

    public void OnViewDeleted(int viewId)
    {
      _ImpManager.OnViewDeleted(viewId);
      _PceManager.OnViewDeleted(viewId);
    }

    public void DeleteViewRef(CmDbRef viewRef)
    {
      _ImpManager.DeleteViewRef(viewRef);
      _PceManager.DeleteViewRef(viewRef);
    }

    public void ClearChanges(int viewId)
    {
      _ImpManager.ClearChanges(viewId);
      _PceManager.ClearChanges(viewId);
    }

    public IList<CmBlockId> GetVisualBlockIds(int viewId)
    {
      // Builds a new list on each call, imp ids first. For a view with 3 imp and 2 Pce blocks the
      // result has 5 entries, with imp ids at indices 0 to 2.
      return Join(_ImpManager.GetCurrentBlockIds(viewId), _PceManager.GetCurrentBlockIds(viewId));
    }

    public IList<CmBlockId> GetCurrentBlockIds(int viewId)
    {
      // Returns the same result as GetVisualBlockIds, including a fresh list on each call.
      return GetVisualBlockIds(viewId);
    }

    public IList<CmBlockId> GetAddedBlockIds(int viewId)
    {
      // The added, modified and removed queries join the two managers' lists the same way, imp ids
      // first.
      return Join(_ImpManager.GetAddedBlockIds(viewId), _PceManager.GetAddedBlockIds(viewId));
    }

    public IList<CmBlockId> GetModifiedBlockIds(int viewId)
    {
      return Join(_ImpManager.GetModifiedBlockIds(viewId), _PceManager.GetModifiedBlockIds(viewId));
    }

    public IList<CmBlockId> GetRemovedBlockIds(int viewId)
    {
      return Join(_ImpManager.GetRemovedBlockIds(viewId), _PceManager.GetRemovedBlockIds(viewId));
    }

    public CmLodBlock GetBlock(CmBlockId blockId, CmDbRef viewRef)
    {
      // The id's runtime type selects the manager. A null id, or an id of any other CmBlockId
      // subtype, falls through to null.
      if (blockId is CmBlockIdImp)
        return _ImpManager.GetBlock((CmBlockIdImp)blockId, viewRef);
      if (blockId is CmBlockIdPce)
        return _PceManager.GetBlock((CmBlockIdPce)blockId, viewRef);
      return null;
    }

    public bool HasBlock(CmBlockId blockId, CmDbRef viewRef)
    {
      // True only when GetBlock finds a block, so ids of unknown types count as absent.
      return GetBlock(blockId, viewRef) != null;
    }

    /// <summary>
    /// Marks the block modified in every view that shows it.
    /// </summary>
    public void ModifyLodBlock(CmLodBlock lodBlock)
    {
      // Blocks of any other type are ignored without an error.
      if (lodBlock is CmLodBlockImp)
        _ImpManager.ModifyLodBlockToAllViews((CmLodBlockImp)lodBlock);
      else if (lodBlock is CmLodBlockPce)
        _PceManager.ModifyLodBlockToAllViews((CmLodBlockPce)lodBlock);
    }

    public ICyComPointCacheBlock GetImpPointCacheBlock(CmBlockIdImp blockId, CmDbRef viewRef)
    {
      CmLodBlockImp block = _ImpManager.GetBlock(blockId, viewRef);
      // Returns null when the block is missing. Otherwise the cast throws if the block's Interface
      // does not implement the requested COM interface.
      return block == null ? null : (ICyComPointCacheBlock)block.Interface;
    }

    public ICyComPointCacheBlockPce GetPcePointCacheBlock(CmBlockIdPce blockId, CmDbRef viewRef)
    {
      CmLodBlockPce block = _PceManager.GetBlock(blockId, viewRef);
      return block == null ? null : (ICyComPointCacheBlockPce)block.Interface;
    }

    public CmLodBlockImp GetImpLodBlock(CmBlockIdImp blockId, CmDbRef viewRef)
    {
      return _ImpManager.GetBlock(blockId, viewRef);
    }

    /// <summary>
    /// The imp block of the given database block in the given model space, or null.
    /// </summary>
    public CmLodBlockImp GetImpLodBlock(CmDbRef blockRef, CmDbRef modelSpace)
    {
      // Scans every imp block in turn and stops at the first one that matches both references, so
      // the cost grows with the total number of imp blocks.
      for (int i = 0; i < _ImpManager.Count; ++i)
      {
        CmLodBlockImp block = _ImpManager.At(i);
        if (block.BlockRef == blockRef && block.ViewRef == modelSpace)
          return block;
      }
      return null;
    }

    /// <summary>
    /// The block id of the given database block in the given model space, or -1.
    /// </summary>
    public int FindImpBlockByBlockDbRef(CmDbRef blockRef, CmDbRef modelSpace)
    {
      CmLodBlockImp block = GetImpLodBlock(blockRef, modelSpace);
      // Returns -1 when no block matches; otherwise the numeric id of the block's BlockId.
      return block == null ? -1 : block.BlockId.Id;
    }

    public void AddImpLodBlock(int viewId, CmLodBlockImp lodBlock)
    {
      _ImpManager.AddLodBlockByView(viewId, lodBlock);
    }

    public void RemoveImpBlockId(int viewId, CmLodBlockImp lodBlock)
    {
      _ImpManager.RemoveBlockIdByView(viewId, lodBlock);
    }

    public CmLodBlockPce GetPceLodBlock(CmBlockIdPce blockId, CmDbRef modelSpace)
    {
      return _PceManager.GetBlock(blockId, modelSpace);
    }

    public bool HasPceBlockForView(int viewId, CmBlockIdPce blockId, CmDbRef modelSpace)
    {
      return _PceManager.HasBlockInView(viewId, blockId, modelSpace);
    }

    public void AddPceLodBlockByView(int viewId, CmLodBlockPce lodBlock)
    {
      _PceManager.AddLodBlockByView(viewId, lodBlock);
    }

    public void RemovePceBlockIdByView(int viewId, CmLodBlockPce lodBlock)
    {
      _PceManager.RemoveBlockIdByView(viewId, lodBlock);
    }

    /// <summary>
    /// Generic so that the two typed id lists can be passed as they are, with each id upcast to
    /// CmBlockId as it is added.
    /// </summary>
    private static IList<CmBlockId> Join<TImp, TPce>(IList<TImp> imp, IList<TPce> pce)
      where TImp : CmBlockId where TPce : CmBlockId
    {
      // The capacity is set to the combined count, so the list never needs to grow while it is
      // filled.
      var ids = new List<CmBlockId>(imp.Count + pce.Count);
      foreach (TImp id in imp) ids.Add(id);
      foreach (TPce id in pce) ids.Add(id);
      return ids;
    }
  }
}
