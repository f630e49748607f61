namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsProcessingParameterMetadata))]
    public interface IMvsProcessingParameter : IMetadataProvider, IEquatable<IMvsProcessingParameter>
    {
        /// <summary>
        /// Gets or sets the processing mode used during SfM.
        /// </summary>
        ProcessingMode SfmProcessingMode { get; set; }

        /// <summary>
        /// Gets or sets the image processing resolution.
        /// </summary>
        Resolution Resolution { get; set; }

        /// <summary>
        /// Gets or sets the mode of the dense reconstruction parameter.
        /// </summary>
        DenseReconstructionMode DenseReconstructionMode { get; set; }

        /// <summary>
        /// Gets or sets the SfM device.
        /// </summary>
        DeviceKind SFMDevice { get; set; }

        /// <summary>
        /// Gets or sets the SGM device.
        /// </summary>
        DeviceKind SGMDevice { get; set; }

        /// <summary>
        /// Gets or sets the feature generation mode.
        /// </summary>
        FeatureGenerationKind FeatureGenerationKind { get; set; }

        /// <summary>
        /// Gets or sets the sigma value for aggregation of camera poses when doing bundle adjustment.
        /// </summary>
        double CameraPoseSigma { get; set; }

        /// <summary>
        /// Gets or sets the ground control point sigma in 2D space.
        /// </summary>
        double GroundControlPointSigma2D { get; set; }

        /// <summary>
        /// Gets or sets the ground control point sigma in 1D space.
        /// </summary>
        double GroundControlPointSigma1D { get; set; }

        /// <summary>
        /// Gets or sets the ground control point reprojection error sigma.
        /// </summary>
        double GroundControlPointImageSigma { get; set; }

        /// <summary>
        /// Gets or sets the threshold for min/max outlier filtering of the tie points a priori sigma.
        /// </summary>
        double APrioriSigmaFilterThreshold { get; set; }

        /// <summary>
        /// Gets or sets the threshold for min/max outlier filtering of the number of observations per tie point.
        /// </summary>
        int NumberOfObservationsFilterThreshold { get; set; }

        /// <summary>
        /// Gets or sets the distortion mode.
        /// </summary>
        CameraDistortionModel CameraDistortionModel { get; set; }

        /// <summary>
        /// Gets or sets the type of <see cref="CameraIntrinsicCalibrationMode"/> to be used during Camera calibration.
        /// </summary>
        CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode { get; set; }

        /// <summary>
        /// Gets or sets the parameter that controls whether precise or fast processing mode is used for orthophoto creation.
        /// </summary>
        ProcessingMode OrthophotoProcessingMode { get; set; }

        /// <summary>
        /// Gets or sets the ortho photo sampling.
        /// </summary>
        double OrthophotoSampling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ortho photo remove unsupported areas].
        /// </summary>
        bool OrthophotoRemoveUnsupportedAreas { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ortho photo memory optimization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ortho photo memory optimization]; otherwise, <c>false</c>.
        /// </value>
        bool OrthophotoMemoryOptimization { get; set; }

        /// <summary>
        /// Gets or sets the size of the DSM triangle.
        /// </summary>
        DSMTriangleSize DSMTriangleSize { get; set; }

        /// <summary>
        /// Gets or sets the DSM sampling.
        /// </summary>
        double MeshSampling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance [ortho photo remove uncentain faces].
        /// </summary>
        bool MeshRemoveUncertainFaces { get; set; }

        /// <summary>
        /// Gets or sets the DSM extraction radius.
        /// </summary>
        double MeshExtractionRadius { get; set; }

        /// <summary>
        /// Gets or sets the maximum size of the triangle.
        /// </summary>
        double MeshMaxTriangleArea { get; set; }

        /// <summary>
        /// Gets or sets the length of the maximum triangle side.
        /// </summary>
        double MeshMaxTriangleSide { get; set; }

        /// <summary>
        /// Breif description:
        /// 
        /// Cloud = moderate quality, rectangular pattern.
        /// 
        /// DEM = high accuracy, hexagonal basic pattern.
        /// 
        /// Gets or sets the mesh vertex creation strategy.
        /// </summary>
        VertexCreationStrategy MeshVertexCreationStrategy { get; set; }

        /// <summary>
        /// Gets or sets the mesh refine target triangle distance.
        /// </summary>
        double MeshRefineTargetFaceDistance { get; set; }

        /// <summary>
        /// Gets or sets the mesh refine target triangle area.
        /// </summary>
        double MeshRefineTargetFaceArea { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether mesh genertion uses AdditionalInitializationPoints for speedup.
        /// </summary>
        bool MeshUseAdditionalInitializationPoints { get; set; }

        /// <summary>
        /// Not used.
        /// </summary>
        bool ExtendedOutput { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save dense reprojection].
        /// </summary>
        bool SaveDenseReprojection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save GCP visualisation].
        /// </summary>
        bool SaveGCPVisualisation { get; set; }
    }
}
