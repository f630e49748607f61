/*
 * Names the modes a level reading can use, numbered in declaration order from Unknown at zero.
 */
namespace Alrinor.Sprout.Dom.Level
{
    public enum LevelMeasureMode
    {
        Unknown,

        Single,

        Mean,

        MeanS,

        Median,

        RepeatSingle,

        Track,

        // Names that 106's AlrinorXml import uses.
        Sight,
        Average,
        AverageByTarget,
        Double,
        DoubleWithSprintLevel,
        None,
        RepeatedSingle,
        RepetitionSingle,
        RepSingle,
        /// <summary>
        /// Distinct from Unknown, which stays the default.
        /// </summary>
        Undefined
    }
}
