/*
 * Bit flags recording the state of a technical point. Each named value is a distinct power of two
 * except the combined averaging value, so flags can be OR-ed together and tested bit by bit.
 */
using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Flags of a technical point.
    /// </summary>
    [Flags]
    public enum TechnicalPointFlags
    {
        None = 0,
        RawDataDeleted = 1,
        Staked = 2,
        IsTiltCompensated = 4,
        AveragingPositionLimitExceeded = 8,
        AveragingHeightLimitExceeded = 16,
        /// <summary>
        /// Equals AveragingPositionLimitExceeded | AveragingHeightLimitExceeded (8 + 16), so a
        /// HasFlag test for it is true only when both bits are set.
        /// </summary>
        AveragingLimitExceeded = 24,
        InsideMvsTrajectory = 32,
        RemotePoint = 64,
        ExtractedFromKinematicTrack = 128,
        ObservationsChanged = 256,

        // Names that 033 (Alrinor.Sprout.Operations.Gnss) uses.
        InCameraReplacementGroup = 512,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        IsActive = 1024,
        IsStakeoutPosition = 2048,
        RoadStakeoutResult = 4096,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        PreferPositionForImageTiePoints = 8192,
        DTMHelper = 16384,
        HasNotBeenCollected = 32768,
        Stakeout = 65536,
        UsedAsStakeout = 131072,
        DerivedSolution = 262144,
        IsCalculated = 524288,
        StakeoutResult = 1048576,
        MustBeKept = 2097152,
        Stake = 4194304,
        DesignLine = 8388608,
        Used = 16777216,
        CreateAsMeasured = 33554432
    }
}
