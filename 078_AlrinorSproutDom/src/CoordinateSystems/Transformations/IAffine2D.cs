namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines a two-dimensional affine transformation.
    /// </summary>
    [MetadataTypeAttribute(typeof(Affine2DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IAffine2D : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IAffine2D>
    {
        /// <summary>
        ///   Gets or sets the barycentre of the standardised coordinates.
        /// </summary>
        /// <value>The barycentre of the coordinates.</value>
        Vector2D Barycentre { get; set; }

        /// <summary>
        ///   Gets or sets the polynomial coefficients of the x component.
        /// </summary>
        /// <value>The polynomial coefficients of the x component.</value>
        Vector3D A { get; set; }

        /// <summary>
        ///   Gets or sets the polynomial coefficients of the y component.
        /// </summary>
        /// <value>The polynomial coefficients of the y component.</value>
        Vector3D B { get; set; }

        /// <summary>
        ///   Gets or sets the standard deviation of the components of the barycentre of the standardised coordinates.
        /// </summary>
        /// <value>
        ///   The standard deviation of the components of the barycentre of the standardised coordinates.
        /// </value>
        Vector2D StandardDeviationBarycentre { get; set; }

        /// <summary>
        ///   Gets or sets the standard deviation of the components of the polynomial coefficients of the x component.
        /// </summary>
        /// <value>
        ///   The standard deviation of the components of the polynomial coefficients of the x component.
        /// </value>
        Vector3D StandardDeviationA { get; set; }

        /// <summary>
        ///   Gets or sets the standard deviation of the components of the polynomial coefficients of the y component.
        /// </summary>
        /// <value>
        ///   The standard deviation of the components of the polynomial coefficients of the y component.
        /// </value>
        Vector3D StandardDeviationB { get; set; }
    }
}
