using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Represents a construction point.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionConstructionPointMetadata))]
    public interface ICrossSectionConstructionPoint : IMetadataProvider, IEquatable<ICrossSectionConstructionPoint>
    {
        /// <summary>
        /// Human readable name.
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// Human readable description.
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// Planar construction point position.
        /// </summary>
        Vector2D Position { get; set; }

        /// <summary>
        /// Horizontal slope between current and next <see cref="ICrossSectionConstructionPoint"/>.
        /// </summary>
        Double Slope { get; set; }

        /// <summary>
        /// Cut slope between current and next <see cref="ICrossSectionConstructionPoint"/>.
        /// </summary>
        Double CutSlope { get; set; }

        /// <summary>
        /// Fill slope between current and next <see cref="ICrossSectionConstructionPoint"/>.
        /// </summary>
        Double FillSlope { get; set; }
    }
}
