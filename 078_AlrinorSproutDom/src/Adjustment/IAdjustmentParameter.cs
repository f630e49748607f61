namespace Alrinor.Sprout.Dom.Adjustment

{
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAdjustmentParameter"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AdjustmentParameterMetadata))]
public interface IAdjustmentParameter : IMetadataProvider, IEquatable<IAdjustmentParameter>
{
        /// <summary>
        /// Kind of known station handling
        /// </summary>
        KnownStationStochasticsKind KnownStationStochasticsKind { get; set; }

        /// <summary>
        /// Maximum number of call of adjustment kernel
        /// </summary>
        int MaxIterationCount { get; set; }
        double IterationCriteria { get; set; }
        DimensionKind DimensionKind { get; set; }
        AposterioriUsage AposterioriUsage { get; set; }
        double AprioriGNSS { get; set; }
        LevelOfSignificance LevelOfSignificance { get; set; }
        PowerOfTest PowerOfTest { get; set; }
        ICoordinateSystemParameter CoordinateSystemParameter { get; set; }
        ITerrestrialParameter TerrestrialParameter { get; set; }
        IStandardDeviation StandardDeviation { get; set; }
        ICentringAndHeightError CentringAndHeightError { get; set; }

        /// <summary>
        /// Kind of levels of confidence
        /// </summary>
        LevelOfConfidence1D LevelOfConfidence1D { get; set; }

        /// <summary>
        /// Kind of levels of confidence
        /// </summary>
        LevelOfConfidence2D LevelOfConfidence2D { get; set; }
}
}
