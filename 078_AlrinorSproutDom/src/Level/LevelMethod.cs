using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Values follow declaration order, so new methods go at the end to keep existing numbers.
    /// </summary>
    public enum LevelMethod
    {
        Unknown,

        UserEntered,

        BF,

        BFFB,

        AlternateBF,

        AlternateBFFB,

        MeasureOnly,

        CheckAndAdjust,

        BBFF,

        BFBF,

        AlternateFBBF,

        SimultaneousBF,

        SimultaneousBFFB,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        SingleStretch,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        CornerMeasurements,
        DoubleZ,
        LevelingUsingTapingMethod,
        OffsetMeasurements
    }
}
