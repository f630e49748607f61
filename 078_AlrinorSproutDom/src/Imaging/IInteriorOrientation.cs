namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(InteriorOrientationMetadata))]
    public interface IInteriorOrientation : IMetadataProvider, IEquatable<IInteriorOrientation>
    {
        /// <summary>
        /// Gets or sets the principal point.
        /// </summary>
        /// <remarks>
        /// The principal point is origin of the transformation from the frame sensor coordinate system to the camera reference system.
        /// </remarks>
        Vector2D PrincipalPoint { get; set; }

        /// <summary>
        /// Gets or sets the cross hair.
        /// </summary>
        /// <remarks>
        /// The cross hair defines the plane shown to the user when he triangulates features in several images located on the ground.
        /// </remarks>
        Vector2D CrossHair { get; set; }

        /// <summary>
        /// Gets or sets the focal length.
        /// </summary>
        /// <value>
        /// The focal length.
        /// </value>
        double FocalLength { get; set; }

        /// <summary>
        /// Gets or sets the camera calibration.
        /// </summary>
        /// <value>
        /// The camera calibration.
        /// </value>
        ICameraCalibration CameraCalibration { get; set; }
    }
}
