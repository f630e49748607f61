using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using MetadataType = CoordinateSystems.EllipsoidMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface IEllipsoid : IMetadataProvider, System.IEquatable<IEllipsoid>
    {
        /// <summary>
        /// Ellipsoid name
        /// </summary>
        string Name
        {
            get;
            set;
        }

        double SemiMajorAxis
        {
            get;
            set;
        }

        double Flattening
        {
            get;
            set;
        }
    }
}
