/*
 * Decides which point blocks of a project are drawn for one view and how densely, then hands them
 * out one reusable buffer at a time. SetCursorMode derives a level offset and point budget from
 * the mode and the view's pixel error coefficient. SetBlockIdAndReset chooses all visual blocks or
 * a single block plus extra clip planes, and Reset rebuilds the block index list, a parallel list
 * of frustum and clip relations, the visible-block count and, when level ordering applies,
 * per-block start and end levels. Current resets lazily, and MoveNext steps by level or by block
 * and clears the cache when done, so the next access rebuilds everything. GetLodCounts previews
 * point totals per level pass without moving the traversal.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone.Com;
using CmClipPlane = SelviZa.CycloneModel.Core.CmClipPlane;
using CmBbox3d = SelviZa.CycloneModel.Core.CmBbox3d;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Enumerates points as visualization-ready subblocks.
	/// </summary>
	public partial class CmPointVisualTraverser : ICmPointVisualTraverser
	{
        readonly CmProject _Owner;

		/// <summary>
		/// Retrieves the scanfile owning this enumerators.
		/// </summary>
		public CmProject Owner { get { return _Owner; } }

        readonly int _ViewId;
        /// <summary>
        /// Set only through SetCursorModeEx; Reset turns it into _UseLodOrder only when the other
        /// conditions there also hold.
        /// </summary>
        bool _LodOrdered = false;
		public enum CursorMode
		{
			/// <summary>
			/// SUMMARY has no case in SetCursorMode, so the level offset and budget keep whatever
			/// values they already had; Reset also leaves the view null in this mode, so no frustum
			/// culling applies.
			/// </summary>
			SUMMARY,
			/// <summary>what's on screen, now</summary>
			VISIBLE,
			/// <summary>hide-and-splat</summary>
			DYNAMIC,
			/// <summary>for printing and hard copies</summary>
			PLOT,
		};
		CursorMode _CursorMode;
		/// <summary>
		/// Number of levels by which block sizes and start levels are lowered below the level
		/// otherwise chosen.
		/// </summary>
		int _LevelsBack;
		double _MinSpacing;
		/// <summary>
		/// Point budget; GetLodCounts stops adding passes once its running total reaches this.
		/// </summary>
		int _MaxPoints;

		/// <summary>
		/// Controls whether extra clipping is used when computing visible points.
		/// </summary>
		public static bool SupportExtraClip = true;

		CmView _ViewPtr;
		CmFrustum3d _Frustum;
		List<CmClipPlane> _FrustumPlanes;

		/// <summary>
		/// Raw clip values as passed in, five per plane; only meaningful while _UseExtraClip is
		/// true.
		/// </summary>
		double[] _ExtraPlanes;
		int _ExtraPlaneCount;
		bool _UseExtraClip;
		bool _NeedClipTest;
		int _NumberPoints;
		int _CurrIndex;
		int _TotalFill;
		/// <summary>
		/// True after Reset and cleared by ClearCache; Current and GetLodCounts call Reset when it
		/// is false.
		/// </summary>
		bool _Reset;
		CmBlockId _BlockId;
		bool _TraverseAllBlocks;
		int _NumberBlocks;
		int _NumberVisBlocks;
		int _CurrBlock;
		/// <summary>
		/// One buffer, created once and reused for every block that Current returns.
		/// </summary>
		readonly CmPointVisualBlock _PointVisualBlock;

		public void SetCursorMode(CursorMode value)
        {
			_CursorMode = value;
			CmView view = Owner.Views.GetView(_ViewId, false);
			// Without a view the coefficient is 1.0, whose base-2 log is 0, so VISIBLE and PLOT
			// start with no extra levels back.
			double pixelErrorCoef = view != null ? view.DispPixErrorCoef : 1.0;

			_MinSpacing = Owner.Preferences.PointSpacing;

			switch (_CursorMode)
			{
				case CursorMode.PLOT:
					// Base-2 log truncated toward zero: a coefficient of 3 gives about 1.58, so 1
					// level back; a coefficient below 1 gives a negative value, which is clamped
					// to 0.
					_LevelsBack = (int)(Math.Log(pixelErrorCoef) / Math.Log(2.0));
					if (_LevelsBack < 0)
						_LevelsBack = 0;
					if (!_Owner.HasPceBlocks)
					{
						// Keeps dropping one more level until the counted plot points fit
						// MAX_PLOT_POINTS; this count walks the current block list, so it needs a
						// prior Reset to have filled that list.
						while (GetPlotPointCount() > Owner.LodManager.MAX_PLOT_POINTS)
							_LevelsBack++;
					}
					_MaxPoints = Owner.LodManager.MAX_PLOT_POINTS;
					break;

				case CursorMode.DYNAMIC:
					_LevelsBack = 2;
					_MaxPoints = Owner.LodManager.MAX_DYNA_POINTS;
					break;

				case CursorMode.VISIBLE:
					_LevelsBack = (int)(Math.Log(pixelErrorCoef) / Math.Log(2.0));
					if (_LevelsBack < 0)
						_LevelsBack = 0;
					_MaxPoints = Owner.LodManager.MAX_LOAD_BUDGET;
					break;
			}
		}

		public void SetCursorModeEx(CursorMode value, Boolean lodOrdered)
		{
			_LodOrdered = lodOrdered;
			SetCursorMode(value);
		}

		/// <summary>
		/// With extra clipping disabled globally or a null list, clipping is turned off but the old
		/// _ExtraPlanes array is left in place.
		/// </summary>
		void SetClipPlanes(List<double> clipPlanes)
        {
			if (!SupportExtraClip || clipPlanes == null)
            {
				_UseExtraClip = false;
				_ExtraPlaneCount = 0;
			}
            else
            {
				// Integer division: 12 values give 2 planes, and the 2 leftover values are still
				// copied into the array.
				int planesCount = clipPlanes.Count / 5;
				_ExtraPlaneCount = planesCount;
				_UseExtraClip = planesCount > 0;
				_ExtraPlanes = clipPlanes.ToArray();
			}
		}

		// Cached states for block and lod tarversal respectively.

		private IList<Int32> _ToRenderPointBlockIndices = new List<Int32>();
		/// <summary>
		/// Parallel to _ToRenderPointBlockIndices: for each block, -1 if culled, 0 if partly
		/// inside, 1 if fully inside.
		/// </summary>
		private IList<Int32> _ToRenderPointBlockCulls = new List<Int32>();
		private bool _UseLodOrder = false;
		/// <summary>
		/// Per-block start and end levels, indexed like _ToRenderPointBlockIndices; filled only
		/// when _UseLodOrder is set.
		/// </summary>
		private int[] _StartLods = null;
		private int[] _EndLods = null;

		/// <summary>
		/// Initializes the traverser.
		/// </summary>
		public CmPointVisualTraverser(CmProject owner, CursorMode mode, Int32 viewNumber)
		{
			_TraverseAllBlocks = true;
			_BlockId = null;
			_Owner = owner;
			_ViewId = viewNumber;
			_LodOrdered = false;
			_CursorMode = mode;

			_PointVisualBlock = new CmPointVisualBlock(3000);

			// Runs before any Reset, so the block count is still 0 here and the PLOT fitting loop
			// counts no points.
			SetCursorMode(_CursorMode);
			_Reset = false;
		}

		public void ClearCache()
		{
			// With the flag cleared, the next Current or GetLodCounts call rebuilds the block
			// lists instead of reading the emptied ones.
			_Reset = false; // important

			_ToRenderPointBlockIndices.Clear();
			_ToRenderPointBlockCulls.Clear();

			_NumberBlocks = 0;
			_NumberVisBlocks = 0;
		}

		/// <summary>
		/// Prepares to run through the cloud and return points to be visualized.
		/// </summary>
		/// <param name="blockId">If non-<b>null</b>, only output these points.</param>
		/// <param name="clipPlanes">clipping planes in 5-tuple encoding</param>
		public void SetBlockIdAndReset(CmBlockId blockId, List<double> clipPlanes)
		{
			_TraverseAllBlocks = blockId == null;
			// The traverser keeps its own clone rather than the caller's object.
			_BlockId = _TraverseAllBlocks ? null : (CmBlockId)blockId.Clone();
			SetClipPlanes(clipPlanes);
			// The first Reset builds the block list that PLOT mode counts inside SetCursorMode;
			// the second Reset rebuilds the lists and rewinds the buffer with the final mode
			// settings.
			Reset();
			SetCursorMode(_CursorMode);
			
			Reset();
		}

		/// <summary>
		/// Prepares to run through the cloud and return points to be visualized.
		/// </summary>
		/// <param name="blockId">If non-<b>null</b>, only output these points.</param>
		/// <param name="densityLevel">An incremental increase or decrease of current density level</param>
		/// <param name="minSpacing">Specifies maximum surface resolution between screen pixels.</param>
		/// <param name="clipPlanes">clipping planes in 5-tuple encoding</param>
		public void SetBlockIdAndReset(CmBlockId blockId, int densityLevel, double minSpacing, List<double> clipPlanes)
		{
			_TraverseAllBlocks = blockId == null;
			_BlockId = _TraverseAllBlocks ? null : (CmBlockId)blockId.Clone();
			// Clip planes are only set after this first Reset, so the culls it computes use the
			// previous clip settings; the final Reset uses the new ones.
			Reset();
			SetCursorMode(_CursorMode);
			// Only a positive density level adds levels back; zero or negative values leave the
			// mode's offset unchanged.
			if (densityLevel > 0)
				_LevelsBack += densityLevel;
			// A zero spacing keeps the preference value loaded by SetCursorMode.
			if (minSpacing != 0.0)
				_MinSpacing = minSpacing;
			SetClipPlanes(clipPlanes);
			
            Reset();
		}

		/// <summary>
		/// Returns the current point block buffer.
		/// </summary>
		public CmPointVisualBlock Current
		{
			get
			{
				if (!_Reset)
					Reset();
				return _PointVisualBlock;
			}
		}

		/// <summary>
		/// Moves to the next point block to be drawn.
		/// </summary>
		/// <returns>Whether there is another point block to be drawn.</returns>
		public bool MoveNext()
		{
			bool value = _UseLodOrder ? MoveNextByLevel() : MoveNextByBlock();
			// When traversal ends, the cache is cleared so that a later Current starts a fresh
			// pass.
			if (!value)
				ClearCache();
			return value;
		}

		int GetDisplaySizeOfBlock(CmPointBlock pset)
		{
			int loadSize = 0;

			// Blind case without a view: size comes from a fixed level for SUMMARY, two levels
			// below the full load size for DYNAMIC, or _LevelsBack levels below it for the other
			// modes.
			if (_ViewPtr == null)
            {
				if (_CursorMode == CursorMode.SUMMARY)
                {
					loadSize = pset.GetLoadSizeAtLevel(7);
                }
                else if (_CursorMode == CursorMode.DYNAMIC)
                {
					loadSize = pset.GetSizeLowerBy(pset.LoadSize, 2);
				}
                else
                {
					loadSize = pset.GetSizeLowerBy(pset.LoadSize, _LevelsBack);
				}
				loadSize = pset.GetSizeLowerBy(loadSize, _MinSpacing);
			}
            else
            {
				if (_CursorMode == CursorMode.SUMMARY)
                {
					loadSize = pset.GetLoadSizeAtLevel(7);
                }
                else
                {
					bool dynamic = (_CursorMode == CursorMode.DYNAMIC);
					// With a view, DYNAMIC passes 1 to GetBestDispSize and skips the extra level
					// drop; the other modes pass 0 and are then lowered by _LevelsBack.
					loadSize = pset.GetBestDispSize(_ViewPtr, dynamic ? 1 : 0);
					if (!dynamic)
						loadSize = pset.GetSizeLowerBy(loadSize, _LevelsBack);
				}
				// In both branches the result is finally lowered to respect the minimum spacing.
				loadSize = pset.GetSizeLowerBy(loadSize, _MinSpacing);
			}
			return loadSize;
		}
	
		/// <summary>
		/// Counts points at each LOD, prior to traversing them.
		/// </summary>
		/// <param name="lodCounts">Output: points for each LOD</param>
		/// <returns>The number of LOD counts.</returns>
		public int GetLodCounts(ICollection<int> lodCounts)
		{
			if (lodCounts == null)
				throw new ArgumentNullException();

			lodCounts.Clear();

			// These cases return 0 with the collection left empty.
			if (Owner.ViewAttributes.HidePoints)
				return 0;
			else if (!_UseLodOrder)
				return 0;
			else if (_CursorMode == CursorMode.SUMMARY)
				return 0;

			if (!_Reset)
				Reset();

			int totalFill = 0, noFill = 0;
			// Works on a copy so the traversal's own start levels are not advanced.
			int[] start = new int[_StartLods.Length];
			Array.Copy(_StartLods, start, _StartLods.Length);
			IList<CmPointBlock> pointset = Owner.PointBlocks.Values;
			int blocksLeft = 0;

			// Round-robin over blocks, advancing each block by one level per visit; it stops after
			// _NumberVisBlocks consecutive visible-block failures or when the budget is reached.
			// With no visible blocks the loop never runs.
			while (noFill < _NumberVisBlocks)
            {
				if (totalFill >= _MaxPoints)
					break;
				// Each completed pass appends the running total, so entries are cumulative: if
				// pass one adds 100 and 50 points and pass two adds 300, the entries are 150 then
				// 450. A pass that ends when the loop exits is not appended.
				if (blocksLeft == _NumberBlocks)
                {
					blocksLeft = 0;
					lodCounts.Add(totalFill);
				}

				if (_ToRenderPointBlockCulls[blocksLeft] != -1)
				{
					CmPointBlock block = pointset[_ToRenderPointBlockIndices[blocksLeft]];

					if (block != null && block.LoadSize != 0 && block.VFlag != -1)
					{
						// This block has passed its end level, so it counts as a failure.
						if (start[blocksLeft] > _EndLods[blocksLeft])
						{
							noFill++;
						}
						else
						{
							int lod, size;
							if (!block.GetLevelChunkSize(start[blocksLeft], out lod, out size))
							{
								noFill++;
							}
							else
							{
								// increase count by one extra level's worth

								noFill = 0;
								// Any successful block resets the failure count, so the loop
								// continues while at least one block still yields levels.
								start[blocksLeft]++;
								if (size != 0)
									totalFill += size;
							}
						}
					}
				}

				blocksLeft++;
			}
			if (CmLog.DebugLevel > 1)
            {
				CmLog.Write("Clips = {0};", _ExtraPlaneCount);
				CmLog.Write("LODs =");
				foreach (int size in lodCounts)
					CmLog.Write(" {0:d}", size);
				CmLog.WriteLine("");
			}
			return lodCounts.Count;
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public void Reset()
		{
			_Reset = true;
			// In SUMMARY mode the view stays null, which leaves the frustum planes null and makes
			// every frustum test report partial containment.
			_ViewPtr = (_CursorMode == CursorMode.SUMMARY) ? null : Owner.Views.GetView(_ViewId, false);
			_Frustum = _ViewPtr != null ? new CmFrustum3d(_ViewPtr.Camera) : null;

			if (_Frustum != null)
            {
				_FrustumPlanes = new List<CmClipPlane>(6);
				foreach (CycloneModel.Core.CmPlane plane in _Frustum.GetPlanes())
					_FrustumPlanes.Add(new CmClipPlane(plane));
			}
            else
            {
				_FrustumPlanes = null;
			}

            IList<CmBlockId> visualblocks;

            if (_TraverseAllBlocks) // all visible block
            {
                // Either every block id the LOD manager lists for this view, or just the stored
                // single block.
                visualblocks = Owner.LodManager.GetVisualBlockIds(_ViewId);
			    _ToRenderPointBlockIndices = Owner.PointBlocks.GetPointBlockIndicesOfView(visualblocks);
            }
            else // the one block
            {
                _ToRenderPointBlockIndices = Owner.PointBlocks.GetPointBlockIndicesOfView(new CmBlockId[] {_BlockId});
            }

			_NumberBlocks = _ToRenderPointBlockIndices.Count;

			_ToRenderPointBlockCulls.Clear();

            IList<CmPointBlock> pointset = Owner.PointBlocks.Values;
			
			foreach (Int32 idx in _ToRenderPointBlockIndices)
            {
				CmPointBlock block = pointset[idx];
				// Null blocks are marked -1 so both later passes skip them.
				_ToRenderPointBlockCulls.Add(block != null ? RelationWithBox(block.VBox) : -1);
			}

			int numVis = 0, numNonCulled = 0, idx2 = 0;

			while (idx2 < _NumberBlocks)
            {
				if (_ToRenderPointBlockCulls[idx2] != -1)
				{
					numNonCulled++;
                
					CmPointBlock block = pointset[_ToRenderPointBlockIndices[idx2]];
                
					// Visible means not culled, non-null, with a nonzero load size and a VFlag
					// other than -1; GetLodCounts uses this count as its failure limit.
					if (block != null && block.LoadSize != 0 && block.VFlag != -1)
						numVis++;
				}
                idx2++;
			}
			_NumberVisBlocks = numVis;
			if (CmLog.DebugLevel > 1 && _TraverseAllBlocks) // don't write twice for each project view pass
				CmLog.WriteLine("Among {0} blocks, {1} in view cull, {2} visible.", 
					_NumberBlocks, numNonCulled, numVis);

			// Level ordering needs the SetCursorModeEx request, traversal of all blocks, more than
			// one block, and VISIBLE or DYNAMIC mode.
			_UseLodOrder = _LodOrdered && _TraverseAllBlocks && _NumberBlocks > 1 
				&& (_CursorMode == CursorMode.VISIBLE || _CursorMode == CursorMode.DYNAMIC);

			if (CmLog.DebugLevel > 1 && _TraverseAllBlocks) // don't write twice for each project view pass
				CmLog.WriteLine("Points will be displayed in {0}.", _UseLodOrder ? "LOD" : "blocks");

			if (_UseLodOrder)
            {
				PrepareStartLods();
			}

			// Rewinds the traversal and empties the shared buffer.
			_CurrBlock = 0;
			_TotalFill = 0;
			_CurrIndex = 0;
			_PointVisualBlock.Fill = 0;
			_PointVisualBlock.LodChangeIndex = -1;
			_PointVisualBlock.LodChangeCount = 0;

            if (_ViewPtr != null)
				_ViewPtr.UpdateView();
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		void PrepareStartLods()
		{
            IList<CmPointBlock> pointset = Owner.PointBlocks.Values;
			_StartLods = new int[_NumberBlocks];
			_EndLods = new int[_NumberBlocks];
            
			for (int idx = 0; idx < _NumberBlocks; idx++)
            {
				// Skipped blocks keep start -100 and end 0.
				_StartLods[idx] = -100;
				_EndLods[idx] = 0;
				CmPointBlock block = pointset[_ToRenderPointBlockIndices[idx]];

				if (block == null)
					continue;
				if (block.LoadSize == 0)
					continue;
				if (block.VFlag == -1)
					continue;

				// compute this for all potentially visible blocks,
				// in case we run over budget.

				if (_ViewPtr == null)
                {
					// blind-loading situation
					int lod = block.GetLevelLowerBy(100, 0.0);
					// Without a view, start and end are the same level, so each block contributes
					// one level.
					lod = block.GetLevelLowerBy(lod, _LevelsBack);
					_StartLods[idx] = lod;
					_EndLods[idx] = lod;
				}
                else
                {
					if (_ToRenderPointBlockCulls[idx] == -1)
						continue;

					int lodMatch = block.GetLevelMatchingView(_ViewPtr);
					int minLod = block.GetLevelLowerBy(lodMatch, _MinSpacing);
					_StartLods[idx] = minLod;
					int maxLod = block.GetLevelLowerBy(100, 0.0);
					// The end is the smaller of the view-derived start and the level obtained by
					// lowering from 100.
					_EndLods[idx] = ( minLod > maxLod )? maxLod: minLod;
				}
			}
			// Shifts all starts so the largest becomes 0: starts 3, 5 and -100 become -2, 0 and
			// -105. End levels are not shifted.
			int relpos = -100;
			for (int idx = 0; idx < _NumberBlocks; idx++)
				if (relpos < _StartLods[idx])
					relpos = _StartLods[idx];
			for (int idx = 0; idx < _NumberBlocks; idx++)
				_StartLods[idx] -= relpos; // subtract them, so everything starts near 0

			if (CmLog.DebugLevel > 2)
            {
				CmLog.WriteLine("Render LOD begin state (budget={0}):", _MaxPoints);
				for (int idx = 0; idx < _NumberBlocks; idx++)
                {
					CmPointBlock block = pointset[_ToRenderPointBlockIndices[idx]];

					// The debug dump prints level tables in the form each block type provides.
					CmPointBlockImp blockImp = block as CmPointBlockImp;

					if (blockImp != null)
                    {
						CmLog.Write("{0} Lvl {1}-{2} in {3}:[", idx, 
							_StartLods[idx], _EndLods[idx], blockImp.LodCount);
					
						for (int jdx = 0; jdx < blockImp.LodCount; jdx++)
							CmLog.Write("{0} ", blockImp.Lodc[jdx]);
					
						CmLog.WriteLine("]");
					}

					CmPointBlockPce blockPce = block as CmPointBlockPce;

					if (blockPce != null)
					{
						CmLog.Write("{0} Lvl {1}-{2} in {3}:[", idx, 
							_StartLods[idx], _EndLods[idx], blockPce.LoadSize);
						
						for(int jdx = 0; jdx < GriddedLod256.LodCount; jdx++)
						    CmLog.Write("{0} ", GriddedLod256.Lodc[jdx]);
						
						CmLog.WriteLine("]");
					}
				}
			}
		}

		/// <summary>
		/// Plot modes do not traverse LODs; they just want LOD 0.
		/// </summary>
		int GetPlotPointCount()
		{
            // Also rewinds _CurrBlock and _CurrIndex to 0, which is why callers run Reset again
            // afterwards.
            IList<CmPointBlock> pointset = Owner.PointBlocks.Values;
			int totalFill = 0;
			_CurrBlock = 0;
			for (; _CurrBlock < _NumberBlocks; _CurrBlock++)
            {
                CmPointBlock block = pointset[_ToRenderPointBlockIndices[_CurrBlock]];

				totalFill += GetPlotPointCountInPointBlock(block);
			}
			_CurrIndex = 0;
			_CurrBlock = 0;
			
            return totalFill;
		}
	
		/// <summary>
		/// A point is excluded as soon as any frustum plane does not contain it.
		/// </summary>
		bool FrustumExcludes(ref LinearAlgebra.Point3D point)
		{
			foreach (CmClipPlane plane in _FrustumPlanes)
				if (!plane.Contains(point))
					return true;
			return false;
		}
	
		/// <summary>
		/// Returns 1 if the extents are enclosed fully by the frustum, -1 if
		/// no part, or zero if the extents are partially enclosed.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		int FrustumRelationWith(CmBbox3d box)
		{
			// Without frustum planes every box counts as partly inside, so nothing is culled by
			// the frustum.
			if (_FrustumPlanes == null)
				return 0;

			int nPlanes = _FrustumPlanes.Count;
			int[] planeCounts = new int[nPlanes];
			for (int idx = 0; idx < nPlanes; idx++)
				planeCounts[idx] = 0;
			foreach (LinearAlgebra.Point3D corner in box.Corners)
			{
				for (int idx = 0; idx < nPlanes; idx++)
					planeCounts[idx] += _FrustumPlanes[idx].Contains(corner) ? 1 : 0;
			}
			// If some plane contains none of the 8 corners, the whole box lies outside that plane.
			for (int idx = 0; idx < nPlanes; idx++)
				if (planeCounts[idx] == 0)
					return -1;
			// Fully inside only if every plane contains all 8 corners; for example, a box
			// straddling one plane with 4 corners on each side gives 0.
			for (int idx = 0; idx < nPlanes; idx++)
				if (planeCounts[idx] != 8)
					return 0;
			return 1;
		}

		int RelationWithBox(CmBbox3d box)
        {
            int clipFlag = FrustumRelationWith(box);
			// Extra clipping is checked only when the frustum does not already cull the box: -1 if
			// either test culls, 1 only if both report fully inside, otherwise 0.
			if (clipFlag >= 0 && _UseExtraClip)
            {
				int clipFlag2 = ClippingRelationWithBox(box);
				if (clipFlag2 == -1)
					clipFlag = -1;
				else if (clipFlag2 == 1 && clipFlag == 1)
					clipFlag = 1;
				else
					clipFlag = 0;
			}
			return clipFlag;
		}
	}
}
