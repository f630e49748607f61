using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalAlignmentSegmentMetadata))]
    public interface IVerticalAlignmentSegment : IMetadataProvider, IEquatable<IVerticalAlignmentSegment>
    {
        Boolean TangentialContinuity { get; set; }
        IVerticalCurveSegment Geometry { get; set; }
    }
}
