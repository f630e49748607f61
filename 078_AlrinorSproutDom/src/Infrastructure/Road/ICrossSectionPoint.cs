using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// A 2D point of a cut section with additional slope information.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionPointMetadata))]
    public interface ICrossSectionPoint : IPoint3, IMetadataProvider, IEquatable<ICrossSectionPoint>
    {
        /// <summary>
        /// Human readable name.
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// Index of the referring <see cref="ICrossSectionConstructionPoint"/>.
        /// </summary>
        /// <remarks>
        /// The referring <see cref="ICrossSectionConstructionPoint"/> is located
        /// inside the <see cref="ICrossSectionComponent.Template"/>.<see cref="ICrossSectionComponentTemplate.Points"/>-container.
        /// </remarks>
        Int32 ConstructionPointIndex { get; set; }

        /// <summary>
        /// A list of followers explains how this point behaves to the next point.
        /// </summary>
        List<ICrossSectionPointConnection> Connections { get; set; }

        /// <summary>
        /// Marks of the point in its section (centre line, maximum width).
        /// </summary>
        CrossSectionPointFlags Flags { get; set; }
    }
}
