/*
 * Walks a Cyclone view's point data block by block for drawing. A caller first calls BeginDraw or
 * BeginDrawWithClipping to fix the draw purpose and clip planes, and both then call Reset to
 * restart the underlying list. After that the caller pulls data either with MoveNext and Current,
 * one block at a time, or with the batch methods, which fill caller buffers. The purpose, the
 * clip-plane list and the cached block wrapper are state shared across these calls, so each draw
 * pass must begin with a Begin call.
 */
namespace SelviZa.CloudWorx.CoClass {
    using System.Runtime.InteropServices;
    using System.Collections.Generic;

    using SelviZa.CloudWorx.Interface;
    using SelviZa.CloudWorx.Interface.Native;
    using SelviZa.CloudWorx.Cyclone;

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwRenderPoints))]
    public partial class CwRenderPointList : CwRenderer, ICwRenderPoints, ICwRenderPointsEx {
        private CwPointVisualBlock _CwPointBlock;
        private DrawPurpose _Purpose;
        private readonly CmRenderPointList _RenderPointList;

        public CwProject OwnerProject { get { return Owner.Owner; } }

        public override int PointsRendered
        {
            get
            {
                return _RenderPointList.PointListCount;
            }
        }

        public CwRenderPointList(CwView view) 
            : base(view) {
            // The list is only created when the owner view has a Cyclone view. Every member that
            // uses the list depends on this.
            _RenderPointList = null;

            if(Owner.CycloneView != null)
                _RenderPointList = Owner.CycloneView.CreateRenderPointList();
        }

        public void Reset() {
            CmPointVisualTraverser.CursorMode mode;

            // A purpose outside the four listed cases falls back to SUMMARY, the same as Summary.
            switch(_Purpose) {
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
                default:
                    mode = CmPointVisualTraverser.CursorMode.SUMMARY;
                    break;
            }

            _RenderPointList.Purpose = mode;
            _RenderPointList.ClipPlanesData = _ClipPlanesData;

            _RenderPointList.Reset();

            // Dropping the wrapper makes Current build a new one, sized to the first block of the
            // new pass.
            _CwPointBlock = null;
        }

        public bool MoveNext() {
            return _RenderPointList.MoveNext();
        }

        public ICwPointVisualBlock Current {
            get {
                CmPointVisualBlock pb = _RenderPointList.Current;
                if(pb == null)
                    return null;
                else {
                    // One wrapper object is reused and has its Block swapped on each call, so a
                    // reference kept from an earlier Current shows the newest block.
                    if(_CwPointBlock == null)
                        _CwPointBlock = new CwPointVisualBlock(pb.Points.Length);
                    _CwPointBlock.Block = pb;
                    return _CwPointBlock;
                }
            }
        }

        public void BeginDraw(DrawPurpose purpose, int parameter) {
            _Purpose = purpose;
            // Clearing here stops planes from an earlier clipped pass from being applied to an
            // unclipped one.
            _ClipPlanesData.Clear();
            Reset();
        }

        private List<double> _ClipPlanesData = new List<double>(30);  

        public void BeginDrawWithClipping( DrawPurpose purpose, int parameter, ICwClipping clipping) {
            _Purpose = purpose;
            _ClipPlanesData.Clear();
            CwRenderPoints.AddClippingToPlanes(clipping, _ClipPlanesData);
            Reset();
        }

        public unsafe int MoveNextBatch(int maxFill, double * points, CwRGBA * colors) {
            // The colour buffer is passed on as raw bytes, so its layout must match what the
            // Cyclone list writes.
            byte * bytecolors = (byte *) colors;
            return _RenderPointList.MoveNextBatch(maxFill, points, bytecolors);
        }

        public unsafe int MoveNextBatch2(int maxFill, double * points, CwRGBA * colors, out int lodChangeIndex, out int lodChangeCount) 
        {
            // An index of -1 and a count of 0 report that no level-of-detail change happened in
            // this batch.
            lodChangeCount = 0;
            lodChangeIndex = -1;
            
            byte * bytecolors = (byte *) colors;
            return _RenderPointList.MoveNextBatch(maxFill, points, bytecolors);
        }

        public int MoveNext3(double[] points, CwRGBA[] colors, out int lodChangeIndex, out int lodChangeCount)
        {
            lodChangeCount = 0;
            lodChangeIndex = -1;
            return MoveNext2(points, colors);
        }

        public int GetLodCounts(int [] p_lods)
        {
          return 0;
        }
      
        public unsafe int GetLodCounts2(int p_maxSize, int * p_lods)
        {
          return 0;
        }
  }
}
