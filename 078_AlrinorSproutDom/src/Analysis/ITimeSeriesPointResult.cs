namespace Alrinor.Sprout.Dom.Analysis

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ITimeSeriesPointResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(TimeSeriesPointResultMetadata))]
public interface ITimeSeriesPointResult : IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<ITimeSeriesPointResult>
{
        ITimeSeriesPointParameter Parameter { get; set; }
        ITimeSeriesPointStatistics Statistics { get; set; }
}
}
