namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for imagingsettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(ImagingSettingsMetadata))]    
    public interface IImagingSettings : IMetadataProvider, IEquatable<IImagingSettings>
    {
        /// <summary>
        /// Property for ImagingSettingsProcessingMode.
        /// </summary>
        ProcessingMode SfmProcessingMode { get; set; }
        /// <summary>
        /// Property for Resolution.
        /// </summary>
        Resolution Resolution { get; set; }
        /// <summary>
        /// Property for CameraDistortionModel.
        /// </summary>
        CameraDistortionModel CameraDistortionModel { get; set; }
        /// <summary>
        /// Property for Calibration.
        /// </summary>
        CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode { get; set; }
        /// <summary>
        /// Property for FeatureGeneration.
        /// </summary>
        FeatureGenerationKind FeatureGenerationKind { get; set; }
        /// <summary>
        /// Property for CameraPoseSigma.
        /// </summary>
        double CameraPoseSigma { get; set; }
        /// <summary>
        /// Property for 2DGroundControlPointSigma.
        /// </summary>
        double GroundControlPointSigma2D { get; set; }
        /// <summary>
        /// Property for 1DGroundControlPointSigma.
        /// </summary>
        double GroundControlPointSigma1D { get; set; }
        /// <summary>
        /// Property for GroundControlPointImageSigma.
        /// </summary>
        double GroundControlPointImageSigma { get; set; }
        /// <summary>
        /// Property for MaxAccuracy3D.
        /// </summary>
        double MaxAccuracy3D { get; set; }
        /// <summary>
        /// Property for APrioriSigmaFilterThreshold.
        /// </summary>
        double APrioriSigmaFilterThreshold { get; set; }
        /// <summary>
        /// Property for NumberOfObservationsFilterThreshold.
        /// </summary>
        int NumberOfObservationsFilterThreshold { get; set; }
        /// <summary>
        /// Property for OrthophotoProcessingMode.
        /// </summary>
        ProcessingMode OrthophotoProcessingMode { get; set; }
        /// <summary>
        /// Property for OrthophotoSampling.
        /// </summary>
        double OrthophotoSampling { get; set; }
        /// <summary>
        /// Property for DSMTriangleSize.
        /// </summary>
        DSMTriangleSize DSMTriangleSize { get; set; }
        /// <summary>
        /// Property for RMSEastingError.
        /// </summary>
        double RMSEastingError { get; set; }
        /// <summary>
        /// Property for RMSNorthingError.
        /// </summary>
        double RMSNorthingError { get; set; }
        /// <summary>
        /// Property for RMSHorizontalError.
        /// </summary>
        double RMSHorizontalError { get; set; }
        /// <summary>
        /// Property for RMSHeightError.
        /// </summary>
        double RMSHeightError { get; set; }
        /// <summary>
        /// Property for StoreResultsImmediately.
        /// </summary>
        bool StoreResultsImmediately { get; set; }
        /// <summary>
        /// Property for VisualisationThresholds.
        /// </summary>
        double AbsoluteErrorEllipseVisualisationScaleFactor { get; set; }
        /// <summary>
        /// Property for VisualisationThresholds.
        /// </summary>
        double VisualisationThreshold { get; set; }
    }
}
