using System;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    public partial class CwRenderPoints
    {
        public unsafe int MoveNext3(double[] points, CwRGBA[] colors, out int lodChangeIndex, out int lodChangeCount)
        {
            int maxSize = Math.Min(points.Length / 3, colors.Length);
            fixed (double* p = points)
            fixed (CwRGBA* c = colors)
                return MoveNextBatch2(maxSize, p, c, out lodChangeIndex, out lodChangeCount);
        }

        /// <summary>
        /// Copies up to maxSize of the next points (three doubles each) and their colors, taking
        /// the traverser's blocks one after the other. The first level-of-detail change met in the
        /// batch is reported at its index in the batch. This is the batch calling mode, which
        /// cannot be mixed with MoveNext and Current until Reset.
        /// </summary>
        public unsafe int MoveNextBatch2(int maxSize, double* points, CwRGBA* colors, out int lodChangeIndex, out int lodChangeCount)
        {
            lodChangeIndex = -1;
            lodChangeCount = 0;
            if (!OwnerProject.IsCyclone)
                return 0;
            if (_CallingMode == 0)
                _CallingMode = 2;
            if (_CallingMode != 2)
                throw new Exception("Mixed mode MoveNext calls not allowed.");

            int n = 0;
            while (n < maxSize && !_AllPointsDone)
            {
                if (_CmPointBlock == null || _OffsetInCurrent >= _CmPointBlock.Fill)
                {
                    if (!_CmPointTraverser.MoveNext())
                    {
                        _AllPointsDone = true;
                        break;
                    }
                    _CmPointBlock = _CmPointTraverser.Current;
                    _OffsetInCurrent = 0;
                    if (_CmPointBlock.LodChangeIndex >= 0 && lodChangeIndex < 0)
                    {
                        lodChangeIndex = n + _CmPointBlock.LodChangeIndex;
                        lodChangeCount = _CmPointBlock.LodChangeCount;
                    }
                }
                int count = Math.Min(maxSize - n, _CmPointBlock.Fill - _OffsetInCurrent);
                for (int i = 0; i < count; ++i, ++n)
                {
                    Point3D point = _CmPointBlock.Points[_OffsetInCurrent + i];
                    RGBA color = _CmPointBlock.Colors[_OffsetInCurrent + i];
                    points[3 * n] = point.X;
                    points[3 * n + 1] = point.Y;
                    points[3 * n + 2] = point.Z;
                    colors[n] = new CwRGBA(color.r, color.g, color.b, color.a);
                }
                _OffsetInCurrent += count;
            }
            _PointCount += n;
            return n;
        }
    }
}
