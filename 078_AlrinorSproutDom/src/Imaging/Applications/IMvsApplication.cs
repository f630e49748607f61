namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsApplicationMetadata))]
    public interface IMvsApplication : IApplication, IMetadataProvider, IEquatable<IApplication>, IEquatable<IMvsApplication>
    {
        /// <summary>
        /// Gets or sets the orientation result.
        /// </summary>
        string OrientationResult { get; set; }

        /// <summary>
        /// Gets or sets the orientation quality.
        /// </summary>
        double OrientationQuality { get; set; }

        /// <summary>
        /// Gets or sets the sparse point cloud.
        /// </summary>
        IScan SparsePointCloud { get; set; }

        /// <summary>
        /// Gets or sets the dense point cloud.
        /// </summary>
        IScan DensePointCloud { get; set; }

                /// <summary>
        /// Gets or sets the orthophoto.
        /// </summary>
        IGeoreferencedImage Orthophoto { get; set; }

        /// <summary>
        /// Gets or sets the DSM.
        /// </summary>
        ISurface DSM { get; set; }

        /// <summary>
        /// Gets or sets the ground control points defined by user.
        /// </summary>
        List<IStereoPair> GroundControlPoints { get; set; }

        /// <summary>
        /// Gets or sets the ground control point results.
        /// </summary>
        List<IStereoPair> GroundControlPointsResult { get; set; }

        /// <summary>
        /// Gets or sets the verification ground control points defined by user only. Not used for bundle adjustment.
        /// </summary>
        List<IStereoPair> VerificationGroundControlPoints { get; set; }

        /// <summary>
        /// Gets or sets the verification ground control point results.
        /// </summary>
        List<IStereoPair> VerificationGroundControlPointsResult { get; set; }
    }
}
