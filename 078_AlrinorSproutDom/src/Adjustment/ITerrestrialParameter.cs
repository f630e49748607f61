namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ITerrestrialParameter"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(TerrestrialParameterMetadata))]
public interface ITerrestrialParameter : IMetadataProvider, IEquatable<ITerrestrialParameter>
{
        bool UseTPSReducedMeasurement { get; set; }
        double RefractionCoefficientCorrection { get; set; }
        ParameterUsage RefractionCoefficientCorrectionUsage { get; set; }
        double ScaleFactorCorrection { get; set; }
        ParameterUsage ScaleFactorCorrectionUsage { get; set; }
}
}
