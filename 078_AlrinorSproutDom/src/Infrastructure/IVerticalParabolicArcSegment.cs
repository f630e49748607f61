using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// A parabolic transition curve joining two road alignment
    /// segments having different gradients.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalParabolicArcSegmentMetadata))]
    public interface IVerticalParabolicArcSegment : IVerticalCurveSegment,
                                                    IMetadataProvider,
                                                    IEquatable<
                                                        IVerticalParabolicArcSegment>
    {
        Double K { get; set; }
    }
}
