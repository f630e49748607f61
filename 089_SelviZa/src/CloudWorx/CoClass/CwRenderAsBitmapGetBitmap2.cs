/*
 * Renders the owner's view through the engine renderer and copies the color and depth results into
 * buffers that the caller supplies. The image size is reported through the out parameters.
 */
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.CoClass
{
    public partial class CwRenderAsBitmap
    {
        /// <summary>
        /// Renders as GetBitmap does and copies the bitmap and the depth into the caller's buffers.
        /// </summary>
        public unsafe bool GetBitmap2(int quick, out int bitmapWidth, out int bitmapHeight, byte* bitmapData, float* depthData)
        {
            // The sizes are zeroed first so that every false return still leaves them defined.
            bitmapWidth = 0;
            bitmapHeight = 0;
            if (_CycloneRenderer == null)
                return false;
            Owner.CycloneView.DynamicMode = quick;
            byte[] bitmap;
            float[] depth;
            if (!_CycloneRenderer.GetBitmapWithDepth(out bitmap, out depth))
                return false;
            bitmapWidth = _CycloneRenderer.BitmapWidth;
            bitmapHeight = _CycloneRenderer.BitmapHeight;
            // The caller's buffers must hold at least bitmap.Length bytes and depth.Length floats,
            // because Marshal.Copy writes that many into them.
            Marshal.Copy(bitmap, 0, (System.IntPtr)bitmapData, bitmap.Length);
            Marshal.Copy(depth, 0, (System.IntPtr)depthData, depth.Length);
            return true;
        }
    }
}
