using System;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmQueryPropertyTraverser
	{
		/// <summary>
		/// Copies up to maxSize of the next points into the buffers that are given (null ones are
		/// skipped): three doubles per point, one intensity, one color, three floats of normal.
		/// Returns false when no point is left.
		/// </summary>
		public unsafe bool MoveNextEx(int maxSize, out int nFill, double* points, float* intensities, RGBA* colors, float* normals)
		{
			nFill = 0;
			if (_CurrentPos >= _Source.Fill) return false;
			nFill = Math.Min(maxSize, _Source.Fill - _CurrentPos);
			for (int i = 0; i < nFill; i++)
			{
				int at = _CurrentPos + i;
				if (points != null && _HasPoints)
				{
					Point3D p = _Source.Points[at];
					points[3 * i] = p.X;
					points[3 * i + 1] = p.Y;
					points[3 * i + 2] = p.Z;
				}
				if (intensities != null && _HasIntensities)
					intensities[i] = _Source.Intensities[at];
				if (colors != null && _HasColors)
					colors[i] = new RGBA(_Source.Colors[3 * at], _Source.Colors[3 * at + 1], _Source.Colors[3 * at + 2]);
				if (normals != null && _HasNormals)
				{
					Vector3DFloat n = _Source.Normals[at];
					normals[3 * i] = n.X;
					normals[3 * i + 1] = n.Y;
					normals[3 * i + 2] = n.Z;
				}
			}
			_CurrentPos += nFill;
			return true;
		}

		/// <summary>
		/// As the RGBA overload, with colors as three bytes per point.
		/// </summary>
		public unsafe bool MoveNextEx(int maxSize, out int nFill, double* points, float* intensities, byte* colors, float* normals)
		{
			int start = _CurrentPos;
			bool more = MoveNextEx(maxSize, out nFill, points, intensities, (RGBA*)null, normals);
			if (colors != null && _HasColors)
				for (int i = 0; i < 3 * nFill; i++)
					colors[i] = _Source.Colors[3 * start + i];
			return more;
		}
	}

	public partial class CmQueryPointBinaryTraverser
	{
		/// <summary>
		/// The current point as a packed record: XYZ as three doubles, intensity as a float, RGB
		/// as three bytes and the normal as three floats, each only when present.
		/// </summary>
		public byte[] Current
		{
			get
			{
				var record = new byte[_ByteSize];
				int at = 0;
				if (_HasPoints)
				{
					Point3D p = _Source.Points[_CurrentPos - 1];
					Buffer.BlockCopy(new[] { p.X, p.Y, p.Z }, 0, record, at, 24);
					at += 24;
				}
				if (_HasIntensities)
				{
					Buffer.BlockCopy(new[] { _Source.Intensities[_CurrentPos - 1] }, 0, record, at, 4);
					at += 4;
				}
				if (_HasColors)
				{
					Buffer.BlockCopy(_Source.Colors, 3 * (_CurrentPos - 1), record, at, 3);
					at += 3;
				}
				if (_HasNormals)
				{
					Vector3DFloat n = _Source.Normals[_CurrentPos - 1];
					Buffer.BlockCopy(new[] { n.X, n.Y, n.Z }, 0, record, at, 12);
				}
				return record;
			}
		}
	}
}
