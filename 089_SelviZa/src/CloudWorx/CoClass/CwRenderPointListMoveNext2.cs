namespace SelviZa.CloudWorx.CoClass
{
    using System;
    using SelviZa.CloudWorx.Interface;

    public partial class CwRenderPointList
    {
        /// <summary>
        /// Fills the arrays with the next points, three doubles and one color each, as
        /// MoveNextBatch does; returns how many points were written.
        /// </summary>
        public unsafe int MoveNext2(double[] points, CwRGBA[] colors)
        {
            int maxFill = Math.Min(points.Length / 3, colors.Length);
            fixed (double* p = points)
            fixed (CwRGBA* c = colors)
                return MoveNextBatch(maxFill, p, c);
        }
    }
}
