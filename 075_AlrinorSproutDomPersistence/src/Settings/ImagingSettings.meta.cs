namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>Metadata for the imaging settings</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
#pragma warning disable RCS1090
    [Serializable]
    public sealed class ImagingSettingsMetadata : MetadataObject
#pragma warning restore RCS1090
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static readonly EqualsBuilder<IImagingSettings> EqualsBuilder =
            new EqualsBuilder<IImagingSettings>()
              .Include(imaging => imaging.SfmProcessingMode)
              .Include(imaging => imaging.Resolution)
              .Include(imaging => imaging.CameraDistortionModel)
              .Include(imaging => imaging.CameraIntrinsicCalibrationMode)
              .Include(imaging => imaging.FeatureGenerationKind)
              .Include(imaging => imaging.CameraPoseSigma)
              .Include(imaging => imaging.GroundControlPointSigma2D)
              .Include(imaging => imaging.GroundControlPointSigma1D)
              .Include(imaging => imaging.GroundControlPointImageSigma)
              .Include(imaging => imaging.MaxAccuracy3D)
              .Include(imaging => imaging.APrioriSigmaFilterThreshold)
              .Include(imaging => imaging.NumberOfObservationsFilterThreshold)
              .Include(imaging => imaging.OrthophotoProcessingMode)
              .Include(imaging => imaging.OrthophotoSampling)
              .Include(imaging => imaging.DSMTriangleSize)
              .Include(imaging => imaging.RMSEastingError)
              .Include(imaging => imaging.RMSNorthingError)
              .Include(imaging => imaging.RMSHorizontalError)
              .Include(imaging => imaging.RMSHeightError)
              .Include(imaging => imaging.StoreResultsImmediately)
              .Include(imaging => imaging.AbsoluteErrorEllipseVisualisationScaleFactor)
              .Include(imaging => imaging.VisualisationThreshold)
              .Compile();

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc />
        public override Type DomType => typeof(ImagingSettings);

        /// <inheritdoc />
        public override Type InterfaceType => typeof(IImagingSettings);

        public static bool AreEqual(IImagingSettings a, IImagingSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IImagingSettings, b as IImagingSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    nameof(IImagingSettings.SfmProcessingMode),

                    new PropertyMetadata<IImagingSettings, ProcessingMode>(nameof(IImagingSettings.SfmProcessingMode), default, CheckedConstraints<ProcessingMode>.Empty, EnforcedConstraints<ProcessingMode>.Empty)
                },
                {
                    nameof(IImagingSettings.Resolution),

                    new PropertyMetadata<IImagingSettings, Resolution>(nameof(IImagingSettings.Resolution), default, CheckedConstraints<Resolution>.Empty, EnforcedConstraints<Resolution>.Empty)
                },
                {
                    nameof(IImagingSettings.CameraDistortionModel),

                    new PropertyMetadata<IImagingSettings, CameraDistortionModel>(nameof(IImagingSettings.CameraDistortionModel), default, CheckedConstraints<CameraDistortionModel>.Empty, EnforcedConstraints<CameraDistortionModel>.Empty)
                },
                {
                    nameof(IImagingSettings.CameraIntrinsicCalibrationMode),

                    new PropertyMetadata<IImagingSettings, CameraIntrinsicCalibrationMode>(nameof(IImagingSettings.CameraIntrinsicCalibrationMode), default, CheckedConstraints<CameraIntrinsicCalibrationMode>.Empty, EnforcedConstraints<CameraIntrinsicCalibrationMode>.Empty)
                },
                {
                    nameof(IImagingSettings.FeatureGenerationKind),

                    new PropertyMetadata<IImagingSettings, FeatureGenerationKind>(nameof(IImagingSettings.FeatureGenerationKind), default, CheckedConstraints<FeatureGenerationKind>.Empty, EnforcedConstraints<FeatureGenerationKind>.Empty)
                },
                {
                    nameof(IImagingSettings.CameraPoseSigma),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.CameraPoseSigma), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.GroundControlPointSigma2D),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.GroundControlPointSigma2D), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.GroundControlPointSigma1D),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.GroundControlPointSigma1D), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.GroundControlPointImageSigma),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.GroundControlPointImageSigma), default, new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.MaxAccuracy3D),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.MaxAccuracy3D), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.APrioriSigmaFilterThreshold),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.APrioriSigmaFilterThreshold), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.NumberOfObservationsFilterThreshold),

                    new PropertyMetadata<IImagingSettings, Int32>(nameof(IImagingSettings.NumberOfObservationsFilterThreshold), default, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty)
                },
                {
                    nameof(IImagingSettings.OrthophotoProcessingMode),

                    new PropertyMetadata<IImagingSettings, ProcessingMode>(nameof(IImagingSettings.OrthophotoProcessingMode), default, CheckedConstraints<ProcessingMode>.Empty, EnforcedConstraints<ProcessingMode>.Empty)
                },
                {
                    nameof(IImagingSettings.OrthophotoSampling),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.OrthophotoSampling), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.DSMTriangleSize),

                   new PropertyMetadata<IImagingSettings, DSMTriangleSize>(nameof(IImagingSettings.DSMTriangleSize), default, CheckedConstraints<DSMTriangleSize>.Empty, EnforcedConstraints<DSMTriangleSize>.Empty)
                },
                {
                    nameof(IImagingSettings.RMSEastingError),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.RMSEastingError), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.RMSNorthingError),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.RMSNorthingError), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.RMSHorizontalError),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.RMSHorizontalError), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.RMSHeightError),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.RMSHeightError), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty)
                },
                {
                    nameof(IImagingSettings.StoreResultsImmediately),

                    new PropertyMetadata<IImagingSettings, Boolean>(nameof(IImagingSettings.StoreResultsImmediately), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty)
                },
                {
                    nameof(IImagingSettings.AbsoluteErrorEllipseVisualisationScaleFactor),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.AbsoluteErrorEllipseVisualisationScaleFactor), default, CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IEnforcableConstraint<double>[] { new IsGreaterEqualConstraint<double>(0.1), new IsLessEqualConstraint<double>(100.0) }))
                },
                {
                    nameof(IImagingSettings.VisualisationThreshold),

                    new PropertyMetadata<IImagingSettings, Double>(nameof(IImagingSettings.VisualisationThreshold), default, CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IEnforcableConstraint<double>[] { new IsGreaterEqualConstraint<double>(0.0000000001), new IsLessEqualConstraint<double>(1.0) }))
                }
            };
        }
    }
}
