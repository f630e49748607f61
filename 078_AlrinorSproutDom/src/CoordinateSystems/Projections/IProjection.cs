using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using MetadataType = Projections.ProjectionMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface IProjection : IMetadataProvider, System.IEquatable<IProjection>
    {
        /// <summary>
        /// Name of projection
        /// </summary>
        String Name
        {
            get;
            set;
        }
        /// <summary>
        /// Projection parameter.
        /// </summary>
        IProjectionParam ProjectionParam
        {
            get;
            set;
        }
    }
}
