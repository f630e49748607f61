using System;
using System.Runtime.InteropServices;

using SelviZa.PrivateUtilities;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

using EvraVan;
using Cm = SelviZa.CloudWorx.Cyclone.Com;
using Ut = SelviZa.CloudWorx.Cyclone.Com.CmMemoryUtils;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Summary description for CmPointBlockImp.
	/// </summary>
	public class CmPointBlockImp : CmPointBlock
	{
		//-- data members
		private Cm.CmDbRef _BaseRef;
		private readonly SelviZa.CycloneModel.Core.CmBbox3d _OctreeBox = new SelviZa.CycloneModel.Core.CmBbox3d();
		/// <summary>
		/// Point counts are cumulative: level i of the count table holds the total number of points
		/// up to and including that level.
		/// </summary>
		private int _SetSize; 			//== total number of points in the archive
		private int _MaxLoadSize;		//== total number of points loaded so far
		private int _LoadStart;			//== level to start loading points from archive counted in setsize.
		private int _SubsumedLevel;		//== all the levels smaller point than this level are subsumed.
		
		/// <summary>
		/// Level count, that's similar to tag count: Lodc, Lode
		/// </summary>
		private int _LodCount; 			//== number of level associated with this block. 
		private int[] _LodCounts;		//== points count at the given level. 
		private double[] _LodErrors;	//== pixel error at the given level.

		//-- computeCOM object interface
		public ICyComPointCacheBlock Interface
		{
			get 	{ return OwnerProject.LodManager.GetImpPointCacheBlock((Cm.CmBlockIdImp)(object)_BlockId, _ViewRef);}
		}

		//-- properties
		public int SetSize{ get { return _SetSize;}}
		public int MaxLoadSize { get {return _MaxLoadSize;}}
		public int LoadStart {get { return _LoadStart; }}
		/// <summary>
		/// LoadLevel is the absolute point index reached so far in the archive, counting the
		/// subsumed points before LoadStart.
		/// </summary>
		public int LoadLevel { get {return _LoadStart + LoadSize; }}
		public int SubsumedLevel {get { return _SubsumedLevel; }}
		public Cm.CmDbRef BlockRef { get { return ((Cm.CmBlockIdImp)(object)_BlockId).BlockRef; }}
		public Cm.CmDbRef BaseRef {get { return _BaseRef;} }
		public int LodCount { get { return _LodCount; }}
		public int[] Lodc	{get { return _LodCounts; }}
		public double[] Lode { get { return _LodErrors; }}
		public SelviZa.CycloneModel.Core.CmBbox3d OctreeBox{ get { return _OctreeBox; }}
		
		//-- constructors & destructors
		public CmPointBlockImp(CmPointBlocks owner, Cm.CmBlockId blockId) : base(owner, blockId)
		{
			// Other members cast the block id to CmBlockIdImp, so any other id type is rejected
			// here.
			if(!(blockId is Cm.CmBlockIdImp)) throw new ArgumentException();

			_SetSize = _LoadStart = 0;
			_MaxLoadSize = 0;

			_SubsumedLevel = -1;
			_LodCount = 0;
			_LodCounts = null;
			_LodErrors= null;
			_SetIds = null;
		}

		//-- methods
		protected void SetSetIds(int[] setIds, int nSize)
		{
			if(setIds == null)
			{
				// A null array only shrinks the existing ids to nSize; a size at or above the
				// current maximum leaves them unchanged.
				if(nSize >= _MaxLoadSize) return;
				int[] values = new int[nSize];
				Array.Copy(_SetIds, values, nSize);
				_SetIds = values;
				return;
			}else
			{
				_SetIds = new int[nSize];
				Array.Copy(setIds, _SetIds, nSize);
			}
		}

		/// <summary>
		/// return the set ref (not pce) of the particular level.
		/// </summary>
		public override Cm.CmDbRef GetPointRef(int index)
		{
			CmPointCloud ptSet = GetPointset(index);
			return (ptSet == null || ptSet.IsPce) ? new Cm.CmDbRef() : ptSet.Ref;
		}

		public CmPointCloud GetPointset(int index)
		{
			if(index < 0 || index >= _LoadSize)
				return null; 
			; 
			// Ids of zero or less mean there is no point set for that index.
			int id = _SetIds[index]; if(id <= 0) return null; ;
			CmPointViewMgr ptViewMgr = OwnerProject.PointViewManagers.GetPointViewMgr(_ViewRef);
			return (ptViewMgr != null) ? ptViewMgr.MapIdToPointset.GetPointset(id) : null;
		}

		///<summary> Search table until find the key or reach the start/end of the table. </summary>
		private static int QuickSearch(double key, double[] table, int count, int asend, out double retValue)
		{	// asending != 0 ==> table is in asending order; otherwise
			// this table is in descending order. asending is passed in as 1 or -1
			retValue = 0.0;
			if(count == 0) return -1;

			int left = 0;
			int right = count - 1;
			int mid;
			double d;

			if(asend > 0)
			{
				while(left <= right)
				{
					mid = (left + right) / 2;
					d = table[mid] - key;
					if(d == 0.0)
					{
						retValue = table[mid];
						return mid;
					}
					else if(d < 0) left = mid + 1;
					else right = mid - 1;
				}

				if(right < 0) right = 0;
				retValue = table[right];
				return right;
			}
			else
			{
				while(left <= right)
				{
					mid = (left + right) / 2;
					d = table[mid] - key;
					if(d == 0.0)
					{
						retValue = table[mid];
						return mid;
					}
					else if(d > 0.0) left = mid + 1;
					else right = mid - 1;
				}

				if(left >= count) left = count - 1;
				retValue = table[left];
				return left;
			}
		}

		public double GetPixelError(CmView view)
		{
			SelviZa.CycloneModel.Core.CmCamera cam = view.Camera;
			double errToPix;

			// The octree box is used when set, and the block's bounding box otherwise.
			SelviZa.CycloneModel.Core.CmBbox3d octBox = !_OctreeBox.IsEmpty ? _OctreeBox : _Bbox;

			if(cam.IsOrtho)
			{
				errToPix = cam.GetErrorToPixel();
			}
			else
			{
				// current octree node computed
				// else current point set bounding box distance
				// else current block bounding box distance
				// else finally, the distance is set to focal-length

				// change: 4234: it has a problem at screen size bigger than 1900
				// need to check the block distance more fairly.

				double minDist;
				if(!octBox.IsEmpty)
				{
					minDist = octBox.GetMinDistSphericalToPoint(cam.Position);
					double minDist1 = 0.1*cam.FocalLength;
					double minDist2 = 0.02 * octBox.Diagonal;

					// The distance has a lower limit of 10% of the focal length and 2% of the box
					// diagonal, so a camera inside or near the box does not produce a very large
					// pixel error.
					if(minDist <= minDist1) minDist = minDist1;
					if(minDist <= minDist2) minDist = minDist2;
				}
				else
				{
					minDist = cam.FocalLength;
				}
				errToPix = cam.GetErrorToPixel(minDist);
			}
			
			// adjust to snapshot/export/report view change
			errToPix *= view.DispPixErrorCoef;

			// compare with the maximum resolution of all blocks
			if(errToPix < OwnerProject.Preferences.PointSpacing)
				errToPix = OwnerProject.Preferences.PointSpacing;
			
			// if plot # take extra pixel errors
			if(cam.IsPlot) errToPix *= view.PlotExtraCoef;

			return errToPix;
		}

		public int GetBestLoadLevel(double errorToPixel)
		{
			if(_LodCount == 0) 
				return _SetSize;
			
			double key = errorToPixel * 1.0;
			//-- search mapping of pixelError to lodc level
			int level = QuickSearch(key, _LodErrors, _LodCount, -1, out key);
			if(level < 0) return _SetSize;

			int loadLevel = _LodCounts[level];
			return loadLevel;
		}

		/// <summary> Compute the number of points lower by 'levels'  </summary>
		/// <param name="size">	'total' number of points  to be considered.  </param>
		/// <param name="levels"> number of level to be considered.  </param>
		/// <returns> the # of points below the level 'levels' </returns>
		public override int GetSizeLowerBy(int size, int levels)
		{
			if(levels <= 0) return size;

			int loadSize = size + _LoadStart;
			// locate level containing 'size' points
			int level = 0;
			while(level < _LodCount && _LodCounts[level] < loadSize) level++;
			
			level = level - levels;
			// Levels at or below the subsumed level belong to the parent, so none of their points
			// count here.
			if(level <= _SubsumedLevel) return 0;
			
			int n = _LodCounts[level] - _LoadStart;
			return (n < 0) ? 0 : n;
		}

		/// <summary> Return the # of points for the given pixel error # tolerance	 </summary>
		/// <param name="size">	is used as default. </param>
		/// <returns> size of points to be re-displayed. </returns>
		public override int GetSizeLowerBy(int size, double errorToPixel)
		{
			if(errorToPixel == 0) return size;

			// get level not always is ascending order.
			int n = this.FindMatchingLodLevel(errorToPixel);
			// adjust from lod count to point load count that is 'relative'
			// adjust for the fact that lodc del bigger than loadsize.
			n = _LodCounts[n] - LoadStart;
			return Math.Min(n, size);
		}

		public override int GetLoadSizeAtLevel(int level)
		{
			// Levels at or below the subsumed level belong to the parent, so none of their points
			// are loaded here.
			if(level <= _SubsumedLevel)
				return 0;

			int l = (level >= _LodCount) ? _LodCount - 1 : level;
			int loadSize = _LodCounts[l] - LoadStart;
			
			if(loadSize <= 0) return 0;
			return (loadSize > _LoadSize) ? _LoadSize : loadSize;
		}

		public int GetBestLoadLevel(CmView view)
		{
			double errorToPixel = GetPixelError(view);
			errorToPixel *= OwnerProject.Preferences.LodErrMul;
			return GetBestLoadLevel(errorToPixel);
		}

		public override int GetBestLoadSize(CmView view)
		{
			int level = GetBestLoadLevel(view) - _LoadStart;
			return (level > 0) ? level : 0; 
		}

		public int GetDispLevel(double errorToPixel, int quick)
		{	// errorToPixel -- point estimated error on screen (pixels)
			// quick -- if non-zero, do simple
			//				situation -- append more points w/o removing points
			//			 if 0, it's regular situation -- append points to existing
			//				ones; if points too close, then remove. 
			
			int start = _LoadStart + _LoadSize;

			if(_LodCount == 0) return start;

			double key = errorToPixel * 1.0;
			// -- search mapping of pixelError to lodc level
			int level = QuickSearch(key, _LodErrors, _LodCount, -1, out key);
			if(level >= 0)
			{
				if(quick == 0)
				{
					while(level > 0 && _LodCounts[level] > start) level--;
				}
				else
				{	
					// In quick mode the level must also stay within a quarter of the loaded points
					// and an error at least four times the matched one, which gives a much coarser
					// display.
					double errorToPixel2 = key * 4.0;
					int start2 = start / 4;
					while(level > 0 && _LodCounts[level] > start) level--;
					while(level > 0 && (_LodCounts[level] > start2 || _LodErrors[level] < errorToPixel2)) level--;
				}
				return _LodCounts[level];
			}
			else if(quick == 0) return start;
			else return (start > 0) ? 1 : 0;
		}

		public int FindMatchingLodLevel(double errorToPixel)
		{
			if(_LodCount == 0)
				return 0;

			int start = _LoadStart + _LoadSize;
			double key1 = errorToPixel;
			
			int level = QuickSearch(key1, _LodErrors, _LodCount, -1, out key1);
			if(level >= 0)
			{
				while(level > 0 && _LodCounts[level] > start) level--;
			}
			return level;
		}

		public int GetBestDispLevel(CmView view, int quick)
		{	// quick -- if non-zero, do simple situation
			//			 -- append more points w/o removing points
			//			 if 0, it's regular situation -- append points to existing
			//				ones; if points too close, then remove. 

			double errorToPixel = GetPixelError(view);
			return GetDispLevel(errorToPixel, quick);
		}
		
		public override int GetBestDispSize(CmView view, int quick)
		{
			int n = GetBestDispLevel(view, quick) - _LoadStart;
			return (n > 0) ? n : 0;
		}

		private int GetLevelMatchingError(double errorToPixel)
		{
			int level = 0;
			if(errorToPixel <= 1e-6)
			{
				// find the level this block is just subsumed
				int end = _LoadStart + _LoadSize;
				while(level < _LodCount && _LodCounts[level] < end) level++;
				// For a near-zero error the finest level is always returned; the loop before it
				// does not affect the result.
				return _LodCount - 1;
			}

			double min = _LodErrors[0];
			// Beyond level 0 each level is taken to halve the error; with a level-0 error of 8 and
			// a target of 1.5, the result is level 3.
			while(min > errorToPixel)
			{
				level++;
				min /= 2.0;
			}
			return level;

		}

		public override int GetLevelMatchingView(CmView view)
		{
			double errorToPixel = this.GetPixelError(view);
			return GetLevelMatchingError(errorToPixel);
		}

		public override int GetLevelLowerBy(int level, double errorToPixel)
		{
			int level2 = GetLevelMatchingError(errorToPixel);
			return Math.Min(level, level2);
		}

		public override int GetLevelLowerBy(int level, int backLevels)
		{
			return level - backLevels;
		}

		public override bool GetLevelChunkSize(int level, out int start, out int length)
		{
			start = 0; length = 0;
			if(level <= _SubsumedLevel)
				return true;
			if(level >= _LodCount)
				return false;

			// A level covers the points from the end of the previous level to the end of its own,
			// relative to LoadStart and clipped to what is loaded.
			int first = (level == 0) ? 0 : _LodCounts[level - 1] - _LoadStart;
			if(first >= _LoadSize) return false;

			int last = _LodCounts[level] - _LoadStart;
			last = (last > _LoadSize) ? _LoadSize : last;
			if(last <= first) return true;

			start = first;
			length = last - first;
			return true;
		}

		public override int GetBlockSize(int excludeSubsumed)
		{
			// A zero argument includes the subsumed points below LoadStart in the size.
			return (excludeSubsumed == 0) ? _MaxLoadSize + _LoadStart : _MaxLoadSize;
		}
		
		// if multiple points have the same reference, I should only load them once.
		// but they may be transformed differently.
		public override int PreLoadData(Cm.CmRigidTxf txf, double scale, int view)
		{
			ICyComPointCacheBlock blockInterface;
			blockInterface = this.Interface;
			if(blockInterface == null) return -1;

			_Txf = new Cm.CmRigidTxf(txf);
			_Scale = scale;
			_BaseRef = new Cm.CmDbRef(blockInterface.BaseIdEx);
			
			//--- here just in case I have to refresh the block load data,
			// always include the block transforms as well.
			Cm.CmDbRef blockRef = new Cm.CmDbRef(blockInterface.BlockIdEx);
			_BlockId = new Cm.CmBlockIdImp(_BlockId.Id, blockRef);

			// number of levels subsumed. 
			_SubsumedLevel = blockInterface.SubsumedLevels;
			_LoadStart = _LoadSize = _SetSize = 0;

			// flag is taken from Type enumuration.
			Cm.CmPCBTypeEnum flag = (Cm.CmPCBTypeEnum)blockInterface.StoredTypes;
			_PropertyTypes = 0;
			// The property flags are packed as 1 for XYZ, 2 for intensity and 4 for RGB; normals
			// are not recorded.
			if((flag & Cm.CmPCBTypeEnum.XYZ_DATA) != 0) _PropertyTypes++;
			if((flag & Cm.CmPCBTypeEnum.INTENSITY_DATA) != 0) _PropertyTypes += 2;
			if((flag & Cm.CmPCBTypeEnum.RGB_DATA) != 0) _PropertyTypes += 4;

			int code, count;
			int[] counts;
			double[] errors;

			//-- get number of lods.
			code = Cm.CmPointCacheBlock.GetLodTables(blockInterface, 0, out count, out counts, out errors);
			if(code == 0 && count > 0)
			{
				_LodCounts = counts;
				_LodErrors = errors;
				_SetSize = _LodCounts[count - 1];
				// Points of the subsumed levels are held by the parent block, so loading starts
				// after them.
				_LoadStart = (_SubsumedLevel >= 0) ? _LodCounts[_SubsumedLevel] : 0;
				
				_LodCount = count;
				// The pixel errors are scaled with the block, so they match the scaled geometry.
				for(int i = 0; i < _LodCount; i++) _LodErrors[i] *= _Scale;
			}

			//-- get bounding box
			Point3D min, max;
			Vector3D cen;
			code = Cm.CmPointCacheBlock.GetBBox(blockInterface, out min, out max, out cen);
			if(code == 0)
			{
				min = _Scale * min;
				max = _Scale * max;
				cen = _Scale * cen;
				
				//--- computer centered box
				Vector3D diag = 0.5 * (max - min);
				Point3D center = min + diag;
					
				//--- Sometimes the BBox is distorted. There is a case where the distort 
				//	seems to consistent even in the box looks fine by human. 
				//	The CForge will have an expanded BBox
				double dtol = 0.25 * diag.X;
				if(Math.Abs(center.X - cen.X) > dtol || Math.Abs(center.Y - cen.Y) > dtol || Math.Abs(center.Z - cen.Z) > dtol)
					center = (Point3D)cen;

				center = _Txf * center;
				_OctreeBox.Set(center - diag, center + diag);
			}


			//--- When SetSize is ZERO, it means I can not determine this DI by 
			// reading the DCE file
			return (_SetSize == 0) ? 1 : 0;
		}

		public override int ReloadData(int view)
		{
			ICyComPointCacheBlock blockInterface;
			blockInterface = this.Interface;
			if(blockInterface == null) return -1;

			//--- Make sure that we try to load all data so we only load once.
			//-- let's pick up last loaded level.
			int maxLevel, code;
			code = Cm.CmPointCacheBlock.GetMaxLevel(blockInterface, out maxLevel);
			if(code != 0) throw new ExternalException("Internal error", 1001);
			// Assumes the lod tables were read in PreLoadData; maxLevel indexes the count table.
			int loadSize = _LodCounts[maxLevel] - _LoadStart;
			
			Cm.CmPCBTypeEnum flag2 = (Cm.CmPCBTypeEnum)blockInterface.StoredTypes;
			bool hasPoints = (flag2 & Cm.CmPCBTypeEnum.XYZ_DATA) != 0;
			bool hasIntensities = (flag2 & Cm.CmPCBTypeEnum.INTENSITY_DATA) != 0;
			bool hasColors = (flag2 & Cm.CmPCBTypeEnum.RGB_DATA) != 0;
			bool hasSetIds = (flag2 & Cm.CmPCBTypeEnum.SET_ID_MAP) != 0;

			//-- notify lod manager that we are going to modify this block
			OwnerProject.LodManager.ModifyLodBlock(OwnerProject.LodManager.GetImpLodBlock((Cm.CmBlockIdImp)(object)_BlockId, ViewRef));

			int count;
			Point3D[] points;
			Point3DFloat[] pointsf;
			Vector3D originf;
			float[] intensities;
			byte[] colors;
			int[] ids;

			//-- if we need to reset SetIds
			if(hasSetIds && ((OwnerProject.LodManager.PartitionChange == 1 || loadSize > _MaxLoadSize) || _SetIds == null))
			{
				code = Cm.CmPointCacheBlock.GetData(blockInterface, Cm.CmPCBTypeEnum.SET_ID_MAP, _LoadStart, -1,
					out count, out points, out pointsf, out originf, out intensities, out colors, out ids, out loadSize);
				
				if(ids != null && loadSize * 4 > GCUtilities.SmallObjectMaxByteCount)
					CmPointBlock.IncrementComMarshalCounting();
				
				if(code != 0 || ids == null || loadSize != count)
					throw new ExternalException("Internal error", 1002);

				// Point data change is signalled only when the ids actually differ or grow.
				if(_SetIds == null || loadSize > _MaxLoadSize || Ut.Compare(_SetIds, 0, ids, 0, loadSize) != 0)
				{
					SetSetIds(ids, loadSize);
					_MaxLoadSize = loadSize;
					//---
					OnPointDataChange();
				}
			}

			CmView view2 = OwnerProject.Views.GetView(view);
			int loadSize2 = GetBestLoadSize(view2);
			
			SetLoadInView(view, loadSize2);

			//-- determine the points to load 
			loadSize2 = GetLoadForAllViews(); 	// to be loaded
			int loadStart = LoadLevel;	// load from
			
			int increase = loadSize2 - _LoadSize;
			int increase2 = loadSize - _LoadSize;
			
			increase = Math.Min(increase, increase2);

			
			CmLog.WriteLine2("\tBlockImp.ReLoad LoadSize({0}) sSize({1}) SetSize({2}), {3}", 
				_LoadSize, increase, _SetSize, _BlockId);
			
			if(increase == 0) return 0;
			
			// A negative increase trims points from the end of every property array instead of
			// fetching any.
			if(increase < 0)
			{
				int start = increase;
				if(_Points != null) SetPoints((ChunkedArray<Point3D>)null, start);
				if(_Pointsf != null) SetPoints((ChunkedArray<Point3DFloat>)null, Vector3D.ZeroVector, start);
				if(_Intensities != null) SetIntensities(null, start);
				if(_Colors != null) SetColors(null, start);

				_LoadSize += increase;
				return 0;
			}
			
			// has a normal flag all the time.
			flag2 &= (Cm.CmPCBTypeEnum) ~Cm.CmPCBTypeEnum.NORMAL_DATA;
			
			
			code = Cm.CmPointCacheBlock.GetData(blockInterface, 
				flag2,
				loadStart, increase, 
				out count, out points, out pointsf, out originf, out intensities, out colors, out ids, out loadSize);
			if(code == 0 && count * 24 > GCUtilities.SmallObjectMaxByteCount)
				CmPointBlock.IncrementComMarshalCounting();
			if(code != 0 || count != increase)
				throw new ExternalException("Internal error", 1003);

			//--- this PointBlockImp will switch between points / pointsf depending
			// on the storedTypes of pointset
			if(hasPoints && (points != null || pointsf != null))
			{
				//-- this needs to change to origin of live points, so 
				//	moved down the route to be triggered by pce.
				if(points != null) SetPoints(new ChunkedArray<Point3D>(points), count);
				else SetPoints(new ChunkedArray<Point3DFloat>(pointsf), originf, count);

				 SetExtClashData(0, count);
			}
			if(hasIntensities && intensities != null)
			{
				SetIntensities(new ChunkedArray<float>(intensities), count);
			}
			if(hasColors && colors != null)
			{
				SetColors(new ChunkedArray<byte>(colors), count);
			}
			_LoadSize += count;
			
			// The bounding box, visibility bits and render data are rebuilt only when a setter
			// reported a change.
			if(DataChanged)
			{
				CalcBBox();
				InitVisibleBits(true);
				OptimizeForRenderer(3);
			}
			
			return 0;
		}
	}
}
