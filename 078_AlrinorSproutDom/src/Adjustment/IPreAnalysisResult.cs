namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IPreAnalysisResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(PreAnalysisResultMetadata))]
public interface IPreAnalysisResult : IMetadataProvider, IEquatable<IPreAnalysisResult>
{
        List<ISuspiciousObservation> SuspiciousObservations { get; set; }
        List<IAdjustmentError> AdjustmentErrors { get; set; }
        List<IPossibleIdenticalMeasurement> PossibleIdenticalMeasurements { get; set; }
        List<IPossibleIdenticalPoint> PossibleIdenticalPoints { get; set; }
}
}
