/*
 * Rasterizes a view's points into a CPU bitmap and a float depth buffer sized from the owner view,
 * halving both sides until the pixel count is at most MAX_RESOLUTION. Render rebuilds only when
 * the renderer is dirty or the bitmap is missing while a format is set: InitBitmap sizes and
 * clears the buffers, then DrawPointsLod and DrawExternalPoints draw. Setters for point size,
 * format, Y orientation and background mark the renderer dirty. Each point's pixels pass through
 * AssignColors (a plain square) or Splatter (a masked square), both depth-tested, which write
 * bytes through AssignColor in the chosen format.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;

using EvraVan;
using SelviZa.CycloneModel.Geometry; // RGBA
using SelviZa.CycloneModel.Core;

using Bbox = SelviZa.CycloneModel.Core.CmBbox3d;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Generate bitmap data for display
	/// </summary>
	public partial class CmRenderAsBitmap : ICmRenderAsBitmap, ICmViewportRenderer
	{
		#region op
		/// <summary>
		/// Handle up to 20M pixels
		/// </summary>
		public const int MAX_RESOLUTION = 20000000;

		/// <summary>
		/// Format codes: 0 means no bitmap; 1 is 3 bytes per pixel with rows padded to 4 bytes; 2
		/// is 4 bytes per pixel with alpha; 3 stores each row as width red bytes, then width green,
		/// then width blue.
		/// </summary>
		public const int BMPF_NOBMP = 0;
		public const int BMPF_RGB = 1;
		public const int BMPF_RGBA = 2;
		public const int BMPF_RRGGBB = 3;

		readonly CmView _OwnerView;
		/// <summary>
		/// Identity used by operator ==; every instance gets a fresh value.
		/// </summary>
		readonly Guid _Guid;
		RGBA _BkColor;
		Int32 _BmpFormat;
		bool _YUp;
		Int32 _BmpInvert;
		// owner of computed data
		byte[] _BmpData;
		float[] _ZBuffer;
		// for thick point rendering
		float[] _sZBuffer;
		RGBA[] _sColors;
        Int32 _PointSize;
        List<Double> _ClipPlanesData;
		/// <summary>
		/// When set, the next Render redraws everything.
		/// </summary>
		bool _IsDirty;
		// statistics information
		Int32 _PointsRendered = 0;
		
		public CmView Owner { get { return _OwnerView; } }
        public CmProject OwnerProject { get { return _OwnerView.OwnerProject; } }
		/// <summary>
		/// Pixel width of the animation viewer
		/// </summary>
		public Int32 BitmapWidth
        {
            get
            {
                // The product is computed in double so large views cannot overflow Int32. For a
                // 6000x4000 view, 24M exceeds 20M, so it halves once to 3000x2000 and returns
                // 3000.
                var width = _OwnerView.Width;
                var height = _OwnerView.Height;
                var resol = 1.0 * width * height;
                while (resol > MAX_RESOLUTION)
                {
                    width /= 2;
                    height /= 2;
                    resol = 1.0 * width * height;
                }
                return width;
            }
        }
		/// <summary>
		/// Pixel height of the animation viewer
		/// </summary>
		public Int32 BitmapHeight
        {
            get
            {
                // Same halving as BitmapWidth, so the two always describe one scaled size with the
                // aspect ratio kept.
                var width = _OwnerView.Width;
                var height = _OwnerView.Height;
                var resol = 1.0 * width * height;
                while (resol > MAX_RESOLUTION)
                {
                    width /= 2;
                    height /= 2;
                    resol = 1.0 * width * height;
                }
                return height;
            }
        }
		/// <summary>
		/// The number of bytes in one row of "bmpBits"
		/// </summary>
		public Int32 BitmapBytesPerRow
		{
			get
			{
				// Format 1 rounds each row up to a multiple of 4 bytes; width 5 needs 15 bytes,
				// and ((15-1)/4+1)*4 gives 16. Format 3 uses width*3 and format 2 width*4, with no
				// padding.
				if (3 == _BmpFormat)
					return BitmapWidth * 3; // bits per pixel is 24
				else if (2 == _BmpFormat)
					return BitmapWidth * 4; // bits per pixel is 32
				else if (1 == _BmpFormat)
					return ((BitmapWidth * 3 - 1) / 4 + 1) * 4; // must be DWORD aligned (4 bytes)
				else
					return 0;
			}
		}
		/// <summary>
		/// The potential size of returning "bmpBits" in bytes
		/// </summary>
		public Int32 BitmapDataSize { get { return BitmapBytesPerRow * BitmapHeight; } }
		/// <summary>
		/// The potential size of returning "zBuffer" in bytes
		/// </summary>
		public Int32 DepthDataSize
        {
            get
            {
                // Returns the halved width*height, which is the number of float depth entries.
                var width = _OwnerView.Width;
                var height = _OwnerView.Height;
                var resol = 1.0 * width * height;
                while (resol > MAX_RESOLUTION)
                {
                    width /= 2;
                    height /= 2;
                    resol = 1.0 * width * height;
                }
                return width * height;
            }
        }
		/// <summary>
		/// Both return the same buffer; they call InvertBitmap first when _BmpInvert is 1 or 0
		/// respectively.
		/// </summary>
		public byte[] BitmapInfo { get { if (_BmpInvert == 1) InvertBitmap(); return _BmpData; } }
		public byte[] BitmapInfoInvert { get { if (_BmpInvert == 0) InvertBitmap(); return _BmpData; } }
		public float[] DepthInfo { get { return _ZBuffer; } }
		/// <summary>
		/// The points rendered in the iteration
		/// </summary>
		public Int32 PointsRendered { get { return _PointsRendered; } }

		public bool IsDirty { get { return _IsDirty; } set { _IsDirty = value; } }
		/// <summary>
		/// Setters mark dirty only on an actual change, so assigning the current value does not
		/// force a redraw.
		/// </summary>
		public Int32 PointSize { get { return _PointSize; } set { if (_PointSize != value) { _PointSize = value; _IsDirty = true; } } }
		public Int32 BmpFormat { get { return _BmpFormat; } set { if (_BmpFormat != value) { _BmpFormat = value; _IsDirty = true; } } }
		/// <summary>
		/// The 3D world space Y orientation as seen from the projected window
		/// x=right, y=up, +z=away
		/// </summary>
		public bool ScreenYUp { get { return _YUp; } set { if (_YUp != value) { _YUp = value; _IsDirty = true; } } }
		public RGBA BkColor { get { return _BkColor; } set { if (_BkColor != value) { _BkColor = value; _IsDirty = true; } } }
        /// <summary>
        /// Unlike the other setters, this one does not mark the renderer dirty.
        /// </summary>
        public List<double> ClipPlanesData { get { return _ClipPlanesData; } set { _ClipPlanesData = value; } }
		#endregion

		/// <summary>
		/// Starts dirty so the first Render always draws.
		/// </summary>
		public CmRenderAsBitmap(CmView view)
		{
			_Guid = Guid.NewGuid();
			_OwnerView = view;
			_BmpData = null;
			_BmpFormat = 0;
			_YUp = false;
			_BmpInvert = 0;
			_BkColor = RGBA.Black;
			_ZBuffer = null;
			_sZBuffer = new float[1];
			_sColors = new RGBA[1];
			_IsDirty = true;
			_PointSize = 1;
		}

		/// <summary>
		/// Equal only for the same reference or a matching _Guid; because each constructor makes a
		/// new Guid, two separately built renderers never compare equal.
		/// </summary>
		public static bool operator ==(CmRenderAsBitmap a, CmRenderAsBitmap b)
		{
			if (ReferenceEquals(a, b))
				return true;
			else if (ReferenceEquals(a, null))
				return false;
			else if (ReferenceEquals(b, null))
				return false;
			else
				return a._Guid == b._Guid;
		}
		public static bool operator !=(CmRenderAsBitmap a, CmRenderAsBitmap b)
		{
			return !(a == b);
		}

		void InitBitmap()
		{
			// With format 0 no buffer is touched.
			if (_BmpFormat == 0)
                return;

			Int32 nRow = BitmapBytesPerRow;

			Int32 nTotal = nRow * BitmapHeight;
			// A buffer that is long enough is reused, so _BmpData can be longer than
			// BitmapDataSize. A new one is zero-filled before the background is painted.
			if (_BmpData == null || _BmpData.Length < nTotal)
			{
				_BmpData = new byte[nTotal];
				Com.CmMemoryUtils.InitArray(_BmpData, 0, nTotal, 0);
			}

			SetBitmapBkColor(_BkColor);

			//
			Int32 n = BitmapWidth * BitmapHeight;
			if (_ZBuffer == null || _ZBuffer.Length < n)
				_ZBuffer = new float[n];
			// 1e20 marks every pixel as infinitely far, so the first point drawn there wins the
			// depth test.
			for (Int32 i = 0; i < n; i++)
				_ZBuffer[i] = (float)1e20;

			bool bThickPoint = PointSize > 1;
			if (bThickPoint)
			{
				if (_sZBuffer == null || _sZBuffer.Length < n)
					_sZBuffer = new float[n];
				// The thick-point depth buffer starts with the same far values.
				Array.Copy(_ZBuffer, _sZBuffer, n);
				if (_sColors == null || _sColors.Length < n)
					_sColors = new RGBA[n];
			}

			_IsDirty = true;
		}

		/// <summary>
		/// To be called by client to export the rendered content
		/// </summary>
		public bool GetBitmapWithDepth(out byte[] bitmapData, out float[] depthData)
		{
			// Draws if needed and hands out the internal arrays themselves. False means format 0,
			// where the bitmap may still be null.
			Render();
			bitmapData = _BmpData;
			depthData = _ZBuffer;
			return _BmpFormat != 0;
		}

		void Render()
		{
			if (_IsDirty || ((_BmpData == null) && (_BmpFormat != 0)))
			{
				CmLog.WriteLine("Render as bitmap pix={0}, bk={1:x}, size={2}x{3}", PointSize, BkColor.AsInt32(), BitmapWidth, BitmapHeight);
				InitBitmap();
				DrawPointsLod();
				DrawExternalPoints();
			}
		}

		/// <summary>
		///	Transform from a large virtual window view to a small real window
		/// </summary>
		CmTransform ShrinkedScreenTxf()
		{
			// Composes the inverse of the camera-window transform with a
			// 0..BitmapWidth/BitmapHeight transform, so window coordinates map onto the possibly
			// halved bitmap.
			CmCamera camera = _OwnerView.Camera;
			Int32 t, l, b, r;
			camera.GetWindowRect(out t, out l, out b, out r);
			CmTransform l2s = new CmTransform(0, 0, BitmapWidth, BitmapHeight);
			CmTransform v2s = new CmTransform(t, l, b, r);
			CmTransform v2l = v2s.Inverse();
			return l2s * v2l;
		}

		unsafe void AssignColor(Int32 _BmpFormat, byte* pbmpsi, Int32 x, Int32 width, RGBA pixel)
		{
			// pbmpsi points at the row start. Byte order is r,g,b, and format 2 adds 0xff alpha;
			// format 3 writes at x, x+width and x+2*width within the row. Unknown formats write
			// nothing.
			if (_BmpFormat == 2)
			{
				byte* p = pbmpsi + (x * 4);
				*(p++) = pixel.r;
				*(p++) = pixel.g;
				*(p++) = pixel.b;
				*p = 0xff;
			}
			else if (_BmpFormat == 1)
			{
				byte* p = pbmpsi + (x * 3);
				*(p++) = pixel.r;
				*(p++) = pixel.g;
				*p = pixel.b;
			}
			else if (_BmpFormat == 3)
			{
				byte* p = pbmpsi + x;
				*p = pixel.r;
				p += width;
				*p = pixel.g;
				p += width;
				*p = pixel.b;
			}
		}
		unsafe void AssignColors(Int32 _BmpFormat, Int32 y0, Int32 x0, Int32 width, Int32 height, Int32 ibwidth, Int32 pixSize, Int32 pixOffset, byte* imPixel, float* imZData, float zData, RGBA pixel)
		{
			// Covers a pixSize square starting pixOffset above and left of the point, clipped to
			// the bitmap. With size 3 and offset 1, a point at x=0 covers x=-1..1, clipped to
			// 0..1.
			x0 -= pixOffset;
			y0 -= pixOffset;
			Int32 x1 = x0 + pixSize;
			Int32 y1 = y0 + pixSize;
			if (x0 < 0) x0 = 0;
			if (y0 < 0) y0 = 0;
			if (x1 > width) x1 = width;
			if (y1 > height) y1 = height;

			int zOffset = 0;
			for (Int32 y = y0; y < y1; y++)
			{
				// Depth is indexed with width, while bitmap rows advance by ibwidth bytes, so
				// padded formats stay aligned.
				Int32 zIndex = x0 + y * width;
				byte* pbmpSi = imPixel + y * ibwidth;
				for (Int32 x = x0; x < x1; x++, zIndex++, zOffset++)
				{
					// Smaller depth is nearer: a pixel takes the color only when its stored depth
					// is farther, and then it records the new depth.
					if (imZData[zIndex] > zData)
					{
						imZData[zIndex] = zData;
						AssignColor(_BmpFormat, pbmpSi, x, width, pixel);
					}
				}
			}
		}
		unsafe void Splatter(Int32 _BmpFormat, Int32 y0, Int32 x0, Int32 width, Int32 height, Int32 ibwidth, Int32 pixSize, Int32 pixOffset, byte* imPixel, float* imZData, float zData, RGBA pixel, Int32[] pTemplate)
		{
			// Same clipped square as AssignColors, with two extra skip rules before the depth
			// test.
			x0 -= pixOffset;
			y0 -= pixOffset;
			Int32 x1 = x0 + pixSize;
			Int32 y1 = y0 + pixSize;
			if (x0 < 0) x0 = 0;
			if (y0 < 0) y0 = 0;
			if (x1 > width) x1 = width;
			if (y1 > height) y1 = height;

			// zOffset counts visited cells row by row and indexes pTemplate; for example, a 4x4
			// square reads the 16 entries of _mask4.
			int zOffset = 0;
			for (Int32 y = y0; y < y1; y++)
			{
				int zIndex = x0 + y * width;

				byte* pbmpSi = imPixel + y * ibwidth;
				for (Int32 x = x0; x < x1; ++x, ++zIndex, ++zOffset)
				{
					// A null template draws the full square, and zero entries leave their pixel
					// untouched.
					if ((null != pTemplate) && (0 == pTemplate[zOffset]))
						continue;
					// Pixels whose stored depth is below 1 are never overwritten here.
					if (imZData[zIndex] < 1f)
						continue;

					if (imZData[zIndex] > zData)
					{
						imZData[zIndex] = zData;
						AssignColor(_BmpFormat, pbmpSi, x, width, pixel);
					}
				}
			}
		}

		// Shared template pattern
		//
		// 0, 1, 1, 0
		// 1, 1, 1, 1
		// 1, 1, 1, 1
		// 0, 1, 1, 0
		static Int32[] _mask4 = new Int32[]{
			0, 1, 1, 0,
			1, 1, 1, 1,
			1, 1, 1, 1,
			0, 1, 1, 0,
		};

		// Shared template pattern
		//
		// 0, 1, 1, 1, 0
		// 1, 1, 1, 1, 1
		// 1, 1, 1, 1, 1
		// 1, 1, 1, 1, 1
		// 0, 1, 1, 1, 0
		static Int32[] _mask5 = new Int32[]{
			0, 1, 1, 1, 0,
			1, 1, 1, 1, 1,
			1, 1, 1, 1, 1,
			1, 1, 1, 1, 1,
			0, 1, 1, 1, 0
		};
	}
}
