/*
 * Holds an image and its per-pixel depth values together with their width and height, all fixed at
 * construction and exposed through read-only getters. The object is a plain holder and does no
 * decoding or sizing work itself.
 */
namespace SelviZa.CloudWorx.CoClass {
    using System.Runtime.InteropServices;
    using SelviZa.CloudWorx.Interface;


    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwBitmapWithDepth))]
    public class CwBitmapWithDepth : ICwBitmapWithDepth {
        private readonly int _Width;
        private readonly int _Height;
        private readonly byte[] _BitmapData;
        private readonly float[] _DepthData;

        /// <summary>
        /// The arrays are stored and later returned as the same references, with no copy, so
        /// changes the caller makes to them stay visible here. The width and height are not checked
        /// against the array lengths.
        /// </summary>
        public CwBitmapWithDepth(int width, int height, byte[] bitmapData, float[] depthData) {
            _Width = width;
            _Height = height;
            _BitmapData = bitmapData;
            _DepthData = depthData;
        }

        public int Width {
            get {
                return _Width;
            }
        }
        /// <summary>
        /// Gets the height of the bitmap object in pixels.
        /// </summary>
        public int Height {
            get {
                return _Height;
            }
        }
        /// <summary>
        /// Gets the jpeg formatted image data.
        /// </summary>
        public byte[] BitmapData {
            get {
                return _BitmapData; 
            }
        }
        /// <summary>
        /// Gets the depth data.
        /// </summary>
        public float[] DepthData {
            get {
                return _DepthData; 
            }
        }
    }
}
