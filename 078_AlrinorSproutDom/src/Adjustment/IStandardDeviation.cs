namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IStandardDeviation"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(StandardDeviationMetadata))]
public interface IStandardDeviation : IMetadataProvider, IEquatable<IStandardDeviation>
{
        double AbsoluteStandardDeviationDirection { get; set; }
        double AbsoluteStandardDeviationDistance { get; set; }
        double RelativeStandardDeviationDistance { get; set; }
        double AbsoluteStandardDeviationZenithAngle { get; set; }
        StandardDeviationUsage TPSStandardDeviationUsage { get; set; }
        double AbsoluteStandardDeviationGNSSBaseline { get; set; }
        double RelativeStandardDeviationGNSSBaseline { get; set; }
        StandardDeviationUsage GNSSStandardDeviationUsage { get; set; }
        double AbsoluteStandardDeviationLevelledHeightDifference { get; set; }
        double RelativeStandardDeviationLevelledHeightDifference { get; set; }
        StandardDeviationUsage LevelStandardDeviationUsage { get; set; }
}
}
