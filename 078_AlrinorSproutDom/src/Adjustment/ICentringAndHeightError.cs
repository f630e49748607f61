namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ICentringAndHeightError"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(CentringAndHeightErrorMetadata))]
public interface ICentringAndHeightError : IMetadataProvider, IEquatable<ICentringAndHeightError>
{
        double TPSInstrumentSetupCentringError { get; set; }
        double TPSInstrumentSetupHeightError { get; set; }
        double TPSTargetCentringError { get; set; }
        double TPSTargetHeightError { get; set; }
        CentringAndHeightErrorUsage TPSCentringAndHeightErrorUsage { get; set; }
        double GNSSReferenceCentringError { get; set; }
        double GNSSReferenceHeightError { get; set; }
        double GNSSRoverCentringError { get; set; }
        double GNSSRoverHeightError { get; set; }
        CentringAndHeightErrorUsage GNSSCentringAndHeightErrorUsage { get; set; }
}
}
