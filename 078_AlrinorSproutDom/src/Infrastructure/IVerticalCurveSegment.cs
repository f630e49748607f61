using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalCurveSegmentMetadata))]
    public interface IVerticalCurveSegment : IMetadataProvider, IEquatable<IVerticalCurveSegment>
    {
        Double StartDistanceAlong { get; set; }
        Double StartHeight { get; set; }
        Double StartGradient { get; set; }
        Double HorizontalLength { get; set; }
    }
}
