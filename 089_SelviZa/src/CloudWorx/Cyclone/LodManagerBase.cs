/*
 * Keeps a shared list of level-of-detail blocks and tracks, per view id, which block ids each view
 * currently shows and which were added, modified or removed since that view's changes were last
 * cleared. Each entry in the four per-view maps pairs a block id with the view ref it came from. A
 * parallel count list records how many views hold each block in their current list. When that
 * count reaches zero the block leaves the list and is disposed. A view must be registered with
 * OnViewAdded before blocks can be added to or removed from it, and callers poll the change lists
 * with the Get*BlockIds methods and then call ClearChanges.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
    internal class LodManagerBase<TLodBlockType, TBlockIdType> : CmDisposableList<TLodBlockType>
        where TLodBlockType : CmLodBlock
        where TBlockIdType : CmBlockId
    {
        public LodManagerBase()
        {
            // Reserves room for 256 entries in the base list up front.
            Reserve(256);
        }

        /// <summary>
        /// Together with OnInsertAt, this hook mirrors each insertion and removal in the base list
        /// into _LodBlockCount, so the count at index i belongs to the block at index i;
        /// IncrementLodBlockCount depends on that alignment.
        /// </summary>
        protected override void OnRemoveAt(int index)
        {
            _LodBlockCount.RemoveAt( index );
        }

        protected override void OnInsertAt(int index)
        {
            // A newly inserted block starts at a count of zero; AddLodBlockByView raises it to 1
            // right after the insert.
            _LodBlockCount.Insert(index, 0);
        }

        public void Reset()
        {
            // Every block is disposed before the maps, counts and list are emptied, so the manager
            // ends with no views registered and no blocks held.
            foreach (TLodBlockType block in Values)
            {
                block.Dispose();
            }
            _ViewIdToAddedBlockIdsMap.Clear();
            _ViewIdToCurrentBlockIdsMap.Clear();
            _ViewIdToRemovedBlockIdsMap.Clear();
            _ViewIdToModifiedBlockIdsMap.Clear();
            _LodBlockCount.Clear();
            Clear();
        }

        public void DeleteViewRef(CmDbRef viewRef)
        {
            // With an empty list the method returns early and leaves the per-view maps untouched.
            if (Count == 0)
            {
                return;
            }
            // Delete the blocks in LOD
            for (int i = Count - 1; i >= 0; i--)
            {
                // The loop walks backwards so that DeleteAt does not shift entries that have not
                // been checked yet.
                if (this[i].ViewRef == viewRef)
                {
                    DeleteAt( i );
                }
            }

            // Clear added and modified blocks
            RemoveViewRefFromDictionary(_ViewIdToAddedBlockIdsMap, viewRef);
            // Ids from this view ref are dropped from every view's added and modified lists, so no
            // pending change is reported for blocks that no longer exist.
            RemoveViewRefFromDictionary(_ViewIdToModifiedBlockIdsMap, viewRef);
            // The current blocks also need to be cleared
            RemoveAndAddByViewRef(_ViewIdToCurrentBlockIdsMap, _ViewIdToRemovedBlockIdsMap, viewRef);
        }

        /// <summary>
        /// Linear search over the list matching both block id and view ref; returns -1 when nothing
        /// matches.
        /// </summary>
        public int IndexOfBlock(TBlockIdType blockId, CmDbRef viewRef)
        {
            for (int i = 0; i < Count; i++)
            {
                if (blockId == At(i).BlockId &&
                    viewRef == At(i).ViewRef)
                    return i;
            }
            return -1;
        }

        public TLodBlockType GetBlock(TBlockIdType blockId, CmDbRef viewRef)
        {
            int lodIndex = IndexOfBlock(blockId, viewRef);
            if (lodIndex == -1)
                return null;
            return At( lodIndex );
        }

        /// <summary>
        /// The keys of the added map are used as the set of registered views, since OnViewAdded
        /// creates an entry in all four maps at once; the test itself runs against each view's
        /// current list.
        /// </summary>
        public bool HasBlockInAnyView(TBlockIdType blockId, CmDbRef viewRef)
        {
            foreach (int viewId in _ViewIdToAddedBlockIdsMap.Keys)
            {
                if (HasBlockInView(viewId, blockId, viewRef))
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasBlockInView(int viewId, TBlockIdType blockId, CmDbRef viewRef)
        {
            return HasBlockInMap(viewId, blockId, viewRef, _ViewIdToCurrentBlockIdsMap);
            
        }

        /// <summary>
        /// Returns null unless the view's current list contains the id and view ref pair, even when
        /// the block exists in the shared list for other views.
        /// </summary>
        public TLodBlockType GetBlock(int viewId, TBlockIdType blockId, CmDbRef viewRef)
        {
            if (! HasBlockInView(viewId, blockId, viewRef))
                return null;
            return GetBlock(blockId, viewRef);
        }

        public IList<TBlockIdType> GetAddedBlockIds(int viewId)
        {
            return GetBlockIds(viewId, _ViewIdToAddedBlockIdsMap);
        }
        /// <summary>
        /// Like the other three getters, this returns an empty list when the view id is not
        /// registered.
        /// </summary>
        public IList<TBlockIdType> GetModifiedBlockIds(int viewId)
        {
            return GetBlockIds(viewId, _ViewIdToModifiedBlockIdsMap);
        }

        public IList<TBlockIdType> GetRemovedBlockIds(int viewId)
        {
            return GetBlockIds(viewId, _ViewIdToRemovedBlockIdsMap);
        }

        public IList<TBlockIdType> GetCurrentBlockIds(int viewId)
        {
            return GetBlockIds(viewId, _ViewIdToCurrentBlockIdsMap);
        }

        /// <summary>
        /// Only the change lists are emptied; the current list is kept, so the view still knows
        /// which blocks it shows. An unknown view id is ignored.
        /// </summary>
        public void ClearChanges(int viewId)
        {
            if (!_ViewIdToAddedBlockIdsMap.ContainsKey(viewId))
                return;
            _ViewIdToAddedBlockIdsMap[viewId].Clear();
            _ViewIdToModifiedBlockIdsMap[viewId].Clear();
            _ViewIdToRemovedBlockIdsMap[viewId].Clear();
        }

        /// <summary>
        /// Each registered view gets the block, so a block added to three views ends with a count
        /// of 3.
        /// </summary>
        public void AddLodBlockToAllViews(TLodBlockType lodBlock)
        {
            foreach (int viewId in _ViewIdToAddedBlockIdsMap.Keys)
                AddLodBlockByView(viewId, lodBlock);
        }

        public void ModifyLodBlockToAllViews(TLodBlockType lodBlock)
        {
            foreach (int viewId in _ViewIdToModifiedBlockIdsMap.Keys)
                ModifyLodBlockByView(viewId, lodBlock);
        }

        public void RemoveLodBlockFromAllViews(TLodBlockType lodBlock)
        {
            foreach (int viewId in _ViewIdToAddedBlockIdsMap.Keys )
                RemoveBlockIdByView(viewId, lodBlock);
        }

        /// <summary>
        /// The block is inserted into the shared list only once; later views reuse the same entry.
        /// For this view it enters the added and current lists, leaves the modified and removed
        /// lists, and its view count goes up by one.
        /// </summary>
        public void AddLodBlockByView(int viewId, TLodBlockType lodBlock)
        {
            if (! _ViewIdToAddedBlockIdsMap.ContainsKey(viewId))
                throw new ArgumentOutOfRangeException();
            if (IndexOf(lodBlock) == -1)
                Insert( lodBlock );
            AddBlockIntoList(lodBlock, _ViewIdToAddedBlockIdsMap[viewId]);
            RemoveBlockFromList(lodBlock, _ViewIdToModifiedBlockIdsMap[viewId]);
            AddBlockIntoList(lodBlock, _ViewIdToCurrentBlockIdsMap[viewId]);
            RemoveBlockFromList(lodBlock, _ViewIdToRemovedBlockIdsMap[viewId]);
            IncrementLodBlockCount(lodBlock, 1);
        }

        /// <summary>
        /// A modification is recorded only for a block already in the view's current list that is
        /// not in its added list, since a new block is reported as added. An unknown view id makes
        /// the first test return early, so the range check below only matters when the maps
        /// disagree.
        /// </summary>
        public void ModifyLodBlockByView(int viewId, TLodBlockType lodBlock)
        {
            if (!(lodBlock.BlockId is TBlockIdType))
                throw new InvalidOperationException();
            // If the block is not in View or the block was added by this operation, than don't need to modify
            if (HasBlockInMap(viewId, (TBlockIdType)lodBlock.BlockId, lodBlock.ViewRef, _ViewIdToAddedBlockIdsMap) ||
                ! HasBlockInMap(viewId, (TBlockIdType)lodBlock.BlockId, lodBlock.ViewRef, _ViewIdToCurrentBlockIdsMap))
                return;
            if (! _ViewIdToModifiedBlockIdsMap.ContainsKey(viewId))
                throw new ArgumentOutOfRangeException();
            AddBlockIntoList(lodBlock, _ViewIdToModifiedBlockIdsMap[viewId]);
        }

        /// <summary>
        /// The id moves from the added, current and modified lists into the removed list. The count
        /// then drops by one, and a block that no view holds any longer is deleted and disposed.
        /// </summary>
        public void RemoveBlockIdByView(int viewId, TLodBlockType lodBlock)
        {
            if (! _ViewIdToRemovedBlockIdsMap.ContainsKey(viewId))
                throw new InvalidOperationException();

            RemoveBlockFromList(lodBlock, _ViewIdToAddedBlockIdsMap[viewId]);
            RemoveBlockFromList(lodBlock, _ViewIdToCurrentBlockIdsMap[viewId]);
            RemoveBlockFromList(lodBlock, _ViewIdToModifiedBlockIdsMap[viewId]);
            AddBlockIntoList(lodBlock, _ViewIdToRemovedBlockIdsMap[viewId]);
            IncrementLodBlockCount(lodBlock, -1);

        }

        /// <summary>
        /// Registering a view id twice throws. All four maps get an empty list for the new id.
        /// </summary>
        public void OnViewAdded(int newViewId, bool syncNewView)
        {
            if (_ViewIdToAddedBlockIdsMap.ContainsKey(newViewId))
                throw new ArgumentException();
            _ViewIdToAddedBlockIdsMap[newViewId] = new List<CmBlockIdWithView<TBlockIdType>>();
            _ViewIdToModifiedBlockIdsMap[newViewId] = new List<CmBlockIdWithView<TBlockIdType>>();
            _ViewIdToRemovedBlockIdsMap[newViewId] = new List<CmBlockIdWithView<TBlockIdType>>();
            _ViewIdToCurrentBlockIdsMap[newViewId] = new List<CmBlockIdWithView<TBlockIdType>>();

            if (syncNewView)
                SyncNewView(newViewId);
        }

        /// <summary>
        /// Each block this view currently shows loses one count, so blocks that only this view held
        /// are deleted and disposed before the view's lists are dropped.
        /// </summary>
        public void OnViewDeleted(int viewId)
        {
            if (! _ViewIdToCurrentBlockIdsMap.ContainsKey(viewId))
                throw new ArgumentException();
            foreach (CmBlockIdWithView<TBlockIdType> idWithView  in _ViewIdToCurrentBlockIdsMap[viewId])
            {
                TLodBlockType lodBlock = GetBlock(idWithView.Id, idWithView.ViewRef);
                IncrementLodBlockCount(lodBlock, -1);
            }
            _ViewIdToAddedBlockIdsMap.Remove(viewId);
            _ViewIdToModifiedBlockIdsMap.Remove(viewId);
            _ViewIdToRemovedBlockIdsMap.Remove(viewId);
            _ViewIdToCurrentBlockIdsMap.Remove(viewId);
        }

        /// <summary>
        /// Equality is tested with Equals on the block id and == on the view ref, the same rule
        /// HasBlockInList uses.
        /// </summary>
        public bool HasBlockInMap(int viewId, TBlockIdType blockId, CmDbRef viewRef,
                                         Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> toCheckMap)
        {
            if (!toCheckMap.ContainsKey(viewId))
                return false;
            IList<CmBlockIdWithView<TBlockIdType>> blockList = toCheckMap[viewId];
            for (int i = 0, size = blockList.Count; i < size; i++)
            {
                if (blockList[i].Id.Equals(blockId) &&
                    blockList[i].ViewRef == viewRef)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The new view copies the current blocks of the first other view found in the current map.
        /// Each copy goes through AddLodBlockByView, so the blocks show up in the new view's added
        /// list and their counts rise. If no other view exists, the loop leaves syncedViewId at -1
        /// and nothing is copied.
        /// </summary>
        private void SyncNewView(int newViewId)
        {
            if (_ViewIdToAddedBlockIdsMap[newViewId].Count != 0 ||
                _ViewIdToRemovedBlockIdsMap[newViewId].Count != 0 ||
                _ViewIdToCurrentBlockIdsMap[newViewId].Count != 0 ||
                _ViewIdToModifiedBlockIdsMap[newViewId].Count != 0)
                throw new ArgumentException();
            int syncedViewId = -1;
            IList<CmBlockIdWithView<TBlockIdType>> syncedBlockList = null;
            foreach (KeyValuePair<int , IList<CmBlockIdWithView<TBlockIdType>>> pair in _ViewIdToCurrentBlockIdsMap)
            {
                if (pair.Key == newViewId)
                    continue;
                syncedViewId = pair.Key;
                syncedBlockList = pair.Value;
                break;
            }
            if (syncedViewId == -1)
                return;
            if (syncedBlockList == null)
                throw new ArgumentException();
            foreach (CmBlockIdWithView<TBlockIdType> idWithView in syncedBlockList)
            {
                TLodBlockType lodBlock = GetBlock(idWithView.Id, idWithView.ViewRef);
                AddLodBlockByView(newViewId, lodBlock);
            }
        }

        /// <summary>
        /// Removes matching entries from every view's list. The backward loop keeps RemoveAt from
        /// skipping the element that slides into the freed slot.
        /// </summary>
        private static void RemoveViewRefFromDictionary(Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> idToIdMap,
                                                        CmDbRef viewRef)
        {
            foreach (KeyValuePair<int, IList<CmBlockIdWithView<TBlockIdType>>> idWithViewsPair in idToIdMap)
            {
                IList<CmBlockIdWithView<TBlockIdType>> idsWithView = idWithViewsPair.Value;
                int Count = idsWithView.Count;
                for (int i = Count - 1; i >= 0; i--)
                {
                    if (idsWithView[i].ViewRef == viewRef)
                    {
                        idsWithView.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Moves each entry with the given view ref from one map's list to the list under the same
        /// view id in the other map. The indexer lookup throws if the second map lacks that key, so
        /// both maps must share their keys, which OnViewAdded and OnViewDeleted keep.
        /// </summary>
        private static void RemoveAndAddByViewRef(Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>>
                                                      toRemoveIdToIdMap,
                                                  Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> toAddIdToIdMap,
                                                  CmDbRef viewRef)
        {
            foreach (KeyValuePair<int, IList<CmBlockIdWithView<TBlockIdType>>> idWithViewsPair in toRemoveIdToIdMap)
            {
                int viewId = idWithViewsPair.Key;
                IList<CmBlockIdWithView<TBlockIdType>> toRemoveIdWithViews = idWithViewsPair.Value;
                IList<CmBlockIdWithView<TBlockIdType>> toAddIdWithViews = toAddIdToIdMap[viewId];

                int Count = toRemoveIdWithViews.Count;
                for (int i = Count - 1; i >= 0; i--)
                {
                    if (toRemoveIdWithViews[i].ViewRef == viewRef)
                    {
                        AddBlockIntoList(toRemoveIdWithViews[i], toAddIdWithViews);
                        toRemoveIdWithViews.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Adding is idempotent: a pair already in the list is skipped, so each list holds a given
        /// id and view ref at most once.
        /// </summary>
        private static void AddBlockIntoList(TLodBlockType lodBlock, IList<CmBlockIdWithView<TBlockIdType>> idList)
        {
            if (HasBlockInList(lodBlock.BlockId, lodBlock.ViewRef, idList))
                return;
            idList.Add(new CmBlockIdWithView<TBlockIdType>((TBlockIdType)lodBlock.BlockId, lodBlock.ViewRef));
        }

        private static void AddBlockIntoList(CmBlockIdWithView<TBlockIdType> idWithView,
                                             IList<CmBlockIdWithView<TBlockIdType>> idList)
        {
            if (HasBlockInList(idWithView.Id, idWithView.ViewRef, idList))
                return;
            idList.Add(idWithView);
        }

        private static bool HasBlockInList(CmBlockId blockId, CmDbRef viewRef,
                                           IList<CmBlockIdWithView<TBlockIdType>> idList)
        {
            for (int i = 0, size = idList.Count; i < size; i++)
            {
                CmBlockIdWithView<TBlockIdType> idWithView = idList[i];
                if (idWithView.Id.Equals(blockId) && idWithView.ViewRef == viewRef)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the first match is removed; because the add helpers never store duplicates, that is
        /// the only one.
        /// </summary>
        private static void RemoveBlockFromList(TLodBlockType lodBlock, IList<CmBlockIdWithView<TBlockIdType>> idList)
        {
            for (int i = 0, size = idList.Count; i < size; i++)
            {
                CmBlockIdWithView<TBlockIdType> idWithView = idList[i];
                if (idWithView.Id.Equals(lodBlock.BlockId) && idWithView.ViewRef == lodBlock.ViewRef)
                {
                    idList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// The view ref is stripped and each id is passed through Clone into a new list. For
        /// example, a view holding pairs (A, r1) and (B, r2) yields the list [A, B].
        /// </summary>
        private static IList<TBlockIdType> GetBlockIds(int viewId,
                                                       Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>>
                                                           inputMaps)
        {
            IList<CmBlockIdWithView<TBlockIdType>> rtnIdWithViews;
            if (!inputMaps.TryGetValue(viewId, out rtnIdWithViews))
                return new List<TBlockIdType>();
            IList<TBlockIdType> rtnIdList = new List<TBlockIdType>();
            // We use return a list of CmBlockIds, these cmBlockIds should just for checking if object is existing,
            // so we can remove the View Ref.
            foreach (CmBlockIdWithView<TBlockIdType> idWithView in rtnIdWithViews)
            {
                rtnIdList.Add((TBlockIdType) idWithView.Id.Clone());
            }
            return rtnIdList;
        }

        /// <summary>
        /// Only +1 and -1 are accepted; any other step throws ArgumentException. For example, a
        /// block shown in views 1 and 2 has a count of 2. Removing it from view 1 leaves 1, and
        /// deleting view 2 brings it to 0, which deletes it.
        /// </summary>
        private void IncrementLodBlockCount(TLodBlockType lodBlock, int increments)
        {
            int lodBlockIdx = IndexOf( lodBlock );
            if (increments == 1)
            {
                // Increment the count
                if (lodBlockIdx == -1)
                {
                    // A block must already be in the list before it can be counted;
                    // AddLodBlockByView inserts it first for this reason.
                    throw new InvalidOperationException();
                }
                _LodBlockCount[lodBlockIdx]++;
            }
            else if (increments == -1)
            {
                // Decrement the count, if the count turns out to be zero , delete the block
                if (lodBlockIdx == -1)
                    throw new InvalidOperationException();
                _LodBlockCount[lodBlockIdx]--;
                // A count below zero means more removals than additions for this block, so the
                // method throws instead of storing it.
                if (_LodBlockCount[lodBlockIdx] < 0)
                    throw new InvalidOperationException();
                if (_LodBlockCount[lodBlockIdx] == 0)
                {
                    // DeleteAt runs first so that OnRemoveAt drops the matching count entry;
                    // Dispose runs on the block after it has left the list.
                    DeleteAt( lodBlockIdx );
                    lodBlock.Dispose();
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Blocks a view gained since its last ClearChanges; the key set of this map is also used
        /// as the set of registered views.
        /// </summary>
        private readonly Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> _ViewIdToAddedBlockIdsMap =
            new Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>>();

        /// <summary>
        /// Blocks a view lost since its last ClearChanges, including those moved here by
        /// DeleteViewRef.
        /// </summary>
        private readonly Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> _ViewIdToRemovedBlockIdsMap =
            new Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>>();

        /// <summary>
        /// Blocks already in a view's current list that changed since the last ClearChanges and
        /// were not added in the same interval.
        /// </summary>
        private readonly Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> _ViewIdToModifiedBlockIdsMap =
            new Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>>();

        /// <summary>
        /// The full set of blocks each view shows now; it decides which blocks OnViewDeleted
        /// releases and which ones SyncNewView copies.
        /// </summary>
        private readonly Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>> _ViewIdToCurrentBlockIdsMap =
            new Dictionary<int, IList<CmBlockIdWithView<TBlockIdType>>>();

        /// <summary>
        /// Per-block view counts, index-aligned with the base list through OnInsertAt and
        /// OnRemoveAt.
        /// </summary>
        private readonly IList<int> _LodBlockCount = new List<int>();
    }
}
