/*
 * Lists the road tasks with explicit values, so each task keeps its number whatever order the
 * members are declared in.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The road stakeout or check task.
    /// </summary>
    public enum RoadStakeoutKind
    {
        /// <summary>
        /// Zero is the enum default, so an unset field reads as Undefined.
        /// </summary>
        Undefined = 0,
        StakeStringline = 1,
        StakeXSlope = 2,
        StakeSlope = 3,
        StakeManualSlope = 4,
        StakeLocalManualSlope = 5,
        StakeCrown = 6,
        StakeLayer = 7,
        /// <summary>
        /// The Check members repeat the Stake members in the same order, each seven higher:
        /// StakeSlope 3 pairs with CheckSlope 10. CheckDTM 15 has no Stake counterpart.
        /// </summary>
        CheckStringline = 8,
        CheckXSlope = 9,
        CheckSlope = 10,
        CheckManualSlope = 11,
        CheckLocalManualSlope = 12,
        CheckCrown = 13,
        CheckLayer = 14,
        CheckDTM = 15,
    }
}
