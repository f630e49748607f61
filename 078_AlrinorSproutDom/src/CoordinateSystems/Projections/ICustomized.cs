using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using MetadataType = Projections.CustomizedMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICustomized : IMetadataProvider, System.IEquatable<ICustomized>
    {
        /// <summary>
        /// Name of customized projecton kind.
        /// </summary>
        CustomizedProjectionKind ProjectionKind
        {
            get;
            set;
        }

    }
}
