namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StereoPairMetadata))]
    public interface IStereoPair : IMetadataProvider, IEquatable<IStereoPair>
    {
        /// <summary>
        /// Gets or sets the technical point.
        /// </summary>
        ITechnicalPoint TechnicalPoint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Gets the stereo pair observations.
        /// </summary>
        List<IImageObservation> ImageObservations { get; }

        /// <summary>
        /// Gets or sets the control point error.
        /// </summary>
        Vector3D ControlPointError { get; set; }

        /// <summary>
        /// Gets or sets the mean reprojection error.
        /// </summary>
        double MeanReprojectionError { get; set; }
    }
}
