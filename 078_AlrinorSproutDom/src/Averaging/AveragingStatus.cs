namespace Alrinor.Sprout.Dom.Averaging

{
using System;
using System.Linq;
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="AveragingStatus"/>.
/// </summary>
[Flags]
public enum AveragingStatus
{
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Excluded from adjustment
        /// </summary>
        ExcludedFromCalculation = 1,

        /// <summary>
        /// Conversion to ECEF is not possible
        /// </summary>
        ConversionImpossible = 2,

        /// <summary>
        /// Distance error is not possible
        /// </summary>
        DistanceCalculationImpossible = 4,

        /// <summary>
        /// Position is out of tolerance
        /// </summary>
        PositionOutOfTolerance = 256,

        /// <summary>
        /// Height is out of tolerance
        /// </summary>
        HeightOutOfTolerance = 512,

        /// <summary>
        /// Position is in tolerance
        /// </summary>
        PositionValid = 1024,

        /// <summary>
        /// Height is inner tolerance
        /// </summary>
        HeightValid = 2048,

}

}
