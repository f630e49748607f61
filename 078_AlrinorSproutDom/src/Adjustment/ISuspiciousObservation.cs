namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ISuspiciousObservation"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(SuspiciousObservationMetadata))]
public interface ISuspiciousObservation : IMetadataProvider, IEquatable<ISuspiciousObservation>
{
        PreAnalysisKind PreAnalysisKind { get; set; }
        string SourcePointId { get; set; }
        string TargetPointId { get; set; }
        ObservationKind ObservationKind { get; set; }
        double Reading { get; set; }
        double Reduced { get; set; }
        double Error { get; set; }
        double Factor { get; set; }
        string WTestRejected { get; set; }
        bool IsErrorHighlyProbable { get; set; }
        IMeasurement Measurement { get; set; }
}
}
