using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(SurfaceElementMetadata))]
    public interface ISurfaceElement : Identifyable, IMetadataProvider, IEquatable<ISurfaceElement>, IStyleable
    {
        String Name { get; set; }
        String Description { get; set; }
        IAlignment LocatedBy { get; set; }
        String Surface { get; set; }
        Polygon Boundary { get; set; }
        IFeatureStylePicker StylePicker { get; set; }
        IFeatureStyle Style { get; set; }
        ILayer Layer { get; set; }
    }
}
