namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines a three-dimensional affine collocation transformation.
    /// </summary>
    [MetadataTypeAttribute(typeof(AffineCollocation3DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IAffineCollocation3D : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IAffineCollocation3D>
    {
        /// <summary>
        /// Gets or sets the reference height kind used.
        /// </summary>
        /// <value>The reference height kind used.</value>
        HeightKind HeightKind { get; set; }

        /// <summary>
        /// Gets or sets the latitude value of the reference origin.
        /// </summary>
        /// <value>The latitude value of the reference origin.</value>
        double Phi0 { get; set; }

        /// <summary>
        /// Gets or sets the longitude value of the reference origin.
        /// </summary>
        /// <value>The longitude value of the reference origin.</value>
        double Lambda0 { get; set; }

        /// <summary>
        /// Gets or sets the translation, a 3-dimensional vector.
        /// </summary>
        /// <value>The translation, a 3-dimensional vector.</value>
        Vector3D Translation { get; set; }

        /// <summary>
        /// Gets or set the matrix of polynomial coefficients for a 3-dimensional coordinate.
        /// </summary>
        /// <value>A - The matrix of polynomial coefficients for a 3-dimensional coordinate.</value>
        Matrix3D A { get; set; }

        /// <summary>
        /// Gets or sets the vector of polynomial coefficients for a 3-dimensional coordinate.
        /// </summary>
        /// <value>The vector of polynomial coefficients for a 3-dimensional coordinate.</value>
        Vector3D B { get; set; }

        /// <summary>
        /// Gets or sets the precision of the position (standard deviation of unit weight times the vertical ppm).
        /// </summary>
        /// <value>The precision of the position (standard deviation of unit weight times the vertical ppm).</value>
        double SigPosition { get; set; }

        /// <summary>
        /// Gets or sets the precision of the height (standard deviation of unit weight).
        /// </summary>
        /// <value>The precision of the height (standard deviation of unit weight).</value>
        double SigHeight { get; set; }

        /// <summary>
        /// Gets or sets the characteristic distance. This is the distance between the most North point and the most South point.
        /// </summary>
        /// <value>The characteristoc distance.</value>
        double CharacteristicDistance { get; set; }

        /// <summary>
        /// Gets or sets the amount of observations.
        /// </summary>
        /// <value>The amount of observations.</value>
        int ObservationCount { get; set; }

        /// <summary>
        /// Gets or sets the amount of position observations.
        /// </summary>
        /// <value>The amount of position observations.</value>
        int PositionCount { get; set; }
    }
}
