using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone.Com;
using EvraVan;
using ComPointCache = SelviZa.CloudWorx.Cyclone.Com.CmPointCacheBlockPce;
using SelviZa.PrivateUtilities;


using Point3DF = SelviZa.LinearAlgebra.Point3DFloat;


namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// A base class used by CmPointBlockXX classes.
    /// </summary>
    public abstract partial class CmPointBlock : ICmSortable
    {




        /// <summary>
        /// Gets a PointRef whose ViewRef is the current view and the ID is the index(th) point.
        /// </summary>
        /// <param name="index">An index of point to get a reference on.</param>
        /// <returns>Returns PointRef object.</returns>
        public abstract CmDbRef GetPointRef(int index);

        public abstract int ReloadData(int view);

        public abstract int PreLoadData(CmRigidTxf txf, double scale, int view);

        public IComparable Key
        {
            // Returns a clone so a caller cannot alter the identity this block is sorted or looked
            // up by.
            get { return (IComparable)_BlockId.Clone(); }
        }

        /// <summary>
        /// Visibility flag values used by <c>VFlag</c>.
        /// </summary>
        public const int
            VIS_SHOW = 1,
            VIS_OUTSIDE = 2,
            VIS_SHOWALL = 4;


        internal int[] SetIds
        {
            get { return _SetIds; }
        }

        internal bool[] Visibles
        {
            get { return _Visibles; }
        }

        internal RGBA[] DispColors
        {
            get { return _DispColors; }
        }

        internal Byte[] CloudTypes
        {
            get { return _CloudTypes; }
        }


        /// <summary>
        /// Gets the ID of pointblock.
        /// </summary>
        public CmBlockId BlockId
        {
            // Cloned for the same reason as Key: the stored id must not change under the block.
            get { return (CmBlockId)_BlockId.Clone(); }
        }

        /// <summary>
        /// Gets this point block's parent CmPointBlocks.
        /// </summary>
        /// <remarks><para>Each point block belongs to one CmPointBlocks' Collection.</para>
        /// <para>CmPointBlocks contains a group of point block derived from the same CloudWorx process object.</para>
        /// <para>CmPointBlocks contains only one type of point blocks, such as CmPointBlockPce.</para></remarks>
        public CmPointBlocks Owner
        { get { return _Owner; } }

        /// <summary>
        /// Gets the CmProject that the current block belongs to.
        /// </summary>
        /// <remarks><para>Each CmPointBlock belongs to one CmPointBlocks' Collection within one CmProject. Each CmProject
        /// contains only one collection of CmPointBlocks' Collection, thus, the CmPointBlock belongs to one
        /// CmProject as well.</para>
        /// <para>Each CmProject contains multiple CmPointBlocks' Collection, while each CmPointBlocks is associated with
        /// a type of CloudWorx point block, such as CmPointBlockPce, CmPointBlockCwf.</para></remarks>
        /// <example>Example code shows how to get access to the CmPointBlock's current OwnerProject and print the 
        /// project name.
        /// <code>
        /// public void OutputBlockProjectName(CmPointBlock block)
        /// {
        ///     try
        ///     {
        ///         // Gets the CmProject that the input CmPointBlock belongs to
        ///         CmProject project = block.OwnerProject;
        ///         Console.WriteLine("{0}", project.Name);
        ///     }
        ///     catch (System.Exception ex)
        ///     {
        ///         // Exception may occur when this CmPointBlock has no parent project.
        ///         Console.WriteLine(ex.ToString());
        ///     }
        /// }
        /// </code></example>
        public CmProject OwnerProject
        { get { return Owner.Owner; } }


        public int LoadSize
        { get { return _LoadSize; } }

        public int PropertyTypes
        {
            get { return _PropertyTypes; }
        }

        /// <summary>
        /// A getter for CmPointBlock's rigid transformation.
        /// </summary>
        public CmRigidTxf Txf
        {
            get { return _Txf; }
        }

        /// <summary>
        /// A getter for CmPointBlock's view reference object.
        /// </summary>
        public CmDbRef ViewRef
        {
            get { return _ViewRef; }
            set { _ViewRef = value; }
        }

        /// <summary>
        /// Gets a flag that if true, this block is empty; otherwise, false.
        /// </summary>
        public bool IsEmpty
        { get { return _LoadSize == 0; } }


        public bool DataChanged
        {
            get { return _IsDataDirty; }
            set { _IsDataDirty = value; }
        }

        /// <summary>
        /// Gets and sets the visibility flags of point block in current view.
        /// </summary>
        /// <remarks><para>VFlag in CmPointblock class uses the same constant values defined in 
        /// <c>VisList</c> class. Flags are defined as the followings:</para>
        /// <list type="bullet">
        /// <listheader>
        /// <description>Flag</description>
        /// </listheader>
        /// <item><description><c>VIS_NOT_VISIBLE_IN_ANY_X = 0</c></description></item>
        /// <item><description><c>VIS_SHOW = 1</c></description></item>
        /// <item><description><c>VIS_OUTSIDE =2</c></description></item>
        /// <item><description><c>VIS_SHOWALL = 4</c></description></item>
        /// </list>
        /// <para>Example code shows how to set and get the visibility flags of CmPointBlock in current view.
        /// </para>
        /// <code>
        /// public void SetClearVisFlag(CmPointBlock block)
        /// {
        ///     // Set visibility flag to CmPointBlock to be just inside block.
        ///     block.VFlag = CmPointBlock.VIS_SHOW;
        ///     Console.WriteLine("Got VFlag {0}", block.VFlag);
        /// }
        /// </code></remarks>
        public int VFlag
        {
            get { return _VFlag; }
            set { _VFlag = value; }
        }

        public double Scale
        {
            get { return _Scale; }
        }

        public CmBbox3d BBox
        {
            // The box is recomputed lazily, only when point data has been marked dirty since the
            // last calculation.
            get { CalcBBox(); return _Bbox; }
        }

        public CmBbox3d VBox
        {
            get { CalcVBox(); return _Vbox; }
        }

        /// <summary>
        /// Gets a flag that if true, this block has at least one point.
        /// </summary>
        /// <remarks>Example code shows how to check the status of the points in a point block. This returns
        /// True when there is at least one point in current block.
        /// <code>
        /// public bool IsPointBlockHasPoint(CmPointBlock block)
        /// {
        ///     // Checks if there is at least one point inside this block.
        ///     return block.HasPoints;
        /// }
        /// </code></remarks>
        public bool HasPoints
        {
            // Points are kept either as doubles in _Points or as floats in _Pointsf plus _Offset;
            // at most one form is expected to be present.
            get { return _Points != null || _Pointsf != null; }
        }

        /// <summary>
        /// Gets a flag that if true, the points in this block has RGB values; otherwise, false.
        /// </summary>
        public bool HasColors
        {
            get { return _Colors != null; }
        }
        /// <summary>
        /// Gets a flag that if true, the points in this block has intensity values; otherwise, false.
        /// </summary>
        public bool HasIntensities
        {
            get { return _Intensities != null; }
        }

        [Obsolete("Slow performance. Use unsafe SetIds instead.")]
        public int GetSetId(int index)
        {
            return _SetIds[index];
        }

        [Obsolete("Slow performance. Use unsafe Visibles instead.")]
        public bool IsVisible(int i)
        {
            return _Visibles[i];
        }

        [Obsolete("Slow performance. Use unsafe CloudTypes instead.")]
        public byte GetCloudType(int index)
        {
            return _CloudTypes[index];
        }

        [Obsolete("Slow performance. Use unsafe DispColors instead.")]
        public RGBA GetDispColor(int index)
        {
            return _DispColors[index];
        }

        public void SetExtClash(int index, int isClash)
        {
            _ExtClashes[index] = (byte)isClash;
        }

        protected readonly CmBbox3d _Bbox = new CmBbox3d(), _Vbox = new CmBbox3d();


        // ==========================================================================


        protected static int ComMarshalCounting = 0;
        /// <summary>
        /// Forces a full collection every 20 calls (at counts 0, 20, 40, ...). The increment comes
        /// after the check, so the very first call also triggers a collection.
        /// </summary>
        protected static long ComGcTickCount = 0L;
        /// <summary>
        /// Increment ComMarshalCounting value in order to avoid GC exception "Insufficient memory to continue...".
        /// </summary>
        protected static void IncrementComMarshalCounting()
        {
            if (ComMarshalCounting % 20 == 0)
            {
                System.GC.Collect(System.GC.MaxGeneration, GCCollectionMode.Forced);
            }
            ComMarshalCounting++;
        }


        protected readonly CmPointBlocks _Owner;
        protected CmDbRef _ViewRef;
        protected CmBlockId _BlockId;
        private bool _IsDataDirty;
        private bool _IsBboxDirty;
        private bool _IsVboxDirty;
        private int _VFlag;

        protected int _PropertyTypes;
        protected int _LoadSize;

        protected ChunkedArray<Point3D> _Points;
        protected ChunkedArray<Point3DFloat> _Pointsf;
        protected Vector3D _Offset;
        protected ChunkedArray<float> _Intensities;
        protected ChunkedArray<byte> _Colors;
        protected int[] _SetIds;
        protected CmRigidTxf _Txf;
        protected double _Scale;

        #region [] Clash Data / Visibility / Cloud Type
        public static int UseExtClash = 1;  /* 0 use internal one */

        private readonly Dictionary<int, int> mVisibleInView = new Dictionary<int, int>();
        private readonly Dictionary<int, int> mLoadInView = new Dictionary<int, int>();

        /// <summary>
        /// An instance is created for checking if particular point belongs to pointset is selectable.
        /// </summary>
        public class MapIdToSelectable
        {
            private readonly Dictionary<int, bool> _SetIdToSelectable = new Dictionary<int, bool>();

            public MapIdToSelectable(CmPointBlock pointBlock)
            {
                try
                {
                    CmPointViewMgr pointviewmgr = pointBlock.OwnerProject.PointViewManagers.GetPointViewMgr(pointBlock.ViewRef);

                    foreach (KeyValuePair<int, CmPointCloud> kv in pointviewmgr.MapIdToPointset.IdToPointset)
                    {
                        CmPointCloud pointcloud = kv.Value;

                        _SetIdToSelectable[kv.Key] = pointcloud.IsSelectable();
                    }
                }
                catch (Exception e)
                {
                    CmLog.WriteException("MapIdToSelectable exception", e);
                }
            }

            public bool IsSelectable(int setId)
            {
                bool value;
                // A set id not in the map counts as not selectable, and so does every id if
                // building the map threw.
                if (_SetIdToSelectable.TryGetValue(setId, out value) == false)
                {
                    return false;
                }
                return value;
            }
        }


        public class MapIdToVisible
        {
            private readonly Dictionary<int, bool> _SetIdToVisible = new Dictionary<int, bool>();

            public MapIdToVisible(CmPointBlock pointBlock)
            {
                try
                {
                    CmPointViewMgr pointviewmgr = pointBlock.OwnerProject.PointViewManagers.GetPointViewMgr(pointBlock.ViewRef);

                    foreach (KeyValuePair<int, CmPointCloud> kv in pointviewmgr.MapIdToPointset.IdToPointset)
                    {
                        CmPointCloud pointcloud = kv.Value;

                        _SetIdToVisible[kv.Key] = pointcloud.IsVisible(false);
                    }
                }
                catch (Exception e)
                {
                    CmLog.WriteException("MapIdToVisible exception", e);
                }
            }

            public bool IsVisible(int setId)
            {
                bool value;
                // A set id not in the map counts as not visible, and so does every id if building
                // the map threw.
                if (_SetIdToVisible.TryGetValue(setId, out value) == false)
                {
                    return false;
                }
                return value;
            }
        }

        private bool[] _Visibles;
        private RGBA[] _DispColors;
        private byte[] _CloudTypes;
        private byte[] _ExtClashes;
        #endregion

        protected CmPointBlock(
            CmPointBlocks owner, CmBlockId blockId)
        {
            _Owner = owner;
            _BlockId = blockId;

            _LoadSize = 0;

            _Points = null;
            _Pointsf = null;
            _Intensities = null;
            _Colors = null;

            _Visibles = null;
            _DispColors = null;
            _CloudTypes = null;
            _ExtClashes = null;

            // New blocks start shown and fully dirty, so the first BBox or VBox read always
            // computes a box.
            _VFlag = VIS_SHOW;

            _IsDataDirty = true;
            _IsBboxDirty = true;
            _IsVboxDirty = true;
        }

        public void SetVisibleInView(int view, int visible)
        {
            mVisibleInView[view] = visible;
        }

        public int GetVisibleInView(int view)
        {
            int visible;
            // A view with no entry defaults to VIS_SHOW, not to invisible.
            return mVisibleInView.TryGetValue(view, out visible) ? visible : VIS_SHOW;
        }

        public void SetLoadInView(int view, int nPoint)
        {
            mLoadInView[view] = nPoint;
        }

        public int GetLoadInView(int view)
        {
            int nPoint;
            return mLoadInView.TryGetValue(view, out nPoint) ? nPoint : 0;
        }

        public int GetLoadForAllViews()
        {
            int maxLoad = 0;

            foreach (KeyValuePair<int, int> kv in mLoadInView)
            {
                // Entries for views the project no longer has are skipped, so they do not raise
                // the maximum.
                CmView view = OwnerProject.Views.GetView(kv.Key, false);  // cannot use SearchView
                if (view == null)
                {
                    continue;
                }

                if (maxLoad < kv.Value)
                {
                    maxLoad = kv.Value;
                }
            }

            return maxLoad;
        }

        public virtual int GetSizeLowerBy(int size, int levels)
        { return size; }

        public virtual int GetSizeLowerBy(int size, double errorToPixel)
        { return size; }

        public virtual int GetLoadSizeAtLevel(int level)
        { return _LoadSize; }


        public virtual int GetLevelMatchingView(CmView view)
        { return 0; }
        public virtual int GetLevelLowerBy(int level, double errorToPixel)
        { return 0; }
        public virtual int GetLevelLowerBy(int level, int backLevels)
        { return level; }

        public virtual bool GetLevelChunkSize(int level, out int start, out int length)
        { start = 0; length = (level == 0) ? _LoadSize : 0; return length > 0; }

    
        public bool GetTypeVisible(Byte cloudType)
        {
            switch (cloudType)
            {
                // Type 0 follows the point setting only. Type 1 shows if either points or clashes
                // are on. Type 3 shows when clash display is off or points are on.
                case 0: // points only
                    return (OwnerProject.Preferences.DispPoint != 0);
                case 1: // part clashes
                    return ((OwnerProject.Preferences.DispClash != 0) || (OwnerProject.Preferences.DispPoint != 0));
                case 3: // in clashes
                    return ((OwnerProject.Preferences.DispClash == 0) || (OwnerProject.Preferences.DispPoint != 0));
                case 255: // reference clouds
                    return false; // remove old clash references
                default: // other clouds 
                    return true;
            }
        }
        /// <summary>
        /// Get point with full precision.
        /// </summary>
        /// <remarks>Example code shows how to use <c>GetPoint()</c> to get point from a CmPointBlock.
        /// <code>
        /// public void PrintPoint(CmPointBlock block, int index)
        /// {
        ///     Point3D point = block.GetPoint(index);
        ///     Console.WriteLine("point: {0}, {1}, {2}", point.X, point.Y, point.Z);
        /// }
        /// </code></remarks>
        public Point3D GetPoint(int index)
        {
            // The float form stores points relative to _Offset, so the offset is added back to
            // give full-precision coordinates.
            return _Points != null ? _Points.Get(index) : (Point3D)_Pointsf.Get(index) + _Offset;
        }

        public float GetIntensity(int index)
        {
            // -1 marks a block that holds no intensity data.
            return _Intensities != null ? _Intensities.Get(index) : -1f;
        }

        public RGBA GetColor(int index)
        {
            // Colours are packed three bytes per point, so point i starts at byte 3 * i.
            return _Colors != null ? CmChunkedArrayUtils.FromRgbArray(_Colors, 3 * index) :
                RGBA.Black;
        }

        protected void InitCloudTypes()
        {
            _CloudTypes = new byte[_LoadSize];
            // Every point starts as type 255, which GetTypeVisible reports as not visible until a
            // real type is assigned.
            CmMemoryUtils.InitArray(_CloudTypes, 0, _LoadSize, (byte)255);
        }

        public void SetExtClashData(int value, int nAdd)
        {
            SetExtClashData(value, nAdd, false);
        }

        public void SetExtClashData(int value, int nAdd, bool forceUpdateChanges)
        {
            if (UseExtClash != 0)
            {
                // nAdd selects the mode: 0 overwrites every existing flag, a negative value drops
                // the last -nAdd entries, and a positive value appends nAdd entries set to value.
                if (nAdd == 0) // overwrite all
                {
                    if (_ExtClashes != null && _LoadSize > 0)
                    {
                        for (int i = 0; i < _LoadSize; i++)
                            _ExtClashes[i] = (byte)value;
                    }
                }
                else if (nAdd < 0) // truncate 
                {
                    int mv = _LoadSize + nAdd;
                    byte[] newDat = new byte[mv];
                    Array.Copy(_ExtClashes, newDat, mv);
                    _ExtClashes = newDat;
                }
                else // append
                {
                    // Called before _LoadSize is increased, so _LoadSize is still the old count.
                    // For example, 100 existing plus nAdd 50 gives 150 entries, with 100..149 set
                    // to value.
                    int ml = _LoadSize + nAdd;
                    byte[] oldDat = new byte[ml];
                    if (_ExtClashes != null && _LoadSize > 0)
                        Array.Copy(_ExtClashes, oldDat, _LoadSize);
                    for (int i = 0; i < nAdd; i++)
                        oldDat[i + _LoadSize] = (byte)value;
                    _ExtClashes = oldDat;
                }

                if (forceUpdateChanges)
                    OnPointDataChange();
            }
        }


        // All the point data is changed to the internal coordinate system here.

        protected void SetPoints(ChunkedArray<Point3D> points, int nAdd)
        {
            // nAdd is relative to _LoadSize, which callers raise only after every Set* call;
            // changing that order would shift the copy offsets.
            if (nAdd == 0) return;

            if (nAdd < 0) // truncate 
            {
                int mv = _LoadSize + nAdd;
                ChunkedArray<Point3D> newDat = new ChunkedArray<Point3D>(mv);
                CmChunkedArrayUtils.CopyArray(_Points, newDat, mv);
                _Points = newDat;
            }
            else // append
            {
                int ml = _LoadSize + nAdd;
                ChunkedArray<Point3D> oldDat = new ChunkedArray<Point3D>(ml);
                if (_Points != null && _LoadSize > 0)
                    CmChunkedArrayUtils.CopyArray(_Points, oldDat, _LoadSize);

                for (int i = 0; i < nAdd; i++)
                {
                    // Each incoming point is scaled first and then moved by the block's rigid
                    // transform into the project's coordinates.
                    oldDat.Set(_LoadSize + i, _Txf * (_Scale * points.Get(i)));
                }
                _Points = oldDat;
            }

            OnPointDataChange();
        }


        protected void SetPoints(ChunkedArray<Point3DFloat> points, Vector3D offset, int nAdd)
        {
            if (nAdd == 0) return;

            if (nAdd < 0) // truncate 
            {
                int mv = _LoadSize + nAdd;
                ChunkedArray<Point3DFloat> newDat = new ChunkedArray<Point3DFloat>(mv);
                CmChunkedArrayUtils.CopyArray(_Pointsf, newDat, mv);
                _Pointsf = newDat;
            }
            else // append
            {
                int ml = _LoadSize + nAdd;
                ChunkedArray<Point3DFloat> oldDat = new ChunkedArray<Point3DFloat>(ml);
                if (_Pointsf != null && _LoadSize > 0)
                    CmChunkedArrayUtils.CopyArray(_Pointsf, oldDat, _LoadSize);

                // The loop scales the caller's array in place; the caller's points are changed by
                // this call.
                for (int i = 0; i < points.Length; i++)
                {
                    Point3DFloat v = points.Get(i);
                    v.X = (float)_Scale * v.X;
                    v.Y = (float)_Scale * v.Y;
                    v.Z = (float)_Scale * v.Z;
                    points.Set(i, v);
                }
                // Scaling offset by _Scale keeps it consistent with the scaled points. The
                // transform returns the offset that the new batch is relative to; when floats are
                // already stored, the batch is moved onto the existing offset instead.
                Vector3D newOffset = _Txf.Transform(points, nAdd, _Scale * offset);
                if (_Pointsf != null && _LoadSize > 0)
                {
                    float dx = (float)(newOffset.X - _Offset.X);
                    float dy = (float)(newOffset.Y - _Offset.Y);
                    float dz = (float)(newOffset.Z - _Offset.Z);
                    for (int i = 0; i < nAdd; i++)
                    {
                        Point3DFloat v = points.Get(i);
                        v.X += dx;
                        v.Y += dy;
                        v.Z += dz;
                        points.Set(i, v);
                    }
                }
                else
                {
                    _Offset = newOffset;
                }
                CmChunkedArrayUtils.CopyArray(points, 0, oldDat, _LoadSize, nAdd);

                _Pointsf = oldDat;
            }

            OnPointDataChange();
        }


        protected void SetIntensities(ChunkedArray<float> intensities, int nAdd)
        {
            if (nAdd == 0) return;

            if (nAdd < 0) // truncate 
            {
                int mv = _LoadSize + nAdd;
                ChunkedArray<float> newDat = new ChunkedArray<float>(mv);
                CmChunkedArrayUtils.CopyArray(_Intensities, newDat, mv);
                _Intensities = newDat;
            }
            else // append
            {
                int ml = _LoadSize + nAdd;
                ChunkedArray<float> oldDat = new ChunkedArray<float>(ml);
                if (_Intensities != null && _LoadSize > 0)
                    CmChunkedArrayUtils.CopyArray(_Intensities, oldDat, _LoadSize);

                CmChunkedArrayUtils.CopyArray(intensities, 0, oldDat, _LoadSize, nAdd);
                _Intensities = oldDat;
            }
        }

        protected void SetColors(ChunkedArray<byte> colors, int nAdd)
        {
            if (nAdd == 0) return;

            if (nAdd < 0) // truncate 
            {
                int mv = _LoadSize + nAdd;
                // Colour storage is three bytes per point, so every count is multiplied by 3.
                ChunkedArray<byte> newDat = new ChunkedArray<byte>(mv * 3);
                CmChunkedArrayUtils.CopyArray(_Colors, newDat, mv * 3);
                _Colors = newDat;
            }
            else // append
            {
                int ml = _LoadSize + nAdd;
                ChunkedArray<byte> oldDat = new ChunkedArray<byte>(ml * 3);
                if (_Colors != null && _LoadSize > 0)
                    CmChunkedArrayUtils.CopyArray(_Colors, oldDat, _LoadSize * 3);

                CmChunkedArrayUtils.CopyArray(colors, 0, oldDat, _LoadSize * 3, nAdd * 3);
                _Colors = oldDat;
            }

            // Only the newly appended range is scanned. Pure black is raised to (1,1,1),
            // presumably so that black is reserved for "no colour" elsewhere.
            int end = 3 * (_LoadSize + nAdd);
            for (int i = 3 * _LoadSize; i < end; i += 3)
            {
                if (_Colors.Get(i) == 0 && _Colors.Get(i + 1) == 0 && _Colors.Get(i + 2) == 0)
                {
                    _Colors.Set(i + 0, 1);
                    _Colors.Set(i + 1, 1);
                    _Colors.Set(i + 2, 1);
                }
            }
        }

        public virtual int GetBestLoadSize(CmView view)
        { return _LoadSize; }

        public virtual int GetBestDispSize(CmView view, int quick)
        { return _LoadSize; }

        public virtual int GetBlockSize(int excludeSubsumed)
        { return _LoadSize; }

        protected void CalcBBox()
        {
            if (!_IsBboxDirty) return;
            // The flag is cleared first, so an empty block still ends up with an invalidated box
            // and is not recomputed on every read.
            _IsBboxDirty = false;

            _Bbox.Invalidate();

            int nPoint = _LoadSize;
            if (nPoint > 0)
            {
                if (_Points != null)
                    CmChunkedArrayUtils.Add(_Bbox, nPoint, _Points);
                else
                {
                    CmChunkedArrayUtils.Add(_Bbox, nPoint, _Pointsf);
                    // Float points are boxed in their relative frame, then shifted by _Offset into
                    // real coordinates.
                    _Bbox.Offset(_Offset);
                }
            }
        }

        protected void OnPointDataChange()
        {
            _IsDataDirty = true;
            _IsBboxDirty = true;
            _IsVboxDirty = true;
            // Any point change also marks this block modified in the LOD manager, so the display
            // picks up the new data.
            OwnerProject.LodManager.ModifyLodBlock(
                OwnerProject.LodManager.GetBlock(_BlockId, ViewRef));
        }

        protected void OnClippingChange()
        {
            _IsVboxDirty = true;
            OwnerProject.LodManager.ModifyLodBlock(
                OwnerProject.LodManager.GetBlock(_BlockId, ViewRef));
        }
    }
}
