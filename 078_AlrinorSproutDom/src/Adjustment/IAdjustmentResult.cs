namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAdjustmentResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AdjustmentResultMetadata))]
public interface IAdjustmentResult : IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<IAdjustmentResult>
{
        IAdjustmentParameter Parameter { get; set; }
        IAdjustmentStatistics Statistics { get; set; }
        AdjustmentResultFlags Flags { get; set; }
}
}
