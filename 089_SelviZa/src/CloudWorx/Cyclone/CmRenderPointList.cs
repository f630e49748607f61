/*
 * Keeps a per-view depth map of points in memory: parallel point, color, depth and occupancy
 * arrays, one entry per depth-map pixel. Reset creates the point traverser once, reapplies the
 * cursor mode and clip planes, then calls Render. Render marks the map dirty when the camera or
 * the view's dynamic mode has changed, and reallocates the arrays when the screen area changes.
 * When dirty, it clears the map and redraws the points. Width and height are halved together until
 * the pixel count is at most 20,000,000. Equality compares the per-instance Guid.
 */
using System;
using Microsoft.Win32;

using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using Cm = SelviZa.CloudWorx.Cyclone.Com;


namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmRenderPointList : ICmRenderPointList, ICmViewportRenderer
	{
		private readonly CmView _OwnerView;
		private CmPointVisualTraverser.CursorMode _CursorMode;
		private CmCamera _LastCamera;
		private int _LastDynamicMode;
		
		/// <summary>
		/// These arrays are sized BitmapWidth*BitmapHeight and are indexed by depth-map pixel. They
		/// stay null until Render first sees a camera.
		/// </summary>
		Point3D[] _Points;
		RGBA[] _Colors;
		float[] _ZBuffer;
		bool[] _HasPoints;
		
		//--- Point Traverser related members
		private CmPointVisualTraverser _PointTraverser;
		private System.Collections.Generic.List<double> _ClipPlanesData;
		private readonly Guid _Guid;
		
		/// <summary>
		/// Could set to false in external to batch update for this list down the road,
		/// which are the multiple actions result into multiple "ViewReposition" which do re-render
		/// to re-build the map.
		/// </summary>
		private bool _IsDirty;
		private int _CurrentFill;

		//--- Point Visual Blocks that were renderred.
		CmPointVisualBlock _PointVisualBlock;	// current pointVisualBlock
		int _PointCount;						// Total points # 
		int _PointListCount;					// List Count #
		
		public CmView Owner{get { return _OwnerView; }}
		public CmProject OwnerProject{get {return _OwnerView.OwnerProject;}}

		public int BitmapWidth
		{
			get{
				int w = _OwnerView.Width;
				int h = _OwnerView.Height;
				double size = 1.0 * w * h;
				// Both dimensions are halved together, so the aspect ratio holds. For example,
				// 8000x6000 (48M) becomes 4000x3000 (12M) and stops. BitmapHeight repeats this
				// loop so the two values match.
				while(size > 20000000)
				{
					w = (w >> 1);
					h = (h >> 1);
					size = 1.0 * w * h;
				}
				return w;
			}
		}
		public int BitmapHeight
		{
			get{
				int w = _OwnerView.Width;
				int h = _OwnerView.Height;
				double size = 1.0 * w * h;
				while(size > 20000000)
				{
					w = (w >> 1);
					h = (h >> 1);
					size = 1.0 * w * h;
				}
				return h;
			}
		}
		
		public int DepthDataSize{ get {	return BitmapWidth * BitmapHeight;	}}
		public float[] DepthInfo {get { return _ZBuffer;}}
		public CmPointVisualTraverser.CursorMode Purpose 
		{
			set { 
				// A new mode only marks the list dirty. The depth map is redrawn at the next
				// Render.
				if(value != _CursorMode) _IsDirty = true;
				_CursorMode = value;
			}
		}
		public bool IsDirty { 
			get { return _IsDirty; }
			set { _IsDirty = value; } 
		}

		public int PointsRendered { get { return _PointCount; }}
		public int PointListCount { get { return _PointListCount; }}
		public System.Collections.Generic.List<double> ClipPlanesData {
			get {return _ClipPlanesData;}
			set{_ClipPlanesData = value;}
		}

		public CmRenderPointList(CmView view)
		{
			_Guid = Guid.NewGuid();
			_OwnerView = view;

			_PointTraverser = null;
			_PointVisualBlock = null;
			_LastCamera = null;
			_LastDynamicMode = 0;
			_Points = null;
			_Colors = null;
			_ZBuffer = null;
			_IsDirty = true;
			
			_PointCount = 0;
			_PointListCount = 0;
			_CursorMode = CmPointVisualTraverser.CursorMode.VISIBLE;
		}

		/// <summary>
		/// The references are compared first, then nulls, then the Guid set in the constructor.
		/// </summary>
		public static bool operator ==(CmRenderPointList a, CmRenderPointList b)
		{
			if (ReferenceEquals (a, b))
				return true;
			
			if ((object)a==null) return false;
			if ((object)b==null) return false;
			return a._Guid == b._Guid;
		}

		public static bool operator != (CmRenderPointList a, CmRenderPointList b)
		{
			return !(a == b);
		}
		

		public void Reset()
		{
			// The traverser is built once with the current mode. Later Resets only reapply the
			// mode and reset the block with the current clip planes before rendering. Both
			// counters are zeroed after Render.
			if(_PointTraverser == null)
				_PointTraverser = new CmPointVisualTraverser(OwnerProject, _CursorMode, Owner.ViewId);
			_PointTraverser.SetCursorModeEx(_CursorMode, true);
			_PointTraverser.SetBlockIdAndReset(null, ClipPlanesData);
			Render();
			_CurrentFill = 0;
			_PointListCount = 0;
		}

		public CmPointVisualBlock Current
		{
			get{return _PointVisualBlock;}
		}

		private void InitDepthMap()
		{
			_Points = null;
			_Colors = null;
			_ZBuffer = null;

			int w = BitmapWidth;
			int h = BitmapHeight;
			// The arrays are replaced, not resized, so earlier contents are lost.
			int size = w * h;

			_Points = new Point3D[size];
			_Colors = new RGBA[size];
			_ZBuffer = new float[size];
			_HasPoints = new bool[size];
		}
		private void ClearDepthMap()
		{
			for (int i = 0, n = (BitmapWidth * BitmapHeight); i < n; i++)
			{
				// Every pixel starts with depth 1e20f and no point, then the map is flagged dirty.
				_ZBuffer[i] = 1e20f;
				_HasPoints[i] = false;
			}
			_IsDirty = true;
		}

		private void Render()
		{
			// Add for 4050: Need to update on Camera change because the 
			// point lists can become stale with point lists.
			if(_LastCamera != _OwnerView.Camera)
			{
				_IsDirty = true;
				// Only a change in screen area forces reallocation, and the first camera counts as
				// area 0, so the arrays are always allocated then. A resize from 800x600 to
				// 600x800 keeps the same area and keeps the arrays.
				int oldSize = _LastCamera != null
					? (int)(_LastCamera.ScreenWidth * _LastCamera.ScreenHeight)
					: 0;
				int newSize = (int)(_OwnerView.Camera.ScreenWidth * _OwnerView.Camera.ScreenHeight);
				if(oldSize != newSize)
				{
					InitDepthMap();
				}

				// A copy is stored so that later comparisons are made against the camera as it was
				// at this render.
				_LastCamera = new CmCamera(_OwnerView.Camera);
			}

			if(_LastDynamicMode != _OwnerView.DynamicMode)
			{
				_IsDirty = true;
				_LastDynamicMode = _OwnerView.DynamicMode;
			}

			// the following takes control of setting points in depthmap
			if(_IsDirty)
			{
				CmLog.WriteLine("Render to memory z-buffer to get point list, size={0}x{1}",
					BitmapWidth, BitmapHeight);
				
				ClearDepthMap();
				DrawPointsLod();
			}
		}
		
		//--- Restrict the projection area of view to the size of depth-map
		private CmTransform ShrinkedScreenTxf()
		{
			CmCamera cam = _OwnerView.Camera;

			int xmin, ymin, xmax, ymax;
			// The camera's window rectangle is read in screen coordinates.
			cam.GetWindowRect(out xmin, out ymin, out xmax, out ymax);

			CmTransform zbufScreenTxf = new CmTransform(
				0, 0, BitmapWidth, BitmapHeight);
			CmTransform viewScreenTxf = new CmTransform(
				xmin, ymin, xmax, ymax);

			// This composes the depth-map rectangle transform with the inverse of the window
			// transform, so view coordinates land in the smaller depth-map grid.
			return zbufScreenTxf * viewScreenTxf.Inverse();
		}
	}
}
