using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Set of elements making up a road.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadMetadata))]
    public interface IRoad : IFacilityPart, IMetadataProvider, IEquatable<IRoad>
    {
        /// <summary>
        /// The main alignment of this road, referred to as centerline in the road trade.
        /// </summary>
        IAlignment Centerline { get; set; }

        /// <summary>
        /// All <see cref="IAlignment"/> allocated to this road.
        /// </summary>
        /// <remarks>
        /// This container has to be filled beginning with the centerline.
        /// </remarks>
        List<IAlignment> Alignments { get; }

        /// <summary>
        /// All <see cref="IRoadElement"/> making up this road.
        /// </summary>
        List<IRoadElement> RoadElements { get; }

        /// <summary>
        /// All alignments that are string lines.
        /// </summary>
        List<IAlignment> StringLines { get; }

        /// <summary>
        /// Container for surafces used within this road.
        /// </summary>
        List<string> Surfaces { get; }

        List<ICrossSection> CrossSections { get; }
    }
}
