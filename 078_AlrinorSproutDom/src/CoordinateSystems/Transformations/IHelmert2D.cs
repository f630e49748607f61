namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines a two-dimensional Helmert transformation.
    /// </summary>
    /// <remarks>
    ///   This transformation is derived from a rigorous similarity that has seven parameters. For the two-dimensional
    ///   transformation usually the X and Y axis are used, but the vertical axis is also possible. The derived 2D
    ///   Helmert transformation has four parameters:
    ///   - Translation of X in X
    ///   - Translation of Y in Y
    ///   - Rotation (between X and Y axis)
    ///   - Scale factor
    ///
    ///   Reference: Alrinor's Reference Book 12 edition 1.0
    /// </remarks>
    [MetadataTypeAttribute(typeof(Helmert2DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IHelmert2D : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IHelmert2D>
    {
        /// <summary>
        /// Gets or sets the transformation model kind.
        /// </summary>
        /// <value>The transformation model kind.</value>
        /// <remarks>
        /// If the value is <see cref="TransformationModelKind.Undefined"/>, then the transformation is not suitable for
        /// <see cref="OnestepTransformation"/> creation.
        /// </remarks>
        TransformationModelKind ModelKind { get; set; }

        /// <summary>
        /// Gets or sets the origin of the rotation, which is the centre being (0, 0).
        /// </summary>
        /// <value>The origin of the rotation in the source coordinate system.</value>
        Vector2D RotationOrigin { get; set; }

        /// <summary>
        /// Gets or sets the rotation angle in radians.
        /// </summary>
        /// <value>The rotation angle in radians.</value>
        double Rotation { get; set; }

        /// <summary>
        /// Gets or sets the shift after rotation.
        /// </summary>
        /// <value>The shift after rotation.</value>
        Vector2D Shift { get; set; }

        /// <summary>
        /// Gets or sets the scaling factor.
        /// </summary>
        /// <value>The scaling factor.</value>
        double Scale { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the rotation origin.
        /// </summary>
        /// <value>The standard deviation of the rotation origin.</value>
        Vector2D StandardDeviationRotationOrigin { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the rotation angle.
        /// </summary>
        /// <value>The standard deviation of the rotation angle.</value>
        double StandardDeviationRotation { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the shift.
        /// </summary>
        /// <value>The standard deviation of the shift.</value>
        Vector2D StandardDeviationShift { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the scale.
        /// </summary>
        /// <value>The standard deviation of the scale.</value>
        double StandardDeviationScale { get; set; }
    }
}
