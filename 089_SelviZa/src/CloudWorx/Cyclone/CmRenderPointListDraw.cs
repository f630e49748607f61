using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmRenderPointList
	{
		private const int BlockSize = 4096;

		/// <summary>
		/// Projects the traversed points into the depth map, keeping per pixel the point nearest
		/// to the camera along its view direction.
		/// </summary>
		private void DrawPointsLod()
		{
			CmCamera cam = _OwnerView.Camera;
			CmTransform toPixel = ShrinkedScreenTxf() * cam.GetTransformToScreen();
			Point3D eye = cam.Position;
			Vector3D viewDir = cam.ViewDir;
			int w = BitmapWidth, h = BitmapHeight;
			_PointCount = 0;
			while (_PointTraverser.MoveNext())
			{
				CmPointVisualBlock block = _PointTraverser.Current;
				for (int i = 0; i < block.Fill; ++i)
				{
					Point3D point = block.Points[i];
					Point3D pixel = toPixel * point;
					int x = (int)pixel.X, y = (int)pixel.Y;
					if (x < 0 || y < 0 || x >= w || y >= h) continue;
					float depth = (float)(point - eye).Dot(viewDir);
					if (!cam.IsOrtho && depth <= 0f) continue;
					int at = y * w + x;
					if (depth >= _ZBuffer[at]) continue;
					_ZBuffer[at] = depth;
					_Points[at] = point;
					_Colors[at] = block.Colors[i];
					_HasPoints[at] = true;
				}
				_PointCount += block.Fill;
			}
			_IsDirty = false;
		}

		/// <summary>
		/// Takes the next pixels of the depth map that hold a point into the current block.
		/// </summary>
		public bool MoveNext()
		{
			if (_PointVisualBlock == null)
				_PointVisualBlock = new CmPointVisualBlock(BlockSize);
			_PointVisualBlock.Fill = 0;
			int n = _HasPoints == null ? 0 : _HasPoints.Length;
			while (_CurrentFill < n && !_PointVisualBlock.IsFull)
			{
				int at = _CurrentFill++;
				if (!_HasPoints[at]) continue;
				_PointVisualBlock.Points[_PointVisualBlock.Fill] = _Points[at];
				_PointVisualBlock.Colors[_PointVisualBlock.Fill] = _Colors[at];
				_PointVisualBlock.Fill++;
			}
			_PointListCount += _PointVisualBlock.Fill;
			return _PointVisualBlock.Fill > 0;
		}

		/// <summary>
		/// Copies up to maxFill of the next points: three doubles and four color bytes each.
		/// </summary>
		public unsafe int MoveNextBatch(int maxFill, double* points, byte* colors)
		{
			int fill = 0;
			int n = _HasPoints == null ? 0 : _HasPoints.Length;
			while (_CurrentFill < n && fill < maxFill)
			{
				int at = _CurrentFill++;
				if (!_HasPoints[at]) continue;
				Point3D point = _Points[at];
				RGBA color = _Colors[at];
				points[3 * fill] = point.X;
				points[3 * fill + 1] = point.Y;
				points[3 * fill + 2] = point.Z;
				colors[4 * fill] = color.r;
				colors[4 * fill + 1] = color.g;
				colors[4 * fill + 2] = color.b;
				colors[4 * fill + 3] = color.a;
				fill++;
			}
			_PointListCount += fill;
			return fill;
		}
	}
}
