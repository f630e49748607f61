namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsProcessingResultMetadata))]
    public interface IMvsProcessingResult : IJobResult, IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<IJobResult>, IEquatable<IMvsProcessingResult>
    {
        /// <summary>
        /// Gets or sets the processing task.
        /// </summary>
        MvsProcessingTask ProcessingTask { get; set; }

        /// <summary>
        /// Gets or sets the image group.
        /// </summary>
        string ImageGroup { get; set; }

        /// <summary>
        /// Gets or sets the MVS app.
        /// </summary>
        IMvsApplication MvsApplication { get; set; }

        /// <summary>
        /// Gets or sets the dense reconstruction result.
        /// </summary>
        string DenseReconstructionResult { get; set; }

        /// <summary>
        /// Gets or sets the dense point cloud revision.
        /// </summary>
        string DensePointCloudRevision { get; set; }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        IMvsProcessingParameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets the statistics.
        /// </summary>
        IMvsProcessingStatistics Statistics { get; set; }
    }
}
