namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="LoopKind"/>.
/// </summary>
public enum LoopKind
{
        /// <summary>
        /// value="Undefined"
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// value="GNSSBaselines"
        /// </summary>
        GNSSBaselines = 1,

        /// <summary>
        /// value="DirectionAndDistances"
        /// </summary>
        DirectionAndDistances = 2,

        /// <summary>
        /// value="DirectionAndDistancesNoAngles"
        /// </summary>
        DirectionAndDistancesNoAngles = 3,

        /// <summary>
        /// value="DirectionAndDistancesNotComputed"
        /// </summary>
        DirectionAndDistancesNotComputed = 4,

        /// <summary>
        /// value="HeightDifferences"
        /// </summary>
        HeightDifferences = 5,

        /// <summary>
        /// value="HeightDifferencesLine"
        /// </summary>
        HeightDifferencesLine = 6,

        /// <summary>
        /// value="TrigonometrigHeightDifferences"
        /// </summary>
        TrigonometrigHeightDifferences = 7,

        /// <summary>
        /// value="TPSTraverse1D"
        /// </summary>
        TPSTraverse1D = 8,

        /// <summary>
        /// value="TPSTraverse2D"
        /// </summary>
        TPSTraverse2D = 9,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        GnssObservation = 10,
        DirectionObservation = 11,
        DirectionAndDistanceObservation = 12,
        DirectionAndDistanceObservationHz = 13,
        ZenithAngleAndDistanceObservation = 14,
        HeightDifferenceObservation = 15,
        LevelingObservation = 16,

}

}
