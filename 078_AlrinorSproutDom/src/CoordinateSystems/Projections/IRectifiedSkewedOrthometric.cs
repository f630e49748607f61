namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines a rectified skewed orthomorphic (RSO) projection.
    /// </summary>
    [MetadataTypeAttribute(typeof(RectifiedSkewedOrthometricMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IRectifiedSkewedOrthometric : IMetadataProvider, IEquatable<IRectifiedSkewedOrthometric>
    {
        /// <summary>
        ///   Gets or sets the easting coordinate at the projection origin in metres.
        /// </summary>
        /// <value>The easting coordinate at the projection origin in metres.</value>
        double FalseE { get; set; }

        /// <summary>
        ///   Gets or sets the northing coordinate at the projection origin in metres.
        /// </summary>
        /// <value>The northing coordinate at the projection origin in metres.</value>
        double FalseN { get; set; }

        /// <summary>
        ///   Gets or sets the latitude of the projection origin in radians.
        /// </summary>
        /// <value>The latitude of the projection origin in radians.</value>
        double Phi0 { get; set; }

        /// <summary>
        ///   Gets or sets the longitude of the projection origin in radians.
        /// </summary>
        /// <value>The longitude of the projection origin in radians.</value>
        double Lambda0 { get; set; }

        /// <summary>
        ///   Gets or sets the scale at the projection origin.
        /// </summary>
        /// <value>The scale at the projection origin.</value>
        double Scale { get; set; }

        /// <summary>
        ///   Gets or sets the rotation of the "z-axis" of projection coordinate system in radians.
        /// </summary>
        /// <value>The rotation of the "z-axis" of projection coordinate system in radians.</value>
        double Angle { get; set; }

        /// <summary>
        ///   Gets or sets the unit kind of the angle of the "z-axis".
        /// </summary>
        /// <value>The unit kind of the angle of the "z-axis".</value>
        AngleKind AngleKind { get; set; }

        /// <summary>
        ///   Gets or sets the value indicating whether this instance is rectified.
        /// </summary>
        /// <value>A value indicating whether this projection is rectified.</value>
        /// <remarks>
        ///   A rectified skewed orthomorphic projection is rectified if its scale is constant for any direction at any point.
        /// </remarks>
        bool Rectify { get; set; }
    }
}
