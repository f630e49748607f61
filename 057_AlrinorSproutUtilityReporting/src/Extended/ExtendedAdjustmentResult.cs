using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Utility.Reporting.Extended
{
    /// <summary> <see cref="T:Alrinor.Sprout.Dom.Adjustment.IAdjustmentResult"/> 的扩展接口. </summary>
    public class ExtendedAdjustmentResult : ExtendedBase<IAdjustmentResult>
    {
        /// <summary>
        /// The field is assigned only in the constructor and is readonly. Extended therefore always
        /// returns the object the instance was created with.
        /// </summary>
        private readonly IAdjustmentResult _extended;
        /// <summary>
        /// 获取或设置绝对误差椭圆集合
        /// </summary>
        public IDictionary<string, ErrorEllipse> AbsoluteErrorEllipses { get; set; }

        /// <summary> Gets the adjusted measurements. </summary>
        public IList<IMeasurement> AdjustedMeasurements { get; }

        /// <summary>
        ///  Gets the adjusted points. 
        /// </summary>
        public IList<ITechnicalPoint> AdjustedPoints { get; }

        /// <summary>
        /// Gets the extended
        /// </summary>
        public override IAdjustmentResult Extended { get { return _extended; } }

        /// <summary> Gets the input points. </summary>
        public IList<ITechnicalPoint> InputPoints { get; }

        /// <summary>
        /// 核心观测数据
        /// </summary>
        public KernelResult KernelResult { get; set; }

        /// <summary> Initializes a new instance of the <see cref="ExtendedAdjustmentResult" /> class. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedAdjustmentResult(IAdjustmentResult extended)
        {
            // The reference is kept as passed, and Extended returns this same object. No null
            // check is made.
            _extended = extended;
            AdjustedMeasurements = new List<IMeasurement>();
            AdjustedPoints = new List<ITechnicalPoint>();
            InputPoints = new List<ITechnicalPoint>();
        }
    }
}
