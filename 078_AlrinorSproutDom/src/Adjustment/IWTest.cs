namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IWTest"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(WTestMetadata))]
public interface IWTest : IMetadataProvider, IEquatable<IWTest>
{
        double WTestValue { get; set; }
        double WTestFactor { get; set; }
        double WTestEstimatedError { get; set; }
        double MDB { get; set; }
        double RedundancyValue { get; set; }
        double BNR { get; set; }
}
}
