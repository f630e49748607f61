/*
 * Hands the owning Cyclone view's visual points to a caller block by block. BeginDraw or
 * BeginDrawWithClipping records the draw purpose, a low-detail-first flag and a flat clip-plane
 * list, then calls Reset. Reset maps the purpose to a traverser cursor mode, restarts the
 * traverser and clears all per-pass state. MoveNext and Current then walk the blocks, and MoveNext
 * adds each block's fill to the count reported by PointsRendered. Clip planes are stored as five
 * doubles each: a normal's x, y and z, then a lower and an upper distance along it. One-sided
 * planes use 1e30 as the upper bound.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwRenderPoints))]
    public partial class CwRenderPoints : CwRenderer, ICwRenderPoints, ICwRenderPointsEx
    {

        // reusable points structure
        private CwPointVisualBlock _CwPointBlock;
        /// <summary>
        /// Draw purpose from the last BeginDraw call; Reset turns it into a cursor mode.
        /// </summary>
        private DrawPurpose _Purpose;
        /// <summary>
        /// True when the LOW_FIRST bit was set in the BeginDraw parameter; passed to the traverser
        /// with the cursor mode.
        /// </summary>
        private bool _LodOrdered = false;
        /// <summary>
        /// 0 after Reset; the first MoveNext or Current call sets it to 1, and those two throw if
        /// it holds any other value.
        /// </summary>
        private int _CallingMode = 0;
        /// <summary>
        /// Running total of the Fill of every block reached through MoveNext; Reset sets it back to
        /// 0.
        /// </summary>
        private int _PointCount = 0;
        /// <summary>
        /// Created only for Cyclone projects; Reset and both LOD count methods check IsCyclone
        /// before touching it.
        /// </summary>
        private readonly CmPointVisualTraverser _CmPointTraverser;
        private CmPointVisualBlock _CmPointBlock;
        private int _OffsetInCurrent = 0;
        private bool _AllPointsDone = false;
        public CwProject OwnerProject => Owner.Owner;

        /// <summary>
        /// Flat five-doubles-per-plane list, room for six planes; each BeginDraw clears it and the
        /// traverser receives it on Reset.
        /// </summary>
        private List<double> _ClipPlanesData= new List<double>(10*3);

        public CwRenderPoints(CwView view) : base(view)
        {
            // for the point project, the traverser is not created - it is not needed.
            if (OwnerProject.IsCyclone)
                _CmPointTraverser = Owner.CycloneView.VisualPoints.GetEnumerator();
        }
        /// <summary>
        /// Has no effect for non-Cyclone projects.
        /// </summary>
        public void Reset()
        {
            if (OwnerProject.IsCyclone)
            {
                CmPointVisualTraverser.CursorMode mode;
                switch (_Purpose)
                {
                    case DrawPurpose.Visible:
                        mode = CmPointVisualTraverser.CursorMode.VISIBLE;
                        break;
                    case DrawPurpose.Dynamic:
                        mode = CmPointVisualTraverser.CursorMode.DYNAMIC;
                        break;
                    case DrawPurpose.Summary:
                        mode = CmPointVisualTraverser.CursorMode.SUMMARY;
                        break;
                    case DrawPurpose.Plot:
                        mode = CmPointVisualTraverser.CursorMode.PLOT;
                        break;
                    // Any purpose not listed falls back to SUMMARY.
                    default:
                        mode = CmPointVisualTraverser.CursorMode.SUMMARY;
                        break;
                }
                _CmPointTraverser.SetCursorModeEx(mode, _LodOrdered);
                
                // Restarts the traversal with whatever clip planes are currently in the list.
                _CmPointTraverser.SetBlockIdAndReset(null, _ClipPlanesData);
                // Clears per-pass state, so PointsRendered restarts at zero and the next Current
                // call allocates a fresh block wrapper.
                _OffsetInCurrent = 0;
                _CmPointBlock = null;
                _AllPointsDone = false;
                _PointCount = 0;
                _CwPointBlock = null;
                _CallingMode = 0;
            }
            /* can't fail */
        }


        //  ICwRenderPoints


        public bool MoveNext()
        {
            // Start in Mode 1
            if (_CallingMode == 0)
                _CallingMode = 1;

            // Guards against a different calling mode already being active since the last Reset.
            if (_CallingMode != 1)
                throw new Exception("Mixed mode MoveNext calls not allowed.");
            
            // The fill is counted only when a block was reached, so the total includes every block
            // MoveNext stepped onto.
            bool ret = _CmPointTraverser.MoveNext();
            if (ret)
                _PointCount += _CmPointTraverser.Current.Fill;

            return ret;
        }

        public ICwPointVisualBlock Current
        {
            get
            {
                // Start in Mode 1
                if (_CallingMode == 0)
                    _CallingMode = 1;

                if (_CallingMode != 1)
                    throw new Exception("Mixed mode MoveNext calls not allowed.");

                // Takes the traverser's current block on every call instead of caching it.
                _CmPointBlock = _CmPointTraverser.Current;

                if(_CmPointBlock == null)
                    return null;

                // The wrapper is sized from the first block's point array and then reused, so a
                // previously returned object now shows the new block.
                if (_CwPointBlock == null)
                    _CwPointBlock = new CwPointVisualBlock(_CmPointBlock.Points.Length);

                _CwPointBlock.Block = _CmPointBlock;
                return _CwPointBlock;
            }
        }
        /// <summary>
        /// Clears the clip list, so this pass draws without clipping.
        /// </summary>
        public void BeginDraw(DrawPurpose purpose, int parameter)
        {
            _Purpose = purpose;
            _LodOrdered = (parameter & (int)DrawPointsBeginOptions.LOW_FIRST) != 0;
            _ClipPlanesData.Clear();
            Reset();
            /* can't fail */
        }
        /// <summary>
        /// A null clipping adds nothing, which leaves this the same as BeginDraw.
        /// </summary>
        public void BeginDrawWithClipping(DrawPurpose purpose, int parameter, ICwClipping clipping)
        {
            _Purpose = purpose;
            _LodOrdered = (parameter & (int)DrawPointsBeginOptions.LOW_FIRST) != 0;
            _ClipPlanesData.Clear();
            AddClippingToPlanes(clipping, _ClipPlanesData);
            Reset();
            /* can't fail */
        }
        /// <summary>
        /// Appends the clipping's planes to the list and returns true when a recognised clipping
        /// added them. It returns false for null, or for a plain clipping with no planes.
        /// </summary>
        internal static bool AddClippingToPlanes(ICwClipping iClipping, List<double> clipPlanesData)
        {
            const double infinity = 1e30; // should be way beyond we would ever need (where would we get numbers that large?)
            if (iClipping == null) 
                return false;
            // A limit box becomes three slabs, one per rotated box axis. For example, centre
            // (0,0,0), no rotation and size (2,4,6) give (1,0,0,-1,1), (0,1,0,-2,2) and
            // (0,0,1,-3,3).
            if (iClipping is CwLimitBox)
            {
                CwLimitBox cmLimitBox = (CwLimitBox)iClipping;
                Point3D center = CwConvert.ToPoint3D(cmLimitBox.Center);
                Vector3D size = CwConvert.ToVector3D(cmLimitBox.Size);
                Quaternion rotation = CwConvert.ToQuaternion(cmLimitBox.Rotation);

                Vector3D[] axis = new Vector3D[3];
                axis[0] = rotation * Vector3D.XAxis;
                axis[1] = rotation * Vector3D.YAxis;
                axis[2] = rotation * Vector3D.ZAxis;

                for (int i = 0, j = 0; i < 3; ++i, j += 5)
                {
                    // The centre's offset along the axis; the slab extends half the box size on
                    // each side of it.
                    double translation = axis[i].Dot(center);
                    clipPlanesData.Add(axis[i].X);
                    clipPlanesData.Add(axis[i].Y);
                    clipPlanesData.Add(axis[i].Z);
                    clipPlanesData.Add(translation - size[i] / 2);
                    clipPlanesData.Add( translation + size[i] / 2);
                }
                return true;
            }
            // A half space is one-sided: from its distance up to the 1e30 bound.
            if (iClipping is CwHalfSpace)
            {
                CwHalfSpace halfSpace = (CwHalfSpace)iClipping;
                Vector3D normal = CwConvert.ToVector3D(halfSpace.Normal);
                clipPlanesData.Add(normal.X);  
                clipPlanesData.Add(normal.Y);  
                clipPlanesData.Add(normal.Z);
                clipPlanesData.Add(halfSpace.Distance);  
                clipPlanesData.Add(infinity); 
                return true;
            }
            // A slice keeps the band between its minimum and maximum distance.
            if (iClipping is CwSlice)
            {
                CwSlice slice = (CwSlice)iClipping;
                Vector3D normal = CwConvert.ToVector3D(slice.Normal);
                clipPlanesData.Add(normal.X);  
                clipPlanesData.Add(normal.Y);  
                clipPlanesData.Add(normal.Z);
                clipPlanesData.Add(slice.MinDistance);  
                clipPlanesData.Add(slice.MaxDistance);  
                return true;
            }
            // Any other clipping must be a CwClipping, or the cast throws InvalidCastException.
            ICollection<ICwPlane> planes = ((CwClipping)iClipping).GetPlanes();
            if (planes != null && planes.Count > 0)
            {
                foreach (ICwPlane cmPlane in planes)
                {
                    Point3D origin = CwConvert.ToPoint3D(cmPlane.Origin);
                    Vector3D normal = CwConvert.ToVector3D(cmPlane.Normal);
                    // The plane's offset along its normal, taken from a point on the plane.
                    double dist = normal.Dot(origin);

                    clipPlanesData.Add(normal.X);
                    clipPlanesData.Add(normal.Y);
                    clipPlanesData.Add(normal.Z);
                    clipPlanesData.Add(dist);
                    clipPlanesData.Add(infinity);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies at most lods.Length counts and returns how many it copied. For example, five
        /// counts into an array of three copies three and returns 3. It returns 0 when the
        /// traverser reports none or the project is not Cyclone.
        /// </summary>
        public int GetLodCounts(int[] lods)
        {
            if (OwnerProject.IsCyclone)
            {
                List<int> cmLods = new List<int>(20);
                int number = _CmPointTraverser.GetLodCounts(cmLods);
                if (number == 0)
                    return 0;
                int size = Math.Min(lods.Length, cmLods.Count);
                for (int i = 0; i < size; ++i)
                    lods[i] = cmLods[i];
                return size;
            }
            else
                return 0;
        }

        /// <summary>
        /// Same as MoveNext3, with both extra outputs discarded.
        /// </summary>
        public int MoveNext2(double[] points, CwRGBA[] colors)
        {
            return MoveNext3(points, colors, out _, out _);
        }
        public unsafe int MoveNextBatch(int maxSize, double* points, CwRGBA* colors)
        {
            return MoveNextBatch2(maxSize, points, colors, out _, out _);
        }
        /// <summary>
        /// Pointer form of GetLodCounts: the caller's buffer must hold at least maxSize ints, and
        /// at most that many are written.
        /// </summary>
        public unsafe int GetLodCounts2(int maxSize, int* lods)
        {
            if (OwnerProject.IsCyclone)
            {
                List<int> cmLods = new List<int>(20);
                int number = _CmPointTraverser.GetLodCounts(cmLods);
                if (number == 0)
                    return 0;
                int size = Math.Min(maxSize, cmLods.Count);
                for (int i = 0; i < size; ++i)
                    lods[i] = cmLods[i];
                return size;
            }
            else
                return 0;
        }

        /// <summary>
        /// Number of points in the blocks reached by MoveNext since the last Reset.
        /// </summary>
        public override int PointsRendered => _PointCount;
    }
}
