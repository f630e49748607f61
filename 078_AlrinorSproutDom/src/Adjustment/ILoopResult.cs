namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ILoopResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(LoopResultMetadata))]
public interface ILoopResult : IMetadataProvider, IEquatable<ILoopResult>
{
        LoopKind LoopKind { get; set; }
        double Length { get; set; }
        List<IMeasurement> Measurements { get; set; }
        Dictionary<ObservationKind, double> Misclosures { get; set; }
        Dictionary<ObservationKind, double> WTests { get; set; }
        double WTestLimit { get; set; }
        double Tolerance { get; set; }
}
}
