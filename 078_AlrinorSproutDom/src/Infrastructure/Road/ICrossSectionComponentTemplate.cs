using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Template for surface-body building cross section components.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionComponentTemplateMetadata))]
    public interface ICrossSectionComponentTemplate : Identifyable, IMetadataProvider, IEquatable<ICrossSectionComponentTemplate>
    {
        /// <summary>
        /// A human-readable name of this <see cref="ICrossSectionComponentTemplate"/>.
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// A human-readable description of this <see cref="ICrossSectionComponentTemplate"/>.
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// Material name of this <see cref="ICrossSectionComponentTemplate"/>.
        /// </summary>
        String Material { get; set; }

        /// <summary>
        /// Vertical origin.
        /// </summary>
        Double VerticalOrigin { get; set; }

        /// <summary>
        /// A set of <see cref="ICrossSectionConstructionPoint"/>.
        /// </summary>
        List<ICrossSectionConstructionPoint> Points { get; }
    }
}
