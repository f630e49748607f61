/*
 * Streams points from the project's point blocks in batches. FillBuffer walks the blocks and their
 * points and skips those excluded by the constraint or by visibility. It stops when the buffer
 * reports full and keeps the block and point index to resume from. MoveNext steps a cursor through
 * the buffer and refills it when it runs out. Current packs the point under the cursor into one
 * reused byte record that holds only the requested properties.
 */
using System;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Walks the project's loaded points under a query constraint, as CmPointTraverser does, and
	/// gives each point with the properties asked for (XYZ 1, intensity 2, RGB 4) as a packed
	/// record: three doubles, a float and three bytes, in that order.
	/// </summary>
	public class CmPointBinaryTraverser
	{
		private readonly CmProject _Owner;
		private readonly CmQueryConstraint _Constraint;
		private readonly bool _HasSpatialFilter;
		private readonly bool _VisibleOnly;
		private readonly int _Properties;
		private readonly CmPointBinaryTraverserBuffer _PointBuffer;
		private readonly byte[] _Record;
		private int _CurrBlock;
		private int _CurrIndex;
		private int _NumberPoints;
		private int _RelationWBox;
		private int _CurrentInBuffer;

		public CmPointBinaryTraverser(CmProject owner, CmQueryConstraint constraint, int propertyTypes)
		{
			_Owner = owner;
			_Constraint = constraint;
			// With no clippings, every block counts as wholly inside and no point is tested on its
			// own.
			_HasSpatialFilter = constraint.Clippings.Count > 0;
			_VisibleOnly = constraint.VisibleOnly;
			_Properties = propertyTypes;
			_PointBuffer = new CmPointBinaryTraverserBuffer(propertyTypes, 3000);
			_Record = new byte[_PointBuffer.ByteSize];
			Reset();
		}

		public int Properties { get { return _Properties; } }

		public int RecordSize { get { return _PointBuffer.ByteSize; } }

		/// <summary>
		/// The current point as a packed record; the same array is filled again on each call.
		/// </summary>
		public byte[] Current
		{
			get
			{
				Point3D point = new Point3D();
				float intensity = 0f;
				RGBA color = RGBA.Black;
				// Reads the buffered point at the cursor. The locals only supply defaults for the
				// ref arguments.
				_PointBuffer.GetPoint(_CurrentInBuffer, ref point, ref intensity, ref color);
				int at = 0;
				if ((_Properties & (int)CmTraverserTypeEnum.XYZ) != 0)
				{
					// XYZ takes 24 bytes, intensity 4 and RGB 3, and a property that is not
					// requested takes no space. For example, with properties 5 (XYZ and RGB) the
					// color starts at byte 24.
					Buffer.BlockCopy(new[] { point.X, point.Y, point.Z }, 0, _Record, at, 24);
					at += 24;
				}
				if ((_Properties & (int)CmTraverserTypeEnum.INTENSITY) != 0)
				{
					Buffer.BlockCopy(new[] { intensity }, 0, _Record, at, 4);
					at += 4;
				}
				if ((_Properties & (int)CmTraverserTypeEnum.RGB) != 0)
				{
					_Record[at] = color.r;
					_Record[at + 1] = color.g;
					_Record[at + 2] = color.b;
				}
				return _Record;
			}
		}

		public void Reset()
		{
			_CurrBlock = 0;
			_CurrIndex = 0;
			_RelationWBox = 0;
			_PointBuffer.Fill = 0;
			_CurrentInBuffer = 0;
		}

		public bool MoveNext()
		{
			// The cursor moves before the check. When the buffer is used up it resets to 0, so
			// after a refill the first point read is at index 0.
			_CurrentInBuffer++;
			if (_CurrentInBuffer < _PointBuffer.Fill)
				return true;
			_PointBuffer.Fill = 0;
			_CurrentInBuffer = 0;
			FillBuffer();
			// Returns false only when every block is used up and the refill added no point.
			return _PointBuffer.Fill > 0;
		}

		public bool MoveNext(ref Point3D point, ref float intensity, ref RGBA color)
		{
			// The && stops at a false MoveNext, so the ref arguments are filled only when a next
			// point exists.
			return MoveNext() && _PointBuffer.GetPoint(_CurrentInBuffer, ref point, ref intensity, ref color);
		}

		private void FillBuffer()
		{
			CmPointBlocks blocks = _Owner.PointBlocks;
			while (_CurrBlock < blocks.Count && !_PointBuffer.IsFull)
			{
				CmPointBlock block = blocks.At(_CurrBlock);
				// An index of 0 marks the start of a block, so its box relation and point count
				// are computed once, even if a fill stops partway and resumes later.
				if (_CurrIndex == 0)
				{
					_RelationWBox = _HasSpatialFilter ? _Constraint.Intersects(block.BBox) : 1;
					// A negative relation gives the block zero points and skips it entirely. A
					// block without points is skipped the same way.
					_NumberPoints = (block.HasPoints && _RelationWBox >= 0) ? block.LoadSize : 0;
				}
				while (_CurrIndex < _NumberPoints && !_PointBuffer.IsFull)
				{
					int i = _CurrIndex++;
#pragma warning disable 618
					if (_VisibleOnly && !block.IsVisible(i)) continue;
#pragma warning restore 618
					Point3D point = block.GetPoint(i);
					// Only a relation of 0 tests each point against the constraint. Blocks wholly
					// inside keep every point that passes the visibility check.
					if (_RelationWBox == 0 && !_Constraint.Contains(point)) continue;
					_PointBuffer.AddPoint(point, block.GetIntensity(i), block.GetColor(i));
				}
				// Moves to the next block only when this one is finished. If the buffer filled
				// partway, the next fill resumes at _CurrIndex in the same block.
				if (_CurrIndex >= _NumberPoints)
				{
					_CurrBlock++;
					_CurrIndex = 0;
				}
			}
		}
	}
}
