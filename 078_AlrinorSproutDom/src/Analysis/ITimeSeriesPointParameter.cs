namespace Alrinor.Sprout.Dom.Analysis

{
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ITimeSeriesPointParameter"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(TimeSeriesPointParameterMetadata))]
public interface ITimeSeriesPointParameter : IMetadataProvider, IEquatable<ITimeSeriesPointParameter>
{
        ICoordinateReferenceSystem CRS { get; set; }
}
}
