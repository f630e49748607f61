namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="ITTest"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(TTestMetadata))]
public interface ITTest : IMetadataProvider, IEquatable<ITTest>
{
        double TTestValue { get; set; }
        double TTestFactor { get; set; }
        double TTestEstimatedErrorX { get; set; }
        double TTestEstimatedErrorY { get; set; }
        double TTestEstimatedErrorZ { get; set; }
        TTestKind TTestKind { get; set; }
}
}
