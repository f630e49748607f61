namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines an one-dimensional approximation transformation.
    /// </summary>
    [MetadataTypeAttribute(typeof(Approx1DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IApprox1D : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IApprox1D>
    {
        /// <summary>
        /// Gets or sets the reference height kind used.
        /// </summary>
        /// <value>The reference height kind used.</value>
        HeightKind HeightKind { get; set; }

        /// <summary>
        /// Gets or sets the barycentre of the standardised coordinates.
        /// </summary>
        /// <value>The barycentre of the coordinates.</value>
        Vector2D Barycentre { get; set; }

        /// <summary>
        /// Gets or sets the polynomial coefficient A in Z = A + f(X, Y) * B + g(X, Y) * C.
        /// </summary>
        /// <value>A in Z = A + f(X, Y) * B + g(X, Y) * C.</value>
        double A { get; set; }

        /// <summary>
        /// Gets or sets the polynomial coefficient B in Z = A + f(X, Y) * B + g(X, Y) * C.
        /// </summary>
        /// <value>B in Z = A + f(X, Y) * B + g(X, Y) * C.</value>
        double B { get; set; }

        /// <summary>
        /// Gets or sets the polynomial coefficient C in Z = A + f(X, Y) * B + g(X, Y) * C.
        /// </summary>
        /// <value>C in Z = A + f(X, Y) * B + g(X, Y) * C.</value>
        double C { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the components of the barycentre of the standardised coordinates.
        /// </summary>
        /// <value>The standard deviations of the components of the barycentre of the standardised coordinates.</value>
        Vector2D StandardDeviationBarycentre { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the polynomial coefficient A.
        /// </summary>
        /// <value>The standard deviation of the polynomial coefficient A.</value>
        double StandardDeviationA { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the polynomial coefficient B.
        /// </summary>
        /// <value>The standard deviation of the polynomial coefficient B.</value>
        double StandardDeviationB { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the polynomial coefficient C.
        /// </summary>
        /// <value>The standard deviation of the polynomial coefficient C.</value>
        double StandardDeviationC { get; set; }
    }
}
