using CmBbox3d = SelviZa.CycloneModel.Core.CmBbox3d;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmPointVisualTraverser
	{
		// Level-order walk: pass position, blocks that gave nothing in a row, current chunk end.
		int _NoFill;
		int _ChunkEnd;

		/// <summary>
		/// How a box lies to the extra clip planes (normal and distance range each): -1 outside
		/// one of them, 1 inside all, 0 across.
		/// </summary>
		int ClippingRelationWithBox(CmBbox3d box)
		{
			bool inside = true;
			var corners = box.Corners;
			for (int p = 0; p < _ExtraPlaneCount; p++)
			{
				int below = 0, above = 0;
				foreach (var corner in corners)
				{
					double d = PlaneDistance(p, corner);
					if (d < _ExtraPlanes[5 * p + 3]) below++;
					else if (d > _ExtraPlanes[5 * p + 4]) above++;
				}
				if (below == corners.Length || above == corners.Length)
					return -1;
				if (below + above > 0)
					inside = false;
			}
			return inside ? 1 : 0;
		}

		double PlaneDistance(int p, LinearAlgebra.Point3D point)
		{
			return _ExtraPlanes[5 * p] * point.X + _ExtraPlanes[5 * p + 1] * point.Y + _ExtraPlanes[5 * p + 2] * point.Z;
		}

		bool ExtraClipExcludes(LinearAlgebra.Point3D point)
		{
			for (int p = 0; p < _ExtraPlaneCount; p++)
			{
				double d = PlaneDistance(p, point);
				if (d < _ExtraPlanes[5 * p + 3] || d > _ExtraPlanes[5 * p + 4])
					return true;
			}
			return false;
		}

		int GetPlotPointCountInPointBlock(CmPointBlock block)
		{
			if (block == null || block.LoadSize == 0 || block.VFlag == -1)
				return 0;
			return GetDisplaySizeOfBlock(block);
		}

		bool IsBlockShown(int idx, out CmPointBlock block)
		{
			block = Owner.PointBlocks.Values[_ToRenderPointBlockIndices[idx]];
			return _ToRenderPointBlockCulls[idx] != -1 && block != null && block.LoadSize != 0 && block.VFlag != -1;
		}

		/// <summary>
		/// Adds the points of the block from the current index up to end that are visible and,
		/// when the block lies across the view or the clip planes, inside them; stops when the
		/// visual block or the point budget is full.
		/// </summary>
		void AddPoints(CmPointBlock block, int end)
		{
			bool[] visibles = block.Visibles;
			byte[] cloudTypes = block.CloudTypes;
			var dispColors = block.DispColors;
			while (_CurrIndex < end && !_PointVisualBlock.IsFull && _TotalFill < _MaxPoints)
			{
				int i = _CurrIndex++;
				if (visibles != null && !visibles[i]) continue;
				if (cloudTypes != null && !block.GetTypeVisible(cloudTypes[i])) continue;
				LinearAlgebra.Point3D point = block.GetPoint(i);
				if (_NeedClipTest && ((_FrustumPlanes != null && FrustumExcludes(ref point)) || (_UseExtraClip && ExtraClipExcludes(point))))
					continue;
				int at = _PointVisualBlock.Fill++;
				_PointVisualBlock.Points[at] = point;
				_PointVisualBlock.Colors[at] = dispColors != null ? dispColors[i] : block.GetColor(i);
				_PointVisualBlock.Ctypes[at] = cloudTypes != null ? cloudTypes[i] : (byte)0;
				_TotalFill++;
			}
		}

		/// <summary>
		/// Fills the visual block with the next points, block after block.
		/// </summary>
		bool MoveNextByBlock()
		{
			if (!_Reset) Reset();
			_PointVisualBlock.Fill = 0;
			_PointVisualBlock.LodChangeIndex = -1;
			_PointVisualBlock.LodChangeCount = 0;
			while (_CurrBlock < _NumberBlocks && !_PointVisualBlock.IsFull && _TotalFill < _MaxPoints)
			{
				CmPointBlock block;
				if (!IsBlockShown(_CurrBlock, out block))
				{
					_CurrBlock++;
					continue;
				}
				if (_CurrIndex == 0)
				{
					_NumberPoints = System.Math.Min(GetDisplaySizeOfBlock(block), block.LoadSize);
					_NeedClipTest = _ToRenderPointBlockCulls[_CurrBlock] == 0;
				}
				AddPoints(block, _NumberPoints);
				if (_CurrIndex >= _NumberPoints)
				{
					_CurrBlock++;
					_CurrIndex = 0;
				}
			}
			return _PointVisualBlock.Fill > 0;
		}

		/// <summary>
		/// Fills the visual block with the next points level by level: each pass over the blocks
		/// takes one more level of detail from each, as GetLodCounts counts them. The start of a
		/// new pass in the block is marked as its level change.
		/// </summary>
		bool MoveNextByLevel()
		{
			if (!_Reset) Reset();
			_PointVisualBlock.Fill = 0;
			_PointVisualBlock.LodChangeIndex = -1;
			_PointVisualBlock.LodChangeCount = 0;
			while (!_PointVisualBlock.IsFull && _TotalFill < _MaxPoints)
			{
				if (_CurrIndex < _ChunkEnd)
				{
					CmPointBlock current;
					IsBlockShown(_CurrBlock, out current);
					AddPoints(current, _ChunkEnd);
					if (_CurrIndex < _ChunkEnd) break;
					_CurrBlock++;
					continue;
				}
				if (_NoFill >= _NumberVisBlocks) break;
				if (_CurrBlock >= _NumberBlocks)
				{
					_CurrBlock = 0;
					if (_PointVisualBlock.LodChangeIndex < 0)
						_PointVisualBlock.LodChangeIndex = _PointVisualBlock.Fill;
					_PointVisualBlock.LodChangeCount++;
				}
				CmPointBlock block;
				int start, size;
				if (!IsBlockShown(_CurrBlock, out block))
				{
					_CurrBlock++;
					continue;
				}
				if (_StartLods[_CurrBlock] > _EndLods[_CurrBlock] ||
				    !block.GetLevelChunkSize(_StartLods[_CurrBlock], out start, out size))
				{
					_NoFill++;
					_CurrBlock++;
					continue;
				}
				_NoFill = 0;
				_StartLods[_CurrBlock]++;
				_NeedClipTest = _ToRenderPointBlockCulls[_CurrBlock] == 0;
				_CurrIndex = start;
				_ChunkEnd = start + size;
				if (size == 0) _CurrBlock++;
			}
			return _PointVisualBlock.Fill > 0;
		}
	}
}
