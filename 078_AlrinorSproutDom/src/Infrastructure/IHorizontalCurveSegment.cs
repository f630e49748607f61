using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(HorizontalCurveSegmentMetadata))]
    public interface IHorizontalCurveSegment : IMetadataProvider, IEquatable<IHorizontalCurveSegment>
    {
        ICurve Shape { get; set; }
    }
}
