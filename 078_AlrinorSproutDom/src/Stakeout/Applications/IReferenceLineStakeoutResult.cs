namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ReferenceLineStakeoutResultMetadata))]
    public interface IReferenceLineStakeoutResult : IReferenceLinmiviLorResult,IPointStakeoutResult, IEquatable<IReferenceLineStakeoutResult>
    {
        double DesignOffsetAcross { get; set; }
        double DesignOffsetAlongStart { get; set; }
        double DesignOffsetAlongEnd { get; set; }
        double DesignOffsetHeight { get; set; }
        string DesignPointHorizontalType { get; set; }
        string DesignPointVerticalType { get; set; }

    }
}
