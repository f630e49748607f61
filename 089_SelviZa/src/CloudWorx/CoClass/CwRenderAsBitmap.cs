/*
 * Produces a bitmap with depth of the owning view through a CmRenderAsBitmap that the view's
 * Cyclone view creates. When the view has no Cyclone view, the renderer stays null. Every getter
 * then returns a neutral default (0, false, an empty colour or NoBitmap), every setter does
 * nothing, and GetBitmap returns null. Otherwise the properties pass straight through, with the
 * bitmap format translated between the interface enum and the renderer's int codes. Clip planes
 * are built by the same routine CwRenderPoints uses. GetBitmap sets the view's dynamic mode first,
 * then packages the rendered pixels and depth with the renderer's current size.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.CoClass
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwRenderAsBitmap))]
    public partial class CwRenderAsBitmap : CwRenderer, ICwRenderAsBitmap, ICwRenderAsBitmapEx
    {
        /// <summary>
        /// Assigned only in the constructor and may be null; every member checks it before use.
        /// </summary>
        private readonly CmRenderAsBitmap _CycloneRenderer;
        public CmRenderAsBitmap CycloneRenderer => _CycloneRenderer;


        public CwRenderAsBitmap(CwView view) :
            base(view)
        {
            _CycloneRenderer = null;
            // don't create for Point project, we check for that because
            // it makes it easier for wrapping code to throw a meaningful error
            // than for us to throw an exception because it didn't exist.
            if (Owner.CycloneView != null)
                _CycloneRenderer = Owner.CycloneView.CreateRenderer();
        }
        public int PointSize
        {
            get => _CycloneRenderer != null ? _CycloneRenderer.PointSize : 0;
            set { if (_CycloneRenderer != null) _CycloneRenderer.PointSize = value; /* can't fail */ }
        }
        public CwRGBA BkColor
        {
            get
            {
                if (_CycloneRenderer != null)
                {
                    RGBA rgba = _CycloneRenderer.BkColor;
                    // Copies the colour channel by channel into the interface's colour type.
                    return new CwRGBA(rgba.r, rgba.g, rgba.b, rgba.a);
                }
                else
                    return new CwRGBA();
            }
            set
            {
                if (_CycloneRenderer != null)
                    _CycloneRenderer.BkColor = new RGBA(value.R, value.G, value.B, value.A);
                /* can't fail */
            }
        }
        public BitmapFormat BitmapFormat
        {
            get
            {
                // Any int code other than the three known formats reads back as NoBitmap.
                if (_CycloneRenderer != null)
                    switch (_CycloneRenderer.BmpFormat)
                    {
                        case (int)CmRenderAsBitmap.CmBitmapFormat.CmRGB:
                            return BitmapFormat.RGB;
                        case (int)CmRenderAsBitmap.CmBitmapFormat.CmRGBA:
                            return BitmapFormat.RGBA;
                        case (int)CmRenderAsBitmap.CmBitmapFormat.CmRRGGBBScanlines:
                            return BitmapFormat.RRGGBBScanlines;
                        default:
                            return BitmapFormat.NoBitmap;
                    }
                else
                    return BitmapFormat.NoBitmap;
            }
            set
            {
                if (_CycloneRenderer != null)
                    switch (value)
                    {
                        case BitmapFormat.RGB:
                            _CycloneRenderer.BmpFormat = (int)CmRenderAsBitmap.CmBitmapFormat.CmRGB;
                            break;
                        case BitmapFormat.RGBA:
                            _CycloneRenderer.BmpFormat = (int)CmRenderAsBitmap.CmBitmapFormat.CmRGBA;
                            break;
                        case BitmapFormat.RRGGBBScanlines:
                            _CycloneRenderer.BmpFormat = (int)CmRenderAsBitmap.CmBitmapFormat.CmRRGGBBScanlines;
                            break;
                        // NoBitmap and any value not listed here set the renderer to CmNone.
                        default:
                            _CycloneRenderer.BmpFormat = (int)CmRenderAsBitmap.CmBitmapFormat.CmNone;
                            break;
                    }
                /* can't fail */
            }
        }
        public bool YUp
        {
            // Reports false when there is no renderer.
            get => _CycloneRenderer != null ? _CycloneRenderer.ScreenYUp : false;
            set { if (_CycloneRenderer != null) _CycloneRenderer.ScreenYUp = value; /* can't fail */ }
        }

        public override int PointsRendered => _CycloneRenderer != null ? _CycloneRenderer.PointsRendered : 0;

        public int BitmapWidth => _CycloneRenderer != null ? _CycloneRenderer.BitmapWidth : 0;

        public int BitmapHeight => _CycloneRenderer != null ? _CycloneRenderer.BitmapHeight : 0;

        public int BitmapDataSize => _CycloneRenderer != null ? _CycloneRenderer.BitmapDataSize : 0;

        public int DepthDataSize => _CycloneRenderer != null ? _CycloneRenderer.DepthDataSize : 0;

        public void SetViewClipping(ICwClipping clipping)
        {
            if (_CycloneRenderer != null)
            {
                if (clipping == null)
                {
                    // A null clipping clears the renderer's plane list entirely instead of leaving
                    // it empty.
                    _CycloneRenderer.ClipPlanesData = null;
                }
                else
                {
                    // Capacity 10*3 = 30 doubles holds six plane records of five doubles each:
                    // normal x, y, z, lower bound and upper bound.
                    _CycloneRenderer.ClipPlanesData = new List<double>(10*3);
                    // If the clipping type adds no planes, the renderer is left with an empty list
                    // rather than null.
                    CwRenderPoints.AddClippingToPlanes(clipping, _CycloneRenderer.ClipPlanesData);
                }
            }
            /* can't fail */
        }

        public ICwBitmapWithDepth GetBitmap(int quick)
        {
            if (_CycloneRenderer != null)
            {
                // The quick flag goes to the view's DynamicMode before rendering, so it affects
                // this render.
                Owner.CycloneView.DynamicMode = quick; // this value feeds into some internal OpenGL rendering
                if (_CycloneRenderer.GetBitmapWithDepth(out var bitmap, out var depth))
                {
                    // Size is read after GetBitmapWithDepth succeeds, so it describes the data
                    // just returned.
                    int width = _CycloneRenderer.BitmapWidth;
                    int height = _CycloneRenderer.BitmapHeight;

                    return new CwBitmapWithDepth(width, height, bitmap, depth);
                }
            }
            // Null means either that there is no renderer or that GetBitmapWithDepth reported
            // failure.
            return null;
        }
    }
}
