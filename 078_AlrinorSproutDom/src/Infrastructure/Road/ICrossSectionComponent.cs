using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// A cut section body component.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionComponentMetadata))]
    public interface ICrossSectionComponent : IMetadataProvider, IEquatable<ICrossSectionComponent>
    {
        /// <summary>
        /// The blueprint template of this <see cref="ICrossSectionComponent"/>.
        /// </summary>
        ICrossSectionComponentTemplate Template { get; set; }

        /// <summary>
        /// Rererence to the <see cref="IRoadElement"/>.
        /// </summary>
        IRoadElement RoadElement { get; set; }

        /// <summary>
        /// Pass state of the <see cref="IRoadElement"/> at the time of creating.
        /// </summary>
        AlignmentState State { get; set; }

        /// <summary>
        /// Side where the <see cref="ICrossSectionComponent"/> is placed.
        /// </summary>
        SideOfAlignment Side { get; set; }

        /// <summary>
        /// The relative position to the construction alignment.
        /// </summary>
        Int32 SidePosition { get; set; }

        /// <summary>
        /// A collection of <see cref="ICrossSectionPoint">points</see>.
        /// </summary>
        List<ICrossSectionPoint> Points { get; }
    }
}
