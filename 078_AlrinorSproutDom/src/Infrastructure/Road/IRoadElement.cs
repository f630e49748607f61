using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// An element making up a road.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadElementMetadata))]
    public interface IRoadElement : ISurfaceElement, IMetadataProvider, IEquatable<IRoadElement>
    {
        /// <summary>
        /// Set of flags describing behaviour of this <see cref="IRoadElement"/>.
        /// </summary>
        RoadElementFlags RoadElementFlags { get; set; }

        List<IRoadElementComponent> Components { get; }
    }
}
