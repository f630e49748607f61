namespace Alrinor.Sprout.Dom.Analysis

{
using Alrinor.Sprout.Math;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

/// <summary>
/// MetadataType implementation for <see cref="ITimeSeriesPointStatistics"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(TimeSeriesPointStatisticsMetadata))]
public interface ITimeSeriesPointStatistics : IMetadataProvider, IEquatable<ITimeSeriesPointStatistics>
{
        ITechnicalPoint Reference { get; set; }
        DateTime StartDateTime { get; set; }
        DateTime EndDateTime { get; set; }
        int NumberOfSamples { get; set; }
        Vector3D StandardDeviation { get; set; }
        Vector3D Average { get; set; }
        Vector3D RootMeanSquareError { get; set; }
}
}
