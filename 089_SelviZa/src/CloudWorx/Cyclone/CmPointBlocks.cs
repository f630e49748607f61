/*
 * Holds a project's point blocks in a sorted list and forwards most operations (reload, picking,
 * fence and clipping segmentation, point counts) to each block, then sums or combines the results.
 * It caches three aggregate boxes: the union of full block bounds, the union of visible bounds,
 * and a compact box that trims outlying visible points. Each box is rebuilt lazily on its first
 * read after a dirty flag is set by insertion, removal, reload or clipping. Many loops skip null
 * blocks, empty blocks and blocks whose VFlag is -1.
 */
using System;
using System.Collections.Generic;
using EvraVan;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmPointBlocks : CmSortedList<CmPointBlock>, ICmPointBlocks
	{
		private readonly CmProject _Owner;
		public    CmProject           Owner   { get { return _Owner; }}

		public CmPointBlocks(CmProject owner)
		{
			_Owner = owner;
			Reserve (512);
		}

		/// <summary>
		/// Adding or removing a block can change every aggregate, so all three boxes are marked for
		/// recalculation.
		/// </summary>
		protected override void OnInsertAt(int pos)
		{
			_IsBboxDirty = true;
			_IsVboxDirty = _IsCboxDirty = true;
		}

		protected override void OnRemoveAt(int pos)
		{
			_IsBboxDirty = true;
			_IsVboxDirty = _IsCboxDirty = true;
		}

		private readonly CmBbox3d _Bbox = new CmBbox3d();
		public CmBbox3d Bbox { get { CalcBBox(); return _Bbox; } }

		private readonly CmBbox3d _Vbox = new CmBbox3d();
		public CmBbox3d Vbox { get { CalcVBox(); return _Vbox; } }

		private readonly CmBbox3d _Cbox = new CmBbox3d();
		/// <summary>
		/// The compact box keeps about 95% of the visible points.
		/// </summary>
		public CmBbox3d Cbox { get { CalcCompactBox(0.95);  return _Cbox; } }
		
		/// <summary>
		/// Builds a new list on every read, filled with each block's BlockId in list order.
		/// </summary>
		public IList<CmBlockId> BlockIds { get {
			List< CmBlockId> blockIds = new List< CmBlockId>(Count);
			
			foreach ( CmPointBlock pt_block in this.Values ) {
				blockIds.Add( pt_block.BlockId );
			}
			return blockIds;
		} }

		private bool _IsBboxDirty;
		private bool _IsVboxDirty;
		private bool _IsCboxDirty;

		/// <summary>
		/// The union of each block's BBox, which the block itself recalculates lazily if its own
		/// data changed.
		/// </summary>
		private void CalcBBox()
		{
			if (!_IsBboxDirty)  return;
			_IsBboxDirty = false;
			
			_Bbox.Invalidate ();
			foreach (CmPointBlock e in Values)
				_Bbox.Add (e.BBox);
		}

		private void CalcVBox ()
		{
			if (!_IsVboxDirty)  return;
			_IsVboxDirty = false;
			
			_Vbox.Invalidate ();
			foreach (CmPointBlock e in Values)
				_Vbox.Add (e.VBox);
		}

		/// <summary>
		/// Starts from the visible box and then averages all visible points. Distances from that
		/// mean are binned into 100 bins, each one hundredth of the full-box diagonal wide. The
		/// loop walks inward from the farthest bin and lets up to n*(1-percentage) points fall
		/// outside. The box is then intersected with a cube around the mean. The dirty flag is
		/// cleared before the early return, so an empty result is not retried.
		/// </summary>
		private void CalcCompactBox (double percentage)
		{
			int bins = 100;
			if (!_IsCboxDirty) return;
			_IsCboxDirty = false;	

			_Cbox.Set (Vbox.MinCorner, Vbox.MaxCorner);
			CmLog.WriteLine( "Visual range is {0}-{1}", _Cbox.MinCorner, _Cbox.MaxCorner);

			List<Point3D> points = new List<Point3D>( 2000000);
			Point3D mp = new Point3D();
			int n = 0;
			foreach (CmPointBlock block in this.Values) {
				points.Clear();
				n += block.GetVisiblePoints( points );
				foreach (Point3D p in points)
					mp += p;
			}
			// With no visible points n is zero, so the compact box stays the visible box. The
			// later per-bin percentages divide by n as well.
			if (n == 0) return;
			mp /= n;

			double box = Bbox.Diagonal;
			int[] count = new int[bins];
			for (int i = 0; i < bins; ++i) count[i] = 0;

			foreach (CmPointBlock block in this.Values) {
				points.Clear();
				block.GetVisiblePoints (points);
				foreach (Point3D p in points) {
					Vector3D v = mp - p;
					double r = v.Length;
					// A distance at or beyond the diagonal is clamped into the last bin.
					int index = (int) (r * bins / box);
					if (index >= bins) index = bins - 1;
					count[ index ]++;
				}
			}

			// For example, with 1000 points at 0.95, up to 50 points may lie outside. If bins 99
			// to 90 are empty and bin 89 holds 60, the loop stops at b = 89.
			int maxMissed = (int)(n*(1.0-percentage));
			int k = 0;

			int b;
			// The loop stops at b = 1, so b never drops below 0 and the range is at least one bin
			// wide.
			for (b = bins - 1; b > 0; b--) {
				if (k + count [b] > maxMissed) {
					break;
				}
				k += count [b];
			}// for

			// The range is the cube's half-width: with b = 89 it is 0.9 of the diagonal.
			double range = box * (b + 1) / (1.0*bins);
			Vector3D d = new Vector3D (range, range, range);
			_Cbox.Intersect (new CmBbox3d (mp - d, mp + d));
			CmLog.WriteLine ("Compac range is {0}-{1}", _Cbox.MinCorner, _Cbox.MaxCorner);

			// The histogram is logged in tenths of a percent of n, 20 bins per line.
			if (CmLog.DebugLevel > 1) {
				CmLog.WriteLine ("Range histogram with {0} bins range inc = {1}: value in 1/1000s", bins, box/bins);
				for (int i = 0; i < bins; ++i) {
					double nnn = count [i] * 100.0 / n;
					CmLog.Write ("{0}:{1} ", i, (int)(10*nnn + 0.5));
					if (i % 20 == 19)
						CmLog.WriteLine ("");
				}
				CmLog.WriteLine ("Cutoff range[{0}] = {1}, cutoff points = {2}/{3}", b, range, k, n);
			}

		}

		/// <summary>
		/// Builds a fresh box from only the blocks whose ViewRef matches, using either the full or
		/// the visible bounds.
		/// </summary>
		public CmBbox3d GetBBoxOfView (bool full, CmDbRef rView)
		{
			CmBbox3d box = new CmBbox3d ();
			foreach (CmPointBlock e in Values) {
				if (e.ViewRef != rView) continue;

				if (full)
					box.Add (e.BBox);
				else
					box.Add (e.VBox);
			}
			return box;
		}

		/// <summary>
		/// Always returns 1, whatever each block reports.
		/// </summary>
		public int OptimizeForRenderer (int flag)
		{
			foreach (CmPointBlock e in Values) {
				e.OptimizeForRenderer (flag);
			}
			return 1;
		}

		/// <summary>
		/// Walks the list backwards so each deletion does not shift positions still to be visited.
		/// Returns 1 if any block was removed, otherwise 0.
		/// </summary>
		public int RemoveMissingBlocks (CmLodManager pLodManager)
		{
			bool flag = false;
			
			for (int i = GetCount() - 1; i >= 0; i--) {
				CmPointBlock p = At (i);
				if (! pLodManager.HasBlock (p.BlockId, p.ViewRef)) {
					DeleteAt (i);
					flag = true;
				}
			}
			return flag ? 1 : 0;
		}

		/// <summary>
		/// Removes every block of the given view, walking backwards for the same reason as
		/// RemoveMissingBlocks. Returns 1 if any block was removed.
		/// </summary>
		public int DeleteViewRef (CmDbRef viewRef)
		{
			int nRet = 0;
			
			if (Count == 0) return nRet;

			for ( int i = GetCount() - 1; i >= 0; i--) {
				
				if ( At(i).ViewRef == viewRef) {
					DeleteAt(i);
					nRet ++;
				}
				
			}// for i
			
			return (nRet > 0)? 1: 0;
		}

		/// <summary>
		/// Once any block reports changed data, rebuild stays true through |=, so the boxes are
		/// re-marked dirty on every later iteration too. The return value tells callers whether
		/// anything was reloaded with changes.
		/// </summary>
		public bool ReloadData (int view, ICmProgressUpdater progress, double percentage)
		{
			bool rebuild = false;

			if (progress != null)
				progress.NewCounter (Count, percentage);

			foreach ( CmPointBlock block in Values ) {
				block.ReloadData( view );
				rebuild |= block.DataChanged;
				if (progress!=null)	progress.IncrementCountThrow(1);
				if (rebuild) { _IsBboxDirty = _IsVboxDirty = _IsCboxDirty = true; }
			}
			return rebuild;
		}

		/// <summary>
		/// A cheap ray test against each block's visible box runs before the per-block pick. Every
		/// block that reports a pick overwrites the block index and ID, so the last such block in
		/// list order is the one recorded. The result comes from pickRec.HasPick rather than from a
		/// local flag.
		/// </summary>
		public bool PickPoint (Point3D pickorg, Vector3D pickray, double error, bool perspective, CmPickRecord pickRec)
		{
			IList<CmPointBlock> blocks = Values;
			int numBlocks = blocks.Count;
			for (int i = 0; i < numBlocks; ++i) {
				CmPointBlock block = blocks [i];
				if ( block == null)			continue;
				if ( block.LoadSize == 0)	continue;
				if ( block.VFlag== -1)		continue;
				
				var p = new Point3D ();
				if (! block.VBox.IsIntersecting (pickorg, pickray, out p))
					continue;
				
				if (block.PickPoint (pickorg, pickray, error, perspective, pickRec)) {
					pickRec.BlockIndex = i;
					pickRec.BlockId    = block.BlockId.Id;
				}
			}
			return pickRec.HasPick;
		}
		
		/// <summary>
		/// Same filtering as PickPoint, except that the block's visible box must contain the query
		/// point.
		/// </summary>
		public bool PickPointNear (Point3D point, double pickRange, CmPickRecord pickRec)
		{
			IList<CmPointBlock> blocks = Values;
			int numBlocks = blocks.Count;
			for (int i = 0; i < numBlocks; ++i) {
				CmPointBlock block = blocks [i];
				if ( block == null)			continue;
				if ( block.LoadSize == 0)	continue;
				if ( block.VFlag== -1)		continue;
				

				if (!block.VBox.Contains (point))	continue;


				if (block.PickPointNear (point, pickRange, pickRec)) {
					pickRec.BlockIndex = i;
					pickRec.BlockId    = block.BlockId.Id;
				}
			}
			return pickRec.HasPick;
		}

		public CmBbox3d GetBBoxUsing (bool full)
		{
			return full ? new CmBbox3d (Bbox) : new CmBbox3d (Vbox);
		}

		/// <summary>
		/// Non-short-circuit |= makes every block get clipped. Only the visible and compact boxes
		/// are dirtied, because clipping does not change the full bounds.
		/// </summary>
		public bool ApplyClipping (CmClipManager pClipMgr, CmDemolishManager demolishMgr)
		{
			bool changed = false;

			foreach ( CmPointBlock pBlock in Values) {
				changed |= pBlock.ApplyClipping (pClipMgr, demolishMgr);
			}
			if (changed)
				_IsVboxDirty = _IsCboxDirty = true;
			return changed;
		}

		/// <summary>
		/// Reclips only blocks whose data changed since the last pass, then clears their flag. This
		/// is where the DataChanged flag set by ReloadData is consumed.
		/// </summary>
		public bool ApplyClippingOnPointChange (CmClipManager pClipMgr, CmDemolishManager demolishMgr)
		{
			bool changed = false;

			foreach ( CmPointBlock pBlock in Values) {
				if (!pBlock.DataChanged) 
					continue;
				changed |= pBlock.ApplyClipping (pClipMgr, demolishMgr);
				pBlock.DataChanged = false;
			}

			if (changed)
				_IsVboxDirty = _IsCboxDirty = true;
			return changed;
		}

		/// <summary>
		/// Returns -3 if the point set is not in the project's point clouds, or if no fence points
		/// were collected; otherwise it returns 0. Only blocks of that point cloud's view take
		/// part. A list capacity below 2000 is raised to 4000.
		/// </summary>
		public int SegmentByFence (CmView pView, CmFenceData fence, CmDbRef rPointset, List<Point3D> fencePts)
		{
			int pos = Owner.PointClouds.Find(rPointset);
			if (pos < 0)
				return -3;

			CmDbRef ref2 = Owner.PointClouds.At(pos).ViewRef;

			CmSet<CmDbRef> fenceRefSet = new  CmSet<CmDbRef>();
			if (fencePts.Capacity < 2000)
				fencePts.Capacity = 4000;

			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock == null) continue;
				if (pBlock.ViewRef != ref2) continue;
				if (pBlock.LoadSize == 0) continue;
				if (pBlock.VFlag == -1) continue;

				pBlock.SegmentByFence (pView, fence, rPointset, fencePts, fenceRefSet);
			}
			return (fencePts.Count == 0) ? -3 : 0;
		}

		/// <summary>
		/// A null rPointset segments the blocks of every view. Returns 6 when the reference set
		/// ends up empty, and -3 for an unknown point set.
		/// </summary>
		public int SegmentAllByFence (CmView pView, CmFenceData fence, CmDbRef rPointset, List<Point3D> fencePts, CmSet<CmDbRef> fenceRefSet)
		{
			CmDbRef pcRef = new CmDbRef();
			bool fOnlyThisPointCloud = !rPointset.IsNull;
			if (fOnlyThisPointCloud) {
				int nPos = Owner.PointClouds.Find(rPointset);
				if (nPos < 0)
					return -3;
				pcRef = Owner.PointClouds.At(nPos).ViewRef;
			}
			
			if (fencePts.Capacity < 2000)
				fencePts.Capacity = 4000;

			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock == null)
					continue;
				
				if ( fOnlyThisPointCloud) {
					if (pBlock.ViewRef != pcRef)
						continue;
				}
				
				if (pBlock.LoadSize == 0) continue;
				if (pBlock.VFlag == -1) continue;
				
				pBlock.SegmentByFence (pView, fence, CmDbRef.Null, fencePts, fenceRefSet);
			}

			return (fenceRefSet.Count == 0) ? 6 : 0;
		}

		/// <summary>
		/// Returns 6 when clipRefs is empty after all blocks have run, and 0 otherwise; the check
		/// counts the whole set passed in.
		/// </summary>
		public int SegmentByClippings (IList<ICmClipping> clippings, IList<Point3D> clipPoints, CmSet<CmDbRef> clipRefs)
		{
			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock == null) continue;
				if (pBlock.LoadSize == 0) continue;
				if (pBlock.VFlag == -1) continue;

				pBlock.SegmentByClippings (clippings, clipPoints, clipRefs);
			}
			return (clipRefs.Count == 0) ? 6 : 0;
		}

		/// <summary>
		/// Unlike the other loops, empty blocks and blocks with VFlag -1 are still asked for
		/// clashing points.
		/// </summary>
		public int GetClashingPoints (ICmClipping clipping, bool showClash, IList<Point3D> points)
		{
			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock == null)
					continue ;
				pBlock.GetClashingPoints (clipping, showClash, points);
			}
			return (points.Count == 0) ? 6 : 0;
		}

		/// <summary>
		/// Appends every block's points to one list and totals the counts the blocks return.
		/// </summary>
		public int GetPoints (List< Point3D> ptlist )
		{
			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				int m = pBlock.GetPoints (ptlist);
				n += m;
			}
			return n;
		}

		public int GetNumPoints ()
		{
			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				n += pBlock.GetNumPoints ();
			}
			return n;
		}

		public int GetVisiblePoints (List< Point3D> ptlist)
		{
			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock == null) continue;
				if (pBlock.LoadSize == 0) continue;
				if (pBlock.VFlag == -1) continue;
				int m = pBlock.GetVisiblePoints (ptlist);
				n += m;
			}
			return n;
		}

		public int GetNumVisiblePoints ()
		{
			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock == null) continue;
				if (pBlock.LoadSize == 0) continue;
				if (pBlock.VFlag == -1) continue;
			    n += pBlock.GetNumVisiblePoints ();
			}
			return n;
		}

		public int GetBestLoadSize (CmView view)
		{
			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				n += pBlock.GetBestLoadSize (view);
			}
			return n;
		}

		public int GetTotalBlockSize (int excludeSubsumed)
		{
			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				n += pBlock.GetBlockSize (excludeSubsumed);
			}
			return n;
		}

		/// <summary>
		/// A withPoints of 0 counts all blocks; any other value counts only blocks with loaded
		/// points.
		/// </summary>
		public int GetNumBlocks (int withPoints)
		{
			if (withPoints == 0)
				return GetCount ();

			int n = 0;
			foreach ( CmPointBlock pBlock in Values) {
				if (pBlock.LoadSize > 0)
					n++;
			}
			return n;
		}

		/// <summary>
		/// Only CmPointBlockImp blocks report statistics. For any other block type, or an index out
		/// of range, it returns 0 with zero outputs and leaves the lists untouched.
		/// </summary>
		public int GetBlockStat (int index, out int setsize, out int lods, List<int> lodc, List<double> lode )
		{
			setsize	= 0;
			lods = 0;
			if (index < 0 || index >= Count)
				return 0;
			CmPointBlockImp blk  = At(index)  as CmPointBlockImp;
			if (blk == null)
				return 0;
			
			setsize	= blk.LoadSize;
			lods = blk.LodCount;			
			lodc.Clear();
			lode.Clear();
			if (blk.LodCount > 0) {
				lodc.AddRange ( blk.Lodc );
				lode.AddRange ( blk.Lode );
			}
			return 1;
		}

		/// <summary>
		/// A first pass finds the largest finest-level error among blocks with LODs. Each block's
		/// level offset is log2(maxrange/res), rounded; for example, 0.08 over 0.01 gives 3. Blocks
		/// above maxLodLevel are skipped entirely, totals included. After truncation, lines stop
		/// but totals keep accumulating, and the summary is always appended, so the buffer can
		/// exceed maxlen. Returns 0 for an empty collection.
		/// </summary>
		public int GetBlockStats (int maxLodLevel, ref String buffer, int maxlen)
		{
			if (GetCount ()==0)
				return 0;

			CmSet<double> maxres = new CmSet<double>();
			IList<CmPointBlock> blocks = Values;
			int numBlocks = blocks.Count;
			for (int i = 0; i < numBlocks; ++i) {
				CmPointBlockImp block = blocks [i] as CmPointBlockImp;
				if (block == null) 
					continue;

				if (block.LodCount == 0) 
					continue;
				
				maxres.Add ( block.Lode[0] );

			}// for

			CmView curView = Owner.Views.GetFirstView ();

			int LoadSize = 0;
			int NumPoints = 0;
			int NumVisPoints = 0;
			int MaxLoadSize = 0;
			int StockSize = 0;

			bool truncated = false;

			double maxrange = 0;
			foreach (double d in maxres) if (d > maxrange) maxrange = d;

			buffer = "";
			for (int ii = 0; ii < numBlocks; ++ii) {
				CmPointBlockImp block = blocks [ii] as CmPointBlockImp;
				if (block == null) 
					continue;

				int lodCount = block.LodCount;
				if (lodCount == 0) 
					continue;
				
				double res = block.Lode[0];
				int Lodl = (int)(0.5 + Math.Log (maxrange/res)/Math.Log(2));
				if (Lodl > maxLodLevel)
					continue;
				if (! truncated) {
					if (buffer.Length + 200 > maxlen) {
						buffer = buffer + String.Format("...<{0} more>", Count - ii);
						truncated = true;
					}
					else {
						double pixelError = block.GetPixelError (curView);
						int lodMatch = block.FindMatchingLodLevel (pixelError);
						buffer = buffer + String.Format( 
						                                "{0:d3} {1:d5} LODL({2:d2},{3:d2},{4:d2}), LODC({5},{6:d6},{7:d6}), LODE({8:g4}, {9:g4}, {10:g4})\n", 
						                                ii, block.BlockRef.Low, Lodl, lodCount, Lodl+lodMatch,
						                                block.Lodc[0], block.Lodc[lodCount-1], block.Lodc[lodMatch],
						                                block.Lode[0], block.Lode[lodCount-1], block.Lode[lodMatch]);
					}
				}// if truncated.
				
				LoadSize += block.LoadSize;
				NumPoints += block.GetNumPoints ();
				NumVisPoints += block.GetNumVisiblePoints ();
				MaxLoadSize += block.MaxLoadSize;
				StockSize += block.MaxLoadSize + block.LoadStart;

			}// for

			buffer = buffer + String.Format ("Summary of cloud points.\n" + 
			                                 "  Load={0}, Vis={1}, Show={2}, LodMul={3}\n" +
			                                 "  Total={4}, Include subsumed={5}\n",
			                                 LoadSize, NumPoints, NumVisPoints, Owner.Preferences.LodErrMul, MaxLoadSize, StockSize );


			return 1;

		}
        /// <summary>
        /// Maps each ID to its list position and drops IDs that are not present, keeping the input
        /// order.
        /// </summary>
        public IList<int> GetPointBlockIndicesOfView(IEnumerable<CmBlockId> blockIds) {
            List<int> blocks = new List<int>(Count);
            foreach (CmBlockId id in blockIds) {
                int block_index = Find(id);
                if (block_index >= 0) { blocks.Add(block_index); }
            }

            return blocks;
        }
	}// class CmPointBlocks

}// SelviZa.CloudWorx.Cyclone
