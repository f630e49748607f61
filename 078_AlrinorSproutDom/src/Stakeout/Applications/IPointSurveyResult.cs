namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PointSurveyResultMetadata))]
    public interface IPointSurveyResult : IStakeoutResult, IEquatable<IPointSurveyResult>
    {
        ITechnicalPoint TechnicalPoint { get; set; }
    }
}
