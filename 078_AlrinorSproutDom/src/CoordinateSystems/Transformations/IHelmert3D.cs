namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines a three-dimensional Helmert transformation.
    /// </summary>
    /// <remarks>
    ///   Reference: Alrinor's Reference Book 12 edition 1.0
    /// </remarks>
    [MetadataTypeAttribute(typeof(Helmert3DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IHelmert3D : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IHelmert3D>
    {
        /// <summary>
        /// Gets or sets the Helmert transformation model kind.
        /// </summary>
        /// <value>The Helmert transformation model kind.</value>
        TransformationModelKind ModelKind { get; set; }

        /// <summary>
        /// Gets or sets the reference height kind used.
        /// </summary>
        /// <value>The reference height kind used.</value>
        HeightKind HeightKind { get; set; }

        /// <summary>
        /// Gets or sets the origin of the rotation, which is the centre being (0, 0, 0).
        /// </summary>
        /// <value>The origin of the rotation in the source coordinate system.</value>
        Vector3D RotationOrigin { get; set; }

        /// <summary>
        /// Gets or sets the rotation angles in radians.
        /// </summary>
        /// <value>The rotation angles in radians.</value>
        Vector3D Rotation { get; set; }

        /// <summary>
        /// Gets or sets the shift after rotation.
        /// </summary>
        /// <value>The shift after rotation.</value>
        Vector3D Shift { get; set; }

        /// <summary>
        /// Gets or sets the scaling factor.
        /// </summary>
        /// <value>The scaling factor.</value>
        double Scale { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the rotation origin.
        /// </summary>
        /// <value>The standard deviation of the rotation origin.</value>
        Vector3D StandardDeviationRotationOrigin { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the rotation angles.
        /// </summary>
        /// <value>The standard deviation of the rotation angles.</value>
        Vector3D StandardDeviationRotation { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the shift.
        /// </summary>
        /// <value>The standard deviation of the shift.</value>
        Vector3D StandardDeviationShift { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation of the scale.
        /// </summary>
        /// <value>The standard deviation of the scale.</value>
        double StandardDeviationScale { get; set; }
    }
}
