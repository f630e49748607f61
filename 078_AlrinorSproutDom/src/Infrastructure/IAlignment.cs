namespace Alrinor.Sprout.Dom.Infrastructure
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AlignmentMetadata))]
    public interface IAlignment : IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<IAlignment>
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the alignment flags.
        /// </summary>
        AlignmentFlags AlignmentFlags { get; set; }

        /// <summary>
        /// Gets or sets the start distance along.
        /// </summary>
        double StartDistanceAlong { get; set; }

        /// <summary>
        /// Gets or sets the station equations.
        /// </summary>
        /// <remarks>
        /// This fakes classic alignment station equations obtained by definition of a measurement stationing. This approach overrides calculated alignment distances along for a position calculation.
        /// </remarks>
        List<IStationEquation> StationEquations { get; set; }

        /// <summary>
        /// Gets or sets the horizontal.
        /// </summary>
        IHorizontalAlignment Horizontal { get; set; }

        /// <summary>
        /// Gets or sets the vertical.
        /// </summary>
        IVerticalAlignment Vertical { get; set; }

        /// <summary>
        /// Gets or sets the alignment3 d.
        /// </summary>
        IAlignment3D Alignment3D { get; set; }

    }

}
