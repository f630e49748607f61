/*
 * Brings the point blocks of one view up to date with that view's camera.
 * CheckoutPointBlockChanges runs an IMP query, a PCE query or both for each point view manager.
 * Each query gets a spatial filter from the clip manager and a frustum in that manager's frame,
 * and its added and removed blocks are recorded in the project's LodManager. UpdatePointBlocks
 * then turns new LOD blocks into unloaded point blocks, raises LodErrMul until the best load size
 * fits, and reloads data. The checkout step must come before the update step, and each step
 * returns 0 or 1 so their results can be summed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.CycloneModel.Core;
using CyCom = SelviZa.CloudWorx.Cyclone.Com.CyCom;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Load or update point blocks for specific view.
	/// </summary>
	public class CmPointBlockLoader
	{
		/// <summary>
		/// Project whose views, point view managers, LodManager, preferences and point blocks every
		/// method reads and updates.
		/// </summary>
		private readonly CmProject _Owner;
		/// <summary>
		/// Id of the view whose camera, display limit and coefficients drive the queries, and under
		/// which LOD blocks are registered.
		/// </summary>
		private readonly int _ViewId;
		
		/// <summary>
		/// Project file for query.
		/// </summary>
		public CmProject Owner
		{
			get { return _Owner; }
		}
		
		/// <summary>
		/// Initialize with parent project and view id.
		/// </summary>
		/// <param name="owner">owner project</param>
		/// <param name="view">view id to load/open data for</param>
		public CmPointBlockLoader(CmProject owner, int view)
		{
			_Owner = owner;
			_ViewId = view;
		}
		
		/// <summary>
		/// Builds a new CmCamera from the view's stored camera on each call, looking the view up
		/// again each time.
		/// </summary>
		private CmCamera GetCamera()
		{
			CmView view = Owner.Views.GetView(_ViewId);
			return new CmCamera(view.Camera);
		}
		
		/// <summary>
		/// Pixel error tolerance passed to the queries. Perspective: the error at distance 1 times
		/// DispPixErrorCoef. Orthographic: the error divided by Owner.Scale, times the coefficient,
		/// then raised to at least PointSpacing/Scale; for example 0.02 against a spacing of 0.05
		/// at scale 1 gives 0.05. Plot cameras then multiply the result by PlotExtraCoef.
		/// </summary>
		private double GetPixelErrorFov()
		{
			CmView view = Owner.Views.GetView(_ViewId);
			CmCamera camera = GetCamera();
		
			double pixelerr;
			if (!camera.IsOrtho)
			{
				pixelerr = camera.GetErrorToPixel(1);
				pixelerr *= view.DispPixErrorCoef;
			}
			else
			{
				pixelerr = camera.GetErrorToPixel();
				pixelerr /= Owner.Scale;
				pixelerr *= view.DispPixErrorCoef;
				double sp = Owner.Preferences.PointSpacing / Owner.Scale;
				if (pixelerr < sp) pixelerr = sp;
			}
			if (camera.IsPlot) pixelerr *= view.PlotExtraCoef;
			return pixelerr;
		}
		
		/// <summary>
		/// Runs the IMP LOD query for each point view manager and applies its result to LodManager.
		/// Removed refs are dropped for this view. A returned block either replaces the interface
		/// of an already tracked block or is added as a new CmLodBlockImp. Returns 1 if any block
		/// was added, changed or removed, otherwise 0, including when there are no managers.
		/// </summary>
		private int CheckoutPointBlocksImp(ICmProgressUpdater progress, double percentage)
		{
			bool changed = false;
			CmCamera camera = GetCamera();
			int reledits = Owner.PointViewManagers.Count;
			// With no managers there is nothing to query, and the progress counter is never
			// started.
			if (reledits == 0) return 0;
			
			CmLog.WriteLine("Enter CheckoutPointBlocks with {0} PVM", reledits);
			
			if (progress != null)
				progress.NewCounter(reledits, percentage);
			for (int i = 0; i < reledits; ++i)
			{
				// Objects handed to release are disposed when this iteration's using block ends,
				// also after the catch below continues.
				using (CmComAutoRelease release = new CmComAutoRelease())
				{
					try
					{
						CmPointViewMgr relation = Owner.PointViewManagers.At(i);
						CmDbRef modelspace = relation.ModelSpaceViewRef;
						ICyComPointViewLodQuery query = relation.GetPointLodQuery(_ViewId, true);
	
						CmRigidTxf txfpvm2ms = new CmRigidTxf(relation.Txf);
						// The query works in the manager's frame, so the clip filter and the
						// frustum are moved out of model space with the inverse. The forward
						// transform is kept for the new LOD blocks.
						CmRigidTxf txfms2pvm = txfpvm2ms.Inverse();
						
						ICyComPointViewMgr pvm = relation.Interface;
						CyComSpatialFilter filter = pvm.AllocateSpatialFilter();
						release.Add(filter);
						CmLog.WriteLine2("CheckoutPointBlocks.AllocateSpatialFilter: done");

						// A clip failure is only logged, and the query then runs with the filter
						// as allocated.
						try
						{
							Owner.ClipManager.MakeSpatialFilter(filter, txfms2pvm);
						}
						catch (Exception ex)
						{
							CmLog.WriteException("Exception in PointBlockLoader.CheckoutPointBlocks: MakeSpatialFilter. Skipped.", ex);
						}
						
						int minload = Owner.LodManager.MID_LOAD_BUDGET;
						int maxload = Owner.LodManager.MAX_LOAD_BUDGET;
						CmView view = Owner.Views.GetView(_ViewId);
						// A positive display limit overrides the budgets: minload becomes the
						// limit and maxload at most twice it. For example, limit 100000 with MAX
						// 500000 gives (100000, 200000).
						if (view.DisplayLimit > 0)
						{
							minload = view.DisplayLimit;
							maxload = Math.Min(maxload, minload * 2);
						}
						
						CmFrustum3d frustwld = new CmFrustum3d(camera);
						frustwld.Transform(txfms2pvm);
						// The camera frustum is expressed in the manager's frame and divided by
						// Owner.Scale before conversion to the COM struct.
						frustwld.Scale(1.0/Owner.Scale);
						S_CyFrustum3d frustum = (S_CyFrustum3d)frustwld;
						
						int regenpolicy = Owner.Preferences.RegenPolicy;
						int regenfactor = Owner.Preferences.RegenFactor;
						// Frustum enlargement applies only when RegenPolicy is 0 or less and no
						// display limit is set.
						if (regenpolicy > 0) regenfactor = 1;
						if (view.DisplayLimit > 0) regenfactor = 1;
						if (regenfactor > 1)
						{
							// q = 2 when 2X, q = 3 when 3X; times half margin
							double q = regenfactor - 1; q /= 2;
							// Each side grows by q times the extent. Factor 3 gives q = 1, so a
							// width of 10 gains 10 on both sides and becomes 30. Factor 2 gives q
							// = 0.5 and a width of 20.
							double u = frustum.mUMax - frustum.mUMin;
							double v = frustum.mVMax - frustum.mVMin;
							frustum.mUMin -= q * u;
							frustum.mVMin -= q * v;
							frustum.mUMax += q * u;
							frustum.mVMax += q * v;
						}
						double pixelerr = GetPixelErrorFov();
						double conerr = Owner.Preferences.PointSpacing / Owner.Scale;
						// This tests the stored view camera's screen size, separately from the
						// IsPlot scaling inside GetPixelErrorFov; a match multiplies the tolerance
						// by 10.
						bool isPlot = (view.Camera.ScreenWidth == 53 && view.Camera.ScreenHeight == 53);
						if (isPlot) 
						{
							pixelerr *= 10;
						}
						
						CmLog.WriteLine("Call ProcessQueryEx view({0}) pe({1}) sp({2}) budget({3},{4})", _ViewId, pixelerr, conerr, minload, maxload);
						CyCollectionComPointCacheBlock addlist;
						CyCollectionDbRefs remlist;
						// Fills addlist with blocks to add or refresh and remlist with block refs
						// to drop; both are registered for release right after.
						query.ProcessLodQueryExA(pixelerr, conerr, ref frustum, filter, minload, maxload, out addlist, out remlist);
						release.Add(addlist);
						release.Add(remlist);
						CmLog.WriteLine2("CheckoutPointBlocksImp.ProcessLodQuery success");
						// Progress advances only after a successful query, so a manager that
						// throws does not increment the counter.
						if (progress != null)
							progress.IncrementCount(1);
						
						if (remlist != null)
						{
							int remlen = remlist.Count;
							CmLog.WriteLine2("\tImpRemovedBlocks = {0}", remlen);
							for (int n = 0; n < remlen; ++n)
							{
								CmDbRef blockdbref = new CmDbRef(remlist[n]);
								int oldblockid = Owner.LodManager.FindImpBlockByBlockDbRef(blockdbref, modelspace);
								// Refs not tracked in LodManager for this model space are ignored
								// and do not count as a change.
								if (oldblockid < 0) continue;
								CmLog.WriteLine2("\t\tremove block {0}", blockdbref);
								Owner.LodManager.RemoveImpBlockId(_ViewId, Owner.LodManager.GetImpLodBlock(blockdbref, modelspace));
								changed = true;
							}
						}
						else CmLog.WriteLine2("\tImpRemovedBlocks = 0");
						
						if (addlist != null)
						{
							int ntot = addlist.Count;
							CmLog.WriteLine2("\tImpAddedBlocks = {0}", ntot);
							// Walks the added list from last to first, looking each block up by
							// its BlockIdEx ref within this manager's model space.
							for (int n = ntot - 1; n >= 0; --n)
							{
								ICyComPointCacheBlock pointblock = addlist[n];
								CmDbRef blockdbref = new CmDbRef(pointblock.BlockIdEx);
								int oldblockid = Owner.LodManager.FindImpBlockByBlockDbRef(blockdbref, modelspace);
								if (oldblockid != -1)
								{
									// if exists already, update
									CmLog.WriteLine2("\t\tchange block {0}", blockdbref);
									CmLodBlock oldblock = Owner.LodManager.GetImpLodBlock(blockdbref, modelspace);
									// For a known block only the COM interface is swapped; its id
									// and registration stay the same.
									oldblock.Interface = pointblock;
									changed = true;
								}
								else
								{
									// For a new block the project maps the ref and model space to
									// a CmBlockId, and the block keeps the manager-to-model
									// transform.
									CmBlockId blockid = Owner.GetBlockIdByImpBlockDbRef(new CmBlockIdWithView<CmDbRef>(blockdbref, modelspace));
									CmLog.WriteLine2("\t\tadd block {0}", blockid.ToString());
									Owner.LodManager.AddImpLodBlock(_ViewId, new CmLodBlockImp(blockid, blockdbref, modelspace, txfpvm2ms, pointblock));
									changed = true;
								}
							}
						}
						else CmLog.WriteLine2("\tImpAddedBlocks = 0");
					}
					catch (Exception e)
					{
						// A failure for one manager is logged and the loop moves on to the next,
						// so the other managers are still queried.
						CmLog.WriteException("Exception in PointBlockLoader.CheckoutPointBlocks.", e);
						continue;
					}
				}
			}
			return changed ? 1 : 0;
		}

		/// <summary>
		/// PCE counterpart of CheckoutPointBlocksImp with the same per-manager flow. Both load
		/// budgets start at MID_LOAD_BUDGET, and no spacing tolerance or screen-size multiplier is
		/// passed. Blocks are identified by byte cookies mapped to CmBlockIdPce, and whether a
		/// block exists is checked per view.
		/// </summary>
		private int CheckoutPointBlocksPce(ICmProgressUpdater progress, double percentage)
		{
			bool changed = false;
			CmCamera camera = GetCamera();
			int reledits = Owner.PointViewManagers.Count;
			if (reledits == 0) return 0;
			
			CmLog.WriteLine("\r\nEnter CheckoutPointBlocksPce with {0} PVM", reledits);
			
			if (progress != null)
				progress.NewCounter(reledits, percentage);
			for (int i = 0; i < reledits; ++i)
			{
				using (CmComAutoRelease release = new CmComAutoRelease())
				{
					try
					{
						CmPointViewMgr relation = Owner.PointViewManagers.At(i);
						CmDbRef modelspace = relation.ModelSpaceViewRef;
						ICyComPointViewQueryPce query = relation.GetPointQueryPce(_ViewId, true);
	
						CmRigidTxf txfpvm2ms = new CmRigidTxf(relation.Txf);
						CmRigidTxf txfms2pvm = txfpvm2ms.Inverse();
						
						ICyComPointViewMgr pvm = relation.Interface;
						CyComSpatialFilter filter = pvm.AllocateSpatialFilter();
						release.Add(filter);
						CmLog.WriteLine2("CheckoutPointBlocksPce.AllocateSpatialFilter: done");

						try
						{
							Owner.ClipManager.MakeSpatialFilter(filter, txfms2pvm);
						}
						catch (Exception ex)
						{
							CmLog.WriteException("Exception in PointBlockLoader.CheckoutPointBlocksPce: MakeSpatialFilter. Skipped.", ex);
						}

						int minload = Owner.LodManager.MID_LOAD_BUDGET;
						int maxload = Owner.LodManager.MID_LOAD_BUDGET;
						CmView view = Owner.Views.GetView(_ViewId);
						// Unlike the IMP path, minimum and maximum stay equal; for example, limit
						// 100000 gives (100000, 100000).
						if (view.DisplayLimit > 0) minload = maxload = view.DisplayLimit;
						
						CmFrustum3d frustwld = new CmFrustum3d(camera);
						frustwld.Transform(txfms2pvm);
						frustwld.Scale(1.0/Owner.Scale);
						S_CyFrustum3d frustum = (S_CyFrustum3d)frustwld;

						int regenpolicy = Owner.Preferences.RegenPolicy;
						int regenfactor = Owner.Preferences.RegenFactor;
						if (regenpolicy > 0) regenfactor = 1;
						if (view.DisplayLimit > 0) regenfactor = 1;
						if (regenfactor > 1)
						{
							// q = 2 when 2X, q = 3 when 3X; times half margin
							double q = regenfactor - 1; q /= 2;
							double u = frustum.mUMax - frustum.mUMin;
							double v = frustum.mVMax - frustum.mVMin;
							frustum.mUMin -= q * u;
							frustum.mVMin -= q * v;
							frustum.mUMax += q * u;
							frustum.mVMax += q * v;
						}
						
						double pixelerr = GetPixelErrorFov();
						
						CmLog.WriteLine("Call ProcessQueryPceEx view({0}) pe({1}) budget({2},{3})", _ViewId, pixelerr, minload, maxload);
						CyCollectionComPointCacheBlockPce addlist;
						CyCollectionPceBlockIds remlist;
						query.ProcessQueryPceEx(pixelerr, ref frustum, filter, minload, maxload, out addlist, out remlist);
						release.Add(addlist);
						release.Add(remlist);
						CmLog.WriteLine2("CheckoutPointBlocksPce.ProcessQueryEx success");
						if (progress != null) progress.IncrementCount(1);

						if (remlist != null)
						{
							int remlen = remlist.Count;
							CmLog.WriteLine2("\tPceRemovedBlocks = {0}", remlen);
							for (int n = 0; n < remlen; ++n)
							{
								// Removed ids arrive as variants. Their bytes become a cookie,
								// which the project maps, together with the model space, to the
								// block id.
								byte[] o = CyCom.VariantToByteArray(remlist[n]);
								CmPceCookie cookie = new CmPceCookie(o);
								CmBlockIdPce blockid = Owner.GetBlockIdByPceCookie(new CmBlockIdWithView<CmPceCookie>(cookie, modelspace));
								bool exists = Owner.LodManager.HasPceBlockForView(_ViewId, blockid, modelspace);
								if (!exists) continue;
								CmLog.WriteLine2("\t\tremove {0}", blockid.ToString());
								Owner.LodManager.RemovePceBlockIdByView(_ViewId, Owner.LodManager.GetPceLodBlock(blockid, modelspace));
								changed = true;
							}
						}
						else CmLog.WriteLine2("\tPceRemovedBlocks = 0");

						if (addlist != null)
						{
							int ntot = addlist.Count;
							CmLog.WriteLine2("\tPceAddedBlocks = {0}", ntot);
							for (int n = ntot - 1; n >= 0; --n)
							{
								ICyComPointCacheBlockPce pointblock = addlist[n];
								byte[] o = CyCom.VariantToByteArray(pointblock.BlockId);
								CmPceCookie cookie = new CmPceCookie(o);
								CmBlockIdPce blockid = Owner.GetBlockIdByPceCookie(new CmBlockIdWithView<CmPceCookie>(cookie, modelspace));
								bool exists = Owner.LodManager.HasPceBlockForView(_ViewId, blockid, modelspace);
								if (exists)
								{
									// if exists already, update
									CmLog.WriteLine2("\t\tchange block {0}", blockid.ToString());
									CmLodBlock oldblock = Owner.LodManager.GetPceLodBlock(blockid, modelspace);
									oldblock.Interface = pointblock;
									changed = true;
								}
								else
								{
									CmLog.WriteLine2("\t\tadd block {0}", blockid.ToString());
									Owner.LodManager.AddPceLodBlockByView(_ViewId, new CmLodBlockPce(blockid, modelspace, txfpvm2ms, pointblock));
									changed = true;
								}
							}
						}
						else CmLog.WriteLine2("\tPceAddedBlocks = 0");
					}
					catch (Exception e)
					{
						CmLog.WriteException("Exception in PointBlockLoader.CheckoutPointBlocks.", e);
						continue;
					}
				}
			}
			return changed ? 1 : 0;
		}
		
		/// <summary>
		/// Turns LodManager state into point blocks for the view. It uses a 6-step counter worth
		/// 10% of percentage: 1 step after removing missing blocks, 2 after IMP blocks, 2 after PCE
		/// blocks and 1 after fitting the budget. ReloadData gets the remaining 90%. Returns 1 on
		/// any change.
		/// </summary>
		private int UpdatePointBlocks(ICmProgressUpdater progress, double percentage)
		{
			CmView view = Owner.Views.GetView(_ViewId);

			if (progress != null)
				progress.NewCounter(6, 0.1*percentage);
			// Point blocks whose LOD blocks are gone are removed first, so the loops below only
			// add.
			bool changed = Owner.PointBlocks.RemoveMissingBlocks(Owner.LodManager) != 0;
			if (progress != null)
				progress.IncrementCountThrow(1);
			
			int ntot = Owner.LodManager.ImpManager.Count;
			for (int n = 0; n < ntot; ++n)
			{
				CmLodBlock loadblock = Owner.LodManager.ImpManager.At(n);
				CmBlockId blockid = loadblock.BlockId;
				int foundpos = Owner.PointBlocks.Find(blockid);
				// Blocks already present keep their data; only new ids get a point block.
				if (foundpos >= 0) continue;
				
				if (loadblock is CmLodBlockImp)
				{
					CmPointBlock pointblock = new CmPointBlockImp(Owner.PointBlocks, blockid); // Don't load now
					CmDbRef blockviewdbref = loadblock.ViewRef;
					pointblock.ViewRef = blockviewdbref;
					CmRigidTxf blocktxf = loadblock.Txf;
					// PreLoadData only prepares the block with its transform, scale and view; the
					// data itself is read later by ReloadData.
					pointblock.PreLoadData(blocktxf, Owner.Scale, _ViewId);
					if (Owner.PointBlocks.Insert(pointblock) < 0)
						changed = true;
				}
				else throw new InvalidDataException();
			}

			if (progress != null)
				progress.IncrementCountThrow(2);

			ntot = Owner.LodManager.PceManager.Count;
			for (int n = 0; n < ntot; ++n)
			{
				CmLodBlock loadblock = Owner.LodManager.PceManager.At(n);
				CmBlockId blockid = loadblock.BlockId;
				int foundpos = Owner.PointBlocks.Find(blockid);
				if (foundpos >= 0) continue;
				
				// Entries in the PCE manager that are not CmLodBlockPce are skipped rather than
				// rejected.
				if (loadblock is CmLodBlockPce)
				{
					CmPointBlock pointblock = new CmPointBlockPce(Owner.PointBlocks, blockid); // Don't load now
					CmDbRef blockviewdbref = loadblock.ViewRef;
					pointblock.ViewRef = blockviewdbref;
					CmRigidTxf blocktxf = loadblock.Txf;
					pointblock.PreLoadData(blocktxf, Owner.Scale, _ViewId);
					if (Owner.PointBlocks.Insert(pointblock) < 0)
						changed = true;
				}
			}

			if (progress != null)
				progress.IncrementCountThrow(2);
			
			// Starts from full detail and doubles LodErrMul until GetBestLoadSize fits within
			// twice MID_LOAD_BUDGET or the multiplier reaches 4096. That allows at most 12
			// doublings (1, 2, 4, ... 4096). The final multiplier stays in Preferences.
			Owner.Preferences.LodErrMul = 1.0;
			int nmax = Owner.LodManager.MID_LOAD_BUDGET * 2;
			while (true)
			{
				int nfound = Owner.PointBlocks.GetBestLoadSize(view);
				CmLog.WriteLine("Current load size {0}, display limit {1}", nfound, Owner.LodManager.MID_LOAD_BUDGET);
				if (nfound <= nmax) break;
				if (Owner.Preferences.LodErrMul >= 4096) break;
				Owner.Preferences.LodErrMul *= 2;
			}
			
			if (progress != null)
				progress.IncrementCountThrow(1);
			
			if (Owner.Preferences.LodErrMul > 1)
				CmLog.WriteLine("Loading points (LOD reduced at coefficient of {0:g4})", Owner.Preferences.LodErrMul);

			changed |= Owner.PointBlocks.ReloadData(_ViewId, progress, 0.9*percentage);
			Owner.LodManager.PartitionChange = 0;
			return changed ? 1 : 0;
		}

		/// <summary>
		/// Load point blocks. Called normally by PointBlocks.UpdatePointBlocks that is called directly or indirectly on all routines
		/// that display part or all of the point cloud and prior to query point data run time.
		/// </summary>
		/// <returns>1 when it changed any data</returns>
		public int CheckoutPointBlockChanges(bool silent, ICmProgressUpdater progress)
		{
			CmLog.WriteLine2("\r\nEnter CheckoutPointBlockChanges");
									
			CmBbox3d zbox;
			// A missing or empty boundary over all managers ends the call with 0, before any query
			// or progress message.
			if (!Owner.PointViewManagers.GetBoundary(out zbox) || zbox.IsEmpty)
			{
				CmLog.WriteLine("No point clouds in modelspace.");
				return 0;
			}
			
			int changed = 0;
			
			try
			{
				CmTimeLapse t0 = new CmTimeLapse();
				
				CmLog.WriteLine2("Prepare for loading points...");
				if (progress != null) progress.SetMessage("Prepare for loading points...");
				
				// Query choice: PCE when it is supported and the project has PCE blocks, plus IMP
				// if IMP blocks also exist, splitting the 20% share 10/10. Otherwise IMP runs
				// alone with 20%. UpdatePointBlocks gets the remaining 80%.
				if (CmCycloneCom.SupportPce && Owner.HasPceBlocks) // Use PCE over traditional IMP
				{
					if (Owner.HasImpBlocks)
					{
						changed += CheckoutPointBlocksImp(progress, 10.0);
						changed += CheckoutPointBlocksPce(progress, 10.0);
					}
					else
					{
						changed += CheckoutPointBlocksPce(progress, 20.0);
					}
					// The view is registered as queried only on the PCE path.
					Owner.AddQueryViewId(_ViewId);
				}
				else
				{
					changed += CheckoutPointBlocksImp(progress, 20.0);
				}

				CmLog.WriteLine2("Time to prepare for loading points: {0} seconds", t0);
				CmLog.WriteLine2("Loading points...");
				if (progress != null) progress.SetMessage("Loading points...");

				t0.Reset();
				// changed sums the 0/1 results of up to three steps (IMP, PCE, update), so it
				// ranges from 0 to 3.
				changed += UpdatePointBlocks(progress, 80.0);
				CmLog.WriteLine2("Time to load/reload points: {0} seconds", t0);
				
				if (changed > 0)
				{
					CmLog.WriteLine2("Data changed, will apply clippings.");
					// Clippings are reapplied only when some step reported a change.
					Owner.ApplyClippingOnPointChange();
				}

				if (progress != null)
					progress.SetDone();
				
				CmLog.WriteLine2("Statistics of PointBlocks in view {0}:", _ViewId);
				// Per-view statistics, used for logging only. The view's current block ids are
				// mapped to point blocks through the position IndexOfKey returns into Values, and
				// ids without a block are skipped. Only the first 10 are logged in detail.
				int numblocks = 0, numloaded = 0, numvisible = 0;
				IList<CmBlockId> ids = Owner.LodManager.GetCurrentBlockIds(_ViewId);
				IList<CmPointBlock> blocks = _Owner.PointBlocks.Values;
				for (int i = 0; i < ids.Count; ++i)
				{
					CmBlockId blockid = ids[i];
					int pos = Owner.PointBlocks.IndexOfKey(blockid);
					if (pos < 0) continue;
					
					CmPointBlock pointblock = blocks[pos];
					if (pointblock == null) continue;

					int loaded = pointblock.LoadSize;
					int total = pointblock.GetNumPoints();
					int show = pointblock.GetNumVisiblePoints();
					int flag = pointblock.VFlag;
					
					++numblocks;
					numloaded += loaded;
					numvisible += show;
					if (i < 10)
						CmLog.WriteLine2("  Block {0} nLoad={1} nVis={2} nShow={3} vF={4}, {5}", i, loaded, total, show, flag, pointblock.BlockId);
				}
				if (ids.Count > 10)
					CmLog.WriteLine2("  {0} more...", ids.Count - 10);

				CmLog.WriteLine2("Summary: {0} blocks in view, {1} points loaded, {2} points visible.",
					numblocks, numloaded, numvisible);
				
				// The second pass totals every point block in the project, whatever its view.
				numblocks = 0; numloaded = 0; numvisible = 0;
				foreach (CmPointBlock pointblock in _Owner.PointBlocks.Values)
				{
					if (pointblock == null) continue;
					int loaded = pointblock.LoadSize;
					int show = pointblock.GetNumVisiblePoints();
					++numblocks;
					numloaded += loaded;
					numvisible += show;
				}
				CmLog.WriteLine2("Summary: {0} blocks in all, {1} points loaded, {2} points visible.",
					numblocks, numloaded, numvisible);
			}
			catch (CmCancelOperationException)
			{
				// Cancellation returns the change count built up before the cancel point.
				if (progress != null)
					progress.SetDone();
				CmLog.WriteLine("PointBlockLoader.CheckoutPointBlockChanges cancelled by user.");
				return changed;
			}
			catch (Exception e)
			{
				// Any other failure marks the progress as failed and returns 0, even when data
				// already changed.
				if (progress != null)
					progress.SetFail();
				CmLog.WriteException("Exception in PointBlockLoader.CheckoutPointBlockChanges.", e);
				return 0;
			}
			
			return changed;
		}
	}
}
