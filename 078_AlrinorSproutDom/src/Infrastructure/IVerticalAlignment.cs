using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalAlignmentMetadata))]
    public interface IVerticalAlignment : IMetadataProvider, IEquatable<IVerticalAlignment>
    {
        String Name { get; set; }
        String Description { get; set; }
        DateTime DateTime { get; set; }
        AlignmentState State { get; set; }
        Double AlignmentOffset { get; set; }
        IHorizontalAlignment MeasuredAlong { get; set; }
        ICurve Shape { get; set; }
        List<IVerticalAlignmentSegment> Segments { get; }
    }
}
