/*
 * Wraps each Cyclone model-space view in a manager that, when built, finds the view's enclosing
 * model space, gets the view's point toolkit, and reads the intensity range and a project-scaled
 * cloud bounding box. Each manager creates LOD and PCE query objects on demand under a
 * caller-chosen id and keeps them until disposal, when they and the toolkit are released.
 * CmPointViewMgrs holds the managers keyed by view reference and adds or deletes them from
 * external view updates. On removal it clears the view's entries from the project's point blocks
 * and LOD manager, and it merges the managers' boxes into one project boundary.
 * CmMapIdToPointCloud is the plain id-to-cloud dictionary each manager carries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using EvraVan;
using Bbox = SelviZa.CycloneModel.Core.CmBbox3d;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// State for one view: Key returns the view reference, so the owning list's Find(viewRef) can
	/// locate this manager.
	/// </summary>
	public class CmPointViewMgr : Com.CmDisposable, ICmSortable
	{
		#region op
		private readonly CmPointViewMgrs _Owner;
		private readonly Com.CmDbRef _ViewRef;
		private readonly Com.CmRigidTxf _Txf;
		private Com.CmDbRef _ModelSpaceRef;
		private float _MinIntensity;
		private float _MaxIntensity;
		private Bbox _BoundingBox;
		/// <summary>
		/// COM toolkit set in Initialize; Interface exposes it, and Dispose releases it along with
		/// every cached query.
		/// </summary>
		private ICyComPointViewMgr _IPointViewMgr;

		// ICmSortable is used for "id"
		public IComparable Key { get { return _ViewRef; } }
		public CmPointViewMgrs Owner { get { return _Owner; } }
		public CmProject OwnerProject { get { return _Owner.Owner; } }
		public Com.CmDbRef ModelSpaceRef { get { return _ModelSpaceRef; } }
		public Com.CmDbRef ModelSpaceViewRef { get { return _ViewRef; } }
		public float MinIntensity { get { return _MinIntensity; } }
		/// <summary>
		/// Only the maximum is writable; the minimum stays as Initialize computed it.
		/// </summary>
		public float MaxIntensity { get { return _MaxIntensity; } set { _MaxIntensity = value; } }
		public Bbox BoundingBox { get { return _BoundingBox; } }
		public ICyComPointViewMgr Interface { get { return _IPointViewMgr; } }
		public CmMapIdToPointCloud MapIdToPointset { get { return _MapIdToPointset; } }
		public Com.CmRigidTxf Txf { get { return _Txf; } }
		/// <summary>
		/// Yields 0 when there is no toolkit, which also forces the collection's ANDed
		/// AvailableTypes to 0.
		/// </summary>
		public Int32 AvailableTypes { get { return Interface == null ? 0 : Interface.AvailableTypes; } }
		#endregion

		#region member variables
		/// <summary>
		/// Query caches keyed by the caller's query id; entries are added only through
		/// AddLodQuery/AddQueryPce and are released in Dispose.
		/// </summary>
		private readonly Dictionary<int, ICyComPointViewLodQuery> _IdToLodQueryList = new Dictionary<Int32, ICyComPointViewLodQuery>();
		private readonly Dictionary<Int32, ICyComPointViewQueryPce> _IdToPceQueryList = new Dictionary<Int32, ICyComPointViewQueryPce>();
		private readonly CmMapIdToPointCloud _MapIdToPointset = new CmMapIdToPointCloud();
		#endregion

		/// <summary>
		/// Uses a default-constructed transform; the three-argument overload takes the transform
		/// supplied with an external view.
		/// </summary>
		public CmPointViewMgr(CmPointViewMgrs owner, Com.CmDbRef viewRef)
		{
			_Owner = owner;
			this._ViewRef = viewRef;
			this._Txf = new Com.CmRigidTxf();
			Initialize();
		}

		public CmPointViewMgr(CmPointViewMgrs owner, Com.CmDbRef viewRef, Com.CmRigidTxf txf)
		{
			_Owner = owner;
			this._ViewRef = viewRef;
			this._Txf = txf;
			Initialize();
		}

		#region IDisposable Members
		/// <summary>
		/// The _Disposed flag makes repeated calls do nothing, and COM objects are released only on
		/// the isDisposing path. The caches are cleared so a released query is never handed out
		/// again.
		/// </summary>
		protected override void Dispose(bool isDisposing)
		{
			if (_Disposed)
				return;
			_Disposed = true;

			if (isDisposing)
			{
				foreach (var lodquery in _IdToLodQueryList)
					Marshal.ReleaseComObject(lodquery.Value);
				_IdToLodQueryList.Clear();
				foreach (var pcequery in _IdToPceQueryList)
				{
					Marshal.ReleaseComObject(pcequery.Value);
				}
				_IdToPceQueryList.Clear();

				Marshal.ReleaseComObject(this.Interface);
			}
		}
		private bool _Disposed = false;
		#endregion

		private void Initialize()
		{
			// hold releases the view interface when the block ends; the toolkit is not added to
			// it, so it stays alive for the manager's lifetime.
			using (Com.CmComAutoRelease hold = new Com.CmComAutoRelease())
			{
				ICyModelSpaceView iview = (ICyModelSpaceView)Com.CmOpContext.GetObjIfc(_ViewRef, Com.IID.ICyModelSpaceView);
				hold.Add(iview);
				// ANCESTOR | EXACT with MODEL_SPACE walks up from the view to the model space that
				// contains it.
				Com.CyCom.GetRelative(iview,
					Com.CmRelationEnum.ANCESTOR | Com.CmRelationEnum.EXACT,
					(Int32)Com.CmClassEnum.MODEL_SPACE,
					out _ModelSpaceRef);

                Object obj = "Cyclone.PointViewMgr";
				_IPointViewMgr = (ICyComPointViewMgr)iview.GetToolkitByName(ref obj);
				_MinIntensity = (float)_IPointViewMgr.MinIntensity;
				_MaxIntensity = (float)_IPointViewMgr.MaxIntensity;
				// A range that is non-positive at both ends falls back to 0..1; for example,
				// reported 0 and 0 become 0 and 1, while -1 and 5 are kept.
				if (MinIntensity <= 0f && MaxIntensity <= 0f)
				{
					_MinIntensity = 0f;
					_MaxIntensity = 1f;
				}

				#region bounding box
				// The low and high corners are scaled by the project Scale before going into an
				// empty box; with Scale 1000, a low corner of (1,2,3) becomes (1000,2000,3000).
				S_CyBbox3d bbox = this._IPointViewMgr.CloudBoundingBoxEx;
				this._BoundingBox = new Bbox();
				this._BoundingBox.Add(OwnerProject.Scale * new LinearAlgebra.Point3D(bbox.mLx, bbox.mLy, bbox.mLz));
				this._BoundingBox.Add(OwnerProject.Scale * new LinearAlgebra.Point3D(bbox.mHx, bbox.mHy, bbox.mHz));
				#endregion
			}
		}

		#region pointset management
		/// The LOD query obtained from this function must not be released by the caller
		public ICyComPointViewLodQuery GetPointLodQuery(Int32 queryId, bool addIfNone)
		{
			// With no toolkit it returns null. A cached query for the id is reused; otherwise one
			// is allocated only when addIfNone is set, else null.
			if (this.Interface == null)
				return null;
			ICyComPointViewLodQuery query;
			if (_IdToLodQueryList.TryGetValue(queryId, out query))
				return query;
			else if (addIfNone)
				return AddLodQuery(queryId);
			else
				return null;
		}

		/// <summary>
		/// Reached only when the id is absent, so the indexer store adds a new POINTSET query
		/// instead of replacing one.
		/// </summary>
		private ICyComPointViewLodQuery AddLodQuery(Int32 queryId)
		{
			ICyComPointViewLodQuery lodQuery = this.Interface.AllocateLodQuery((Int32)Com.CmClassEnum.POINTSET);
			_IdToLodQueryList[queryId] = lodQuery;
			return lodQuery;
		}

		/// <summary>
		/// Same lookup rules as GetPointLodQuery, but for the PCE cache.
		/// </summary>
		public ICyComPointViewQueryPce GetPointQueryPce(Int32 queryId, bool addIfNone)
		{
			if (this.Interface == null)
				return null;
			ICyComPointViewQueryPce query;
			if (_IdToPceQueryList.TryGetValue(queryId, out query))
				return query;
			else if (addIfNone)
				return AddQueryPce(queryId);
			else
				return null;
		}

		private ICyComPointViewQueryPce AddQueryPce(Int32 queryId)
		{
			ICyComPointViewQueryPce pceQuery = this.Interface.AllocateQueryPce((Int32)Com.CmClassEnum.POINTSET);
			_IdToPceQueryList[queryId] = pceQuery;
			return pceQuery;
		}

		/// <summary>
		/// The map stores through its indexer, so a duplicate id replaces the earlier cloud.
		/// </summary>
		public void AddPointset(int id, CmPointCloud pointset)
		{
			MapIdToPointset.Add(id, pointset);
		}

		/// <summary>
		/// An id that is not present is ignored.
		/// </summary>
		public void RemovePointset(int id)
		{
			MapIdToPointset.Remove(id);
		}
		#endregion
	}

	/// <summary>
	///	Map to point cloud
	///	NOT thread-safe
	/// </summary>
	public class CmMapIdToPointCloud
	{
		private readonly Dictionary<int, CmPointCloud> mIdToPointset = new Dictionary<int, CmPointCloud>();
		internal Dictionary<int, CmPointCloud> IdToPointset { get { return mIdToPointset; } }

		/// <summary>
		/// Returns null for an unknown id instead of throwing.
		/// </summary>
		public CmPointCloud GetPointset(int id)
		{
			CmPointCloud pointset;
			if (mIdToPointset.TryGetValue(id, out pointset))
				return pointset;
			return null;
		}

		public void Add(int id, CmPointCloud pointset)
		{
			mIdToPointset[id] = pointset;
		}

		public void Remove(int id)
		{
			mIdToPointset.Remove(id);
		}
	}

	public class CmPointViewMgrs : CmSortedDisposableList<CmPointViewMgr>
	{
		private readonly CmProject _Owner;
		public CmProject Owner { get { return _Owner; } }

		/// <summary>
		/// Starts from 0xff and ANDs each manager's mask, leaving only bits every view supports;
		/// 0x07 and 0x05 give 0x05, and an empty list gives 0xff.
		/// </summary>
		public Int32 AvailableTypes
		{
			get
			{
				Int32 types = 0xff;
				for (Int32 i = 0; i < Count; i++)
					types &= At(i).AvailableTypes;
				return types;
			}
		}

		public CmPointViewMgrs(CmProject owner)
			: base()
		{
			Reserve(8);
			_Owner = owner;
		}

		public void Reset()
		{
			// Each manager is disposed before Clear so its COM queries and toolkit are released.
			foreach (CmPointViewMgr pvm in Values)
				pvm.Dispose();
			this.Clear();
		}

		public CmPointViewMgr GetPointViewMgr(Com.CmDbRef viewRef)
		{
			// A negative position means the view is not held, and the method returns null.
			int pos = Find(viewRef);
			return pos >= 0 ? At(pos) : null;
		}

		/// <summary>
		/// Reads the manager at index to get its view reference, then deletes that view's entries
		/// from the project's point blocks and LOD manager.
		/// </summary>
		protected override void OnRemoveAt(int index)
		{
			CmPointViewMgr pvm = this.At(index);
			Com.CmDbRef viewRef = pvm.ModelSpaceViewRef;
			Owner.PointBlocks.DeleteViewRef(viewRef);
			Owner.LodManager.DeleteViewRef(viewRef);
		}

		/// <summary>
		/// Flags 0 deletes the view's manager and any other value adds one with the external
		/// transform. It returns true only if the list changed, so adding a view already present
		/// (its transform is not updated) or deleting an absent one returns false.
		/// </summary>
		public bool UpdateExtView(CmExtViewRef extView)
		{
			Com.CmDbRef viewRef = extView.ViewRef;
			if (0 == extView.Flags)
			{
				int found = Find(viewRef);
				if (found >= 0)
				{
					this.DeleteAt(found);
					return true;
				}
			}
			else
			{
				int found = Find(viewRef);
				if (found < 0)
				{
					CmPointViewMgr pvm = new CmPointViewMgr(this, viewRef, extView.Txf);
					Insert(pvm);
					return true;
				}
			}
			return false;
		}

		public bool GetBoundary(out Bbox boxObj)
		{
			boxObj = new Bbox();

			// A manager with a non-empty box adds each transformed corner, so a rotated box is
			// still enclosed. An empty box falls back to the point blocks' box for that view.
			for (int i = 0; i < GetCount(); i++)
			{
				var pvm = At(i);
				var bbox = pvm.BoundingBox;
				if (!bbox.IsEmpty)
				{
					var txf = pvm.Txf;
					foreach (var pEach in bbox.Corners)
						boxObj.Add(txf * pEach);
				}
				else
				{
					bbox = Owner.PointBlocks.GetBBoxOfView(false, pvm.ModelSpaceViewRef);
					boxObj.Add(bbox);
				}
			}

			// If nothing produced a box, the whole project's point-block box is used; the return
			// value tells whether even that is non-empty.
			if (boxObj.IsEmpty)
			{
				boxObj = Owner.PointBlocks.Bbox;
			}

			return !boxObj.IsEmpty;
		}
	}
}
