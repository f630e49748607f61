using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using MetadataType = Projections.MercatorMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface IMercator : IMetadataProvider, System.IEquatable<IMercator>
    {
        double FalseE
        {
            get;
            set;
        }
        double FalseN
        {
            get;
            set;
        }
        double Lambda0
        {
            get;
            set;
        }
    }
}
