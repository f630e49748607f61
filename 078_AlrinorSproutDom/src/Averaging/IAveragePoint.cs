namespace Alrinor.Sprout.Dom.Averaging

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAveragePoint"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AveragePointMetadata))]
public interface IAveragePoint : IMetadataProvider, IEquatable<IAveragePoint>
{
        ITechnicalPoint TechnicalPoint { get; set; }
        IPosition HomogenizedPosition { get; set; }
        double DX { get; set; }
        double DY { get; set; }
        double DZ { get; set; }
        double HorizontalDistance { get; set; }
        double HeightDifference { get; set; }
        AveragingUsage AveragingUsage { get; set; }
        AveragingStatus AveragingStatus { get; set; }
}
}
