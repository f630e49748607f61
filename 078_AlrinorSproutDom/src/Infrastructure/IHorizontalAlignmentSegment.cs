using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(HorizontalAlignmentSegmentMetadata))]
    public interface IHorizontalAlignmentSegment : IMetadataProvider, IEquatable<IHorizontalAlignmentSegment>
    {
        Double DeltaStartDistanceAlong { get; set; }
        Boolean TangentialContinuity { get; set; }
        IHorizontalCurveSegment Geometry { get; set; }
    }
}
