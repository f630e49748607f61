using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelSetupResultMetadata))]
    public interface ILevelSetupResult : IMetadataProvider, IEquatable<ILevelSetupResult>
    {
        double InstrumentHorizon { get; set; }

        double HeightDifference { get; set; }

        double HeightDifferenceCorrection { get; set; }

        double StationDistance { get; set; }

        double StationDistanceBalance { get; set; }

        double TotalDistance { get; set; }

        double TotalDistanceBalance { get; set; }

        double StationDifference { get; set; }

        double TotalStationDifference { get; set; }

        double StationBacksigthsDifference { get; set; }

        double StationForesigthsDifference { get; set; }
    }
}
