using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelLineResultMetadata))]
    public interface ILevelLineResult : IMetadataProvider, IEquatable<ILevelLineResult>
    {
        LevelLineBalanceMethod UsedBalanceMethod { get; set; }

        Double LevelLineError { get; set; }

        Double HeightError { get; set; }

        Double DistanceBalance { get; set; }

        Double DoubleObservationDifference { get; set; }

        Double StationDifference { get; set; }

        Double SightDistance { get; set; }

        Double MinGroundClearance { get; set; }

        Double MaxStakeoutDifference { get; set; }

        Double MaxHeightSpread { get; set; }

        Double MaxFixedHeightDifference { get; set; }
    }
}
