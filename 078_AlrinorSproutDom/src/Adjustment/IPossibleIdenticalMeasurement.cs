namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IPossibleIdenticalMeasurement"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(PossibleIdenticalMeasurementMetadata))]
public interface IPossibleIdenticalMeasurement : IMetadataProvider, IEquatable<IPossibleIdenticalMeasurement>
{
        string SourcePointId { get; set; }
        string TargetPointId { get; set; }
        double InstrumentHeight { get; set; }
        double TargetHeight { get; set; }
        Dictionary<ObservationKind, double> Readings { get; set; }
        IMeasurement Measurement { get; set; }
}
}
