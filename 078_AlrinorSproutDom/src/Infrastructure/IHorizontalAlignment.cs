using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(HorizontalAlignmentMetadata))]
    public interface IHorizontalAlignment : IMetadataProvider, IEquatable<IHorizontalAlignment>
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime DateTime { get; set; }
        AlignmentState State { get; set; }
        ICurve Shape { get; set; }
        Matrix4D Transform { get; set; }
        List<IHorizontalAlignmentSegment> Segments { get; }
    }
}
