/*
 * Reads points back from a CmQueryPoints source through a shared cursor, _CurrentPos, which runs
 * from 0 up to the source's Fill. The base traverser decodes the PropertyTypes flags once into
 * four booleans, so that per-point calls skip bit tests. It then hands out one record at a time
 * (MoveNext) or copies a block of records into caller arrays (MoveNext2). The derived traversers
 * advance the same cursor but read nothing themselves.
 */
using System;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using Cm = SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmQueryPropertyTraverser
	{
		protected CmQueryPoints _Source;

		// cached results
		protected bool _HasPoints, _HasIntensities, _HasColors, _HasNormals;
		protected int _CurrentPos;

		public int Properties
		{get {return _Source.PropertyTypes;}
		}

		public CmQueryPropertyTraverser(CmQueryPoints source)
		{
			_Source = source;
			Cm.CmPCBTypeEnum flag = (Cm.CmPCBTypeEnum)source.PropertyTypes;
			_HasPoints = (flag & Cm.CmPCBTypeEnum.XYZ_DATA) != 0;
			_HasIntensities = (flag & Cm.CmPCBTypeEnum.INTENSITY_DATA) != 0;
			_HasColors = (flag & Cm.CmPCBTypeEnum.RGB_DATA) != 0;
			_HasNormals = (flag & Cm.CmPCBTypeEnum.NORMAL_DATA) != 0;
			_CurrentPos = 0;
		}

		public bool MoveNext(ref Point3D point, ref float intensity, ref RGBA color, ref Vector3DFloat normal)
		{
			if(_CurrentPos >= _Source.Fill) return false;

			if(_HasPoints) point = _Source.Points[_CurrentPos];
			if(_HasIntensities) intensity = _Source.Intensities[_CurrentPos];
			// Colors are packed as three bytes per point, so point i starts at byte 3*i. Only
			// those three components are passed to RGBA.
			if(_HasColors) color = new RGBA((int)_Source.Colors[3*_CurrentPos],
				(int)_Source.Colors[3*_CurrentPos + 1], (int)_Source.Colors[3*_CurrentPos + 2]);
			if(_HasNormals) normal = _Source.Normals[_CurrentPos];
			_CurrentPos++;
			return true;
		}

		public bool MoveNext2(int chunk, out int nFill, Point3D[] points, float[] intensities, byte[] colors, Vector3DFloat[] normals)
		{
			nFill = 0;
			if(_CurrentPos >= _Source.Fill) return false;

			// This clamps the last chunk to what remains, e.g. Fill 10, position 8, chunk 5 gives
			// nFill 2. Caller arrays must hold at least nFill entries, and colors at least
			// 3*nFill. A null array is skipped, but the cursor still advances.
			nFill = ( _CurrentPos + chunk > _Source.Fill ) ? _Source.Fill - _CurrentPos : chunk;
			if(_HasPoints && points != null) 
				Array.Copy(_Source.Points, _CurrentPos, points, 0, nFill);
			
			if(_HasIntensities && intensities != null)
				Array.Copy(_Source.Intensities, _CurrentPos, intensities, 0, nFill);
			
			if(_HasColors && colors != null)
				Array.Copy(_Source.Colors, _CurrentPos*3, colors, 0, nFill * 3);
			
			if(_HasNormals && normals != null)
				Array.Copy(_Source.Normals, _CurrentPos, normals, 0, nFill);
			
			_CurrentPos += nFill;
			return true;
		}
	}

	public class CmQueryPointTraverser : CmQueryPropertyTraverser
	{
		public CmQueryPointTraverser(CmQueryPoints source) : base(source){}
		/// <summary>
		/// _CurrentPos stays the next point to read, as in MoveNextEx, so Current reads the one
		/// before it and the first MoveNext moves to index 0.
		/// </summary>
		public Point3D Current {get {return _Source.Points[_CurrentPos - 1];}}

		public bool MoveNext()
		{
			// The cursor is incremented before it is tested. With Fill 0 the first call returns
			// false, and with Fill 3 it returns true three times.
			_CurrentPos++;
			return _CurrentPos <= _Source.Fill;
		}

		public void Reset()
		{_CurrentPos = 0;}
	}

	public partial class CmQueryPointBinaryTraverser : CmQueryPropertyTraverser
	{
		protected int _ByteSize;

		public int RecordSize {get {return _ByteSize;}}
		public CmQueryPointBinaryTraverser(CmQueryPoints source): base(source)
		{
			_ByteSize = 0;
			// Bytes per record are summed from the properties present. With all four present the
			// record is 24+4+3+12 = 43 bytes.
			if(_HasPoints) _ByteSize += 24;
			if(_HasIntensities) _ByteSize += 4;
			if(_HasColors) _ByteSize += 3;
			if(_HasNormals) _ByteSize += 12;
		}

		public bool MoveNext()
		{
			_CurrentPos++;
			return _CurrentPos <= _Source.Fill;
		}

		public void Reset()
		{_CurrentPos = 0;}
	}
}
