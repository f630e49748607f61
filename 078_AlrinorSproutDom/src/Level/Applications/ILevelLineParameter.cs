using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelLineParameterMetadata))]
    public interface ILevelLineParameter : IMetadataProvider, IEquatable<ILevelLineParameter>
    {
        LevelLineBalanceMethod BalanceMethod { get; set; }

        Double MaxLevelLineTolerance { get; set; }

        /// <summary>
        /// if the value is 0, this value is not in use
        /// </summary>
        Double MaxLevelLineToleranceParameterA { get; set; }

        Double MaxLevelLineToleranceParameterB { get; set; }

        Boolean UseLevelLineTolerance { get; set; }

        Double MaxHeightError { get; set; }

        Boolean UseHeightError { get; set; }

        Double MaxDistanceBalance { get; set; }

        Boolean UseDistanceBalance { get; set; }

        Double MaxDoubleObservationDifference { get; set; }

        Boolean UseDoubleObservationDifference { get; set; }

        Double MaxStationDifference { get; set; }

        Boolean UseStationDifference { get; set; }

        Double MaxSightDistance { get; set; }

        Boolean UseSightDistance { get; set; }

        Double MinGroundClearance { get; set; }

        Boolean UseGroundClearance { get; set; }

        Double MaxStakeoutDifference { get; set; }

        Boolean UseStakeoutDifference { get; set; }

        Double MaxHeightSpread { get; set; }

        Boolean UseHeightSpread { get; set; }

        Double MaxFixedHeightDifference { get; set; }

        Boolean UseFixedHeightDifference { get; set; }

        ILevelStaffCorrection LevelStaffCorrection { get; set; }

        Boolean UseLevelStaffCorrection { get; set; }
    }
}
