using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// A 2D cut in transversal direction perpendicular to the alignment at assigned position and direction.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionMetadata))]
    public interface ICrossSection : Identifyable, IMetadataProvider, IEquatable<ICrossSection>
    {
        /// <summary>
        /// Human readable name of this cross section.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// A description of this surface element.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Date/time when this cross section was created.
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// The distance from the start of the linear referencing alignment.
        /// </summary>
        Double DistanceAlong { get; set; }

        /// <summary>
        /// The alignment where this cross section is located along.
        /// </summary>
        IAlignment LocatedAlong { get; set; }

        /// <summary>
        /// The vector origin of this cross section in 3D world space.
        /// </summary>
        Vector3D PointAlong { get; set; }

        /// <summary>
        /// The cross section components.
        /// </summary>
        List<ICrossSectionComponent> Components { get; }

        /// <summary>
        /// Ensures a 2D tangential stringline connection between this and an possible next <see cref="ICrossSection"/>.
        /// </summary>
        bool StringlineContinuity { get; set; }
    }
}
