namespace Alrinor.Sprout.Dom.Analysis

{
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ITimeSeriesPointKernelResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(TimeSeriesPointKernelResultMetadata))]
public interface ITimeSeriesPointKernelResult : IMetadataProvider, IEquatable<ITimeSeriesPointKernelResult>
{
        ITechnicalPoint Reference { get; set; }
        List<ITechnicalPoint> TechnicalPoints { get; set; }
        List<IPositionDifference> PositionDifferences { get; set; }
}
}
