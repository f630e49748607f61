namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmPointTraverser
	{
		/// <summary>
		/// Moves to the next point; the buffer is filled again from the blocks when it runs out.
		/// </summary>
		public bool MoveNext()
		{
			_CurrentInBuffer++;
			if (_CurrentInBuffer < _PointBuffer.Fill)
				return true;
			_PointBuffer.Fill = 0;
			_CurrentInBuffer = 0;
			FillBuffer();
			return _PointBuffer.Fill > 0;
		}

		/// <summary>
		/// Takes the next points of the blocks into the buffer: blocks wholly outside the spatial
		/// filter are skipped, points of blocks that overlap it are tested one by one, and hidden
		/// points are left out when only visible ones are asked for.
		/// </summary>
		private void FillBuffer()
		{
			while (_CurrBlock < _NumberBlocks && !_PointBuffer.IsFull)
			{
				CmPointBlock block = Owner.PointBlocks.At(_CurrBlock);
				if (_CurrIndex == 0)
				{
					_RelationWBox = _HasSpatialFilter ? _Constraint.Intersects(block.BBox) : 1;
					_NumberPoints = (block.HasPoints && _RelationWBox >= 0) ? block.LoadSize : 0;
				}
				while (_CurrIndex < _NumberPoints && !_PointBuffer.IsFull)
				{
					int i = _CurrIndex++;
#pragma warning disable 618
					if (_VisibleOnly && !block.IsVisible(i)) continue;
#pragma warning restore 618
					var point = block.GetPoint(i);
					if (_RelationWBox == 0 && !_Constraint.Contains(point)) continue;
					_PointBuffer.AddPoint(point);
				}
				if (_CurrIndex >= _NumberPoints)
				{
					_CurrBlock++;
					_CurrIndex = 0;
				}
			}
		}
	}
}
