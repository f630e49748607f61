using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelLineApplicationMetadata))]
    public interface ILevelLineApplication : IApplication, IMetadataProvider, IEquatable<ILevelLineApplication>
    {
        String LineId { get; set; }

        LevelLineFlags LevelLineFlags { get; set; }

        ILevelLineParameter Parameter { get; set; }

        String Description { get; set; }

        String StaffOneId { get; set; }

        String StaffTwoId { get; set; }

        LevelMethod Method { get; set; }

        Double HeightDifference { get; set; }

        Double Distance { get; set; }

        ITechnicalPoint StartPoint { get; set; }

        ITechnicalPoint EndPoint { get; set; }

        ILevelLineResult Result { get; set; }

        List<ILevelSetup> LevelSetups { get; }

        Double AbsoluteStandardDeviation { get; set; }

        Double RelativeStandardDeviation { get; set; }

        IAdjustedMeasurementResult AdjustedResult { get; set; }
    }
}
