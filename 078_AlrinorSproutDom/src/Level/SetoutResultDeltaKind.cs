/*
 * Names which delta a setout result reports, numbered in declaration order from Unknown at zero.
 */
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Level
{
    public enum SetoutResultDeltaKind
    {
        Unknown,

        Height,

        HeightDifference,

        Distance,

        // Names that 106's AlrinorXml import uses.
        DeltaValue,
        StakePoint,
        StakingResult,
        TotalDistance,
        /// <summary>
        /// A separate value from Unknown.
        /// </summary>
        Undefined,
        Coordinate,
        BacksightOut,
        BacksightIn
    }
}
