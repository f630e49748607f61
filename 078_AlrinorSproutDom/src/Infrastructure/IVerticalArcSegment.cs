using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalArcSegmentMetadata))]
    public interface IVerticalArcSegment : IVerticalCurveSegment, IMetadataProvider, IEquatable<IVerticalArcSegment>
    {
        Double Radius { get; set; }
    }
}
