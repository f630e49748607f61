namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines a Transverse Mercator projection.
    /// </summary>
    [MetadataTypeAttribute(typeof(TransverseMercatorMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface ITransverseMercator : IMetadataProvider,  IEquatable<ITransverseMercator>
    {
        /// <summary>
        ///   Gets or sets the easting coordinate at the origin of this projection in metres.
        /// </summary>
        /// <value>
        ///   The easting coordinate at the origin of this projection in metres.
        /// </value>
        double FalseE { get; set; }

        /// <summary>
        ///   Gets or sets the northing coordinate at the origin of this projection in metres.
        /// </summary>
        /// <value>
        ///   The northing coordinate at the origin of this projection in metres.
        /// </value>
        double FalseN { get; set; }

        /// <summary>
        ///   Gets or sets the latitude of the origin of this projection in radians.
        /// </summary>
        /// <value>The latitude of the origin of this projection in radians.</value>
        double Phi0 { get; set; }

        /// <summary>
        ///   Gets or sets the longitude of the origin of this projection in radians.
        /// </summary>
        /// <value>The longitude of the origin of this projection in radians.</value>
        double Lambda0 { get; set; }

        /// <summary>
        ///   Gets or sets the scale at the origin of this projection.
        /// </summary>
        /// <value>The scale at the origin of this projection.</value>
        double Scale { get; set; }

        /// <summary>
        ///   Gets or sets the width of a zone in radians.
        /// </summary>
        /// <value>The width of a zone in radians.</value>
        double ZoneWidth { get; set; }
    }
}
