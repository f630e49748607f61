using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Utility.Reporting.Extended
{
    /// <summary>定义错误椭圆对象的一些属性。</summary>
    public sealed class ErrorEllipse
    {
        /// <summary>误差椭圆的半长轴。</summary>
        /// <returns>The SemiMajorAxis</returns>
        public double SemiMajorAxis { get; set; }

        /// <summary>误差椭圆的半短轴。</summary>
        /// <returns>The SemiMinorAxis</returns>
        public double SemiMinorAxis { get; set; }

        /// <summary>相对于(SemiMajor,SemiMinor)的椭圆轴的方位（角度）。</summary>
        /// <returns>The Orientation</returns>
        public double Orientation { get; set; }

        /// <summary> Initializes a new instance of the <see cref="ErrorEllipse" /> class. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrorEllipse()
        {
        }
    }
}
