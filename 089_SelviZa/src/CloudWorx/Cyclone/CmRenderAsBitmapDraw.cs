using System;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmRenderAsBitmap
	{
		/// <summary>
		/// The bitmap layouts, as BmpFormat takes them (the BMPF_ values).
		/// </summary>
		public enum CmBitmapFormat
		{
			CmNone = BMPF_NOBMP,
			CmRGB = BMPF_RGB,
			CmRGBA = BMPF_RGBA,
			CmRRGGBBScanlines = BMPF_RRGGBB
		}

		/// <summary>
		/// Paints every pixel of the bitmap with the background color.
		/// </summary>
		unsafe void SetBitmapBkColor(RGBA color)
		{
			int width = BitmapWidth, height = BitmapHeight, stride = BitmapBytesPerRow;
			fixed (byte* bmp = _BmpData)
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
						AssignColor(_BmpFormat, bmp + y * stride, x, width, color);
			_BmpInvert = 0;
		}

		/// <summary>
		/// Draws the points that the view shows into the bitmap, nearest first per pixel.
		/// </summary>
		void DrawPointsLod()
		{
			_PointsRendered = 0;
			var traverser = new CmPointVisualTraverser(OwnerProject, CmPointVisualTraverser.CursorMode.VISIBLE, _OwnerView.ViewId);
			traverser.SetCursorModeEx(CmPointVisualTraverser.CursorMode.VISIBLE, true);
			traverser.SetBlockIdAndReset(null, _ClipPlanesData);
			while (traverser.MoveNext())
			{
				CmPointVisualBlock block = traverser.Current;
				for (int i = 0; i < block.Fill; i++)
					DrawPoint(block.Points[i], block.Colors[i], _PointSize);
				_PointsRendered += block.Fill;
			}
		}

		/// <summary>
		/// Draws the project's highlighted points over the cloud.
		/// </summary>
		void DrawExternalPoints()
		{
			CmHilitPoints hilit = OwnerProject.HilitPoints;
			if (hilit.Points == null) return;
			foreach (Point3D point in hilit.Points)
				DrawPoint(point, hilit.Color, hilit.PointSize);
		}

		unsafe void DrawPoint(Point3D point, RGBA color, int pointSize)
		{
			if (_BmpFormat == 0) return;
			CmCamera cam = _OwnerView.Camera;
			Point3D pixel = ShrinkedScreenTxf() * (cam.GetTransformToScreen() * point);
			float depth = (float)(point - cam.Position).Dot(cam.ViewDir);
			if (!cam.IsOrtho && depth <= 0f) return;
			int width = BitmapWidth, height = BitmapHeight;
			int x = (int)pixel.X, y = (int)pixel.Y;
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			int size = Math.Max(1, pointSize);
			fixed (byte* bmp = _BmpData)
			fixed (float* z = _ZBuffer)
				AssignColors(_BmpFormat, y, x, width, height, BitmapBytesPerRow, size, size / 2, bmp, z, depth, color);
		}

		/// <summary>
		/// Turns the rows of the bitmap upside down.
		/// </summary>
		void InvertBitmap()
		{
			if (_BmpData == null) return;
			int stride = BitmapBytesPerRow, height = BitmapHeight;
			var row = new byte[stride];
			for (int top = 0, bottom = height - 1; top < bottom; top++, bottom--)
			{
				Buffer.BlockCopy(_BmpData, top * stride, row, 0, stride);
				Buffer.BlockCopy(_BmpData, bottom * stride, _BmpData, top * stride, stride);
				Buffer.BlockCopy(row, 0, _BmpData, bottom * stride, stride);
			}
			_BmpInvert = 1 - _BmpInvert;
		}
	}
}
