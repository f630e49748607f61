using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// A road element component describes chainages, transition metadata, etc. with regard to the road element.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadElementComponentMetadata))]
    public interface IRoadElementComponent : IMetadataProvider, IEquatable<IRoadElementComponent>
    {
        /// <summary>
        /// Set of flags describing behaviour of this <see cref="IRoadElementComponent"/>.
        /// </summary>
        RoadElementComponentFlags RoadElementComponentFlags { get; set; }

        IFeature Feature { get; set; }
    }
}
