namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAdjustedTPSTraverseResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AdjustedTPSTraverseResultMetadata))]
public interface IAdjustedTPSTraverseResult : IMetadataProvider, IEquatable<IAdjustedTPSTraverseResult>
{
        /// <summary>
        /// Result  contains the concatenated output
        /// </summary>
        string Result { get; set; }
}
}
