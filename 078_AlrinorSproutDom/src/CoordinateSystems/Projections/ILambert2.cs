using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using MetadataType = Projections.Lambert2Metadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ILambert2 : IMetadataProvider, System.IEquatable<ILambert2>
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
        double Phi0
        {
            get;
            set;
        }
        double Phi1
        {
            get;
            set;
        }
        double Phi2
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
