namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    
    /// <summary>
    /// Dom metadata for <see cref="MvsProcessingParameter"/> and <see cref="IMvsProcessingParameter"/>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class MvsProcessingParameterMetadata : MetadataObject
    {
        /// <summary>
        /// Lazy instance of dictionary containing all metadata for public properties.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Compiled builder comparing all properties that take part in semantic equality.
        /// </summary>
        private static readonly EqualsBuilder<IMvsProcessingParameter> EqualsBuilder = new EqualsBuilder<IMvsProcessingParameter>()
            .Include(p => p.SfmProcessingMode)
            .Include(p => p.Resolution)
            .Include(p => p.DenseReconstructionMode)
            .Include(p => p.SFMDevice)
            .Include(p => p.SGMDevice)
            .Include(p => p.FeatureGenerationKind)
            .Include(p => p.CameraPoseSigma)
            .Include(p => p.GroundControlPointSigma2D)
            .Include(p => p.GroundControlPointSigma1D)
            .Include(p => p.GroundControlPointImageSigma)
            .Include(p => p.APrioriSigmaFilterThreshold)
            .Include(p => p.NumberOfObservationsFilterThreshold)
            .Include(p => p.CameraDistortionModel)
            .Include(p => p.CameraIntrinsicCalibrationMode)
            .Include(p => p.OrthophotoProcessingMode)
            .Include(p => p.OrthophotoSampling)
            .Include(p => p.OrthophotoRemoveUnsupportedAreas)
            .Include(p => p.OrthophotoMemoryOptimization)
            .Include(p => p.DSMTriangleSize)
            .Include(p => p.MeshSampling)
            .Include(p => p.MeshRemoveUncertainFaces)
            .Include(p => p.MeshExtractionRadius)
            .Include(p => p.MeshMaxTriangleArea)
            .Include(p => p.MeshMaxTriangleSide)
            .Include(p => p.MeshVertexCreationStrategy)
            .Include(p => p.MeshRefineTargetFaceDistance)
            .Include(p => p.MeshRefineTargetFaceArea)
            .Include(p => p.MeshUseAdditionalInitializationPoints)
            .Include(p => p.ExtendedOutput)
            .Include(p => p.SaveDenseReprojection)
            .Include(p => p.SaveGCPVisualisation)
            .Compile();

        /// <summary>
        /// Gets a reference to metadata for all public properties.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {               
                return properties.Value;
            }           
        }

        /// <summary>
        /// Gets the CLR data type that is described by this metadata.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(MvsProcessingParameter);
            }
        }

        /// <summary>
        /// Gets the CLR interface type that is described by this metadata
        /// or null if none is available.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IMvsProcessingParameter);
            }
        }

        /// <summary>
        /// Compare two MvsProcessingParameter objects semantically based on the metadata and nothing else. Any
        /// values that are null or do not have a metadata but should be compared, are skipped.
        /// </summary>
        /// <param name="a">1st blob to compare</param>
        /// <param name="b">2nd blob</param>
        /// <returns>Flag indicating if a and b are semantically equal or not</returns>
        public static bool AreEqual(IMvsProcessingParameter a, IMvsProcessingParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IMvsProcessingParameter, b as IMvsProcessingParameter);
        }

        /// <summary>
        /// Helper method to create a dictionary of all public properties.
        /// <remarks>Called by lazy property <see cref="properties"/></remarks>
        /// </summary>
        /// <returns>Propert metadata dictionary</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add(nameof(IMvsProcessingParameter.SfmProcessingMode), new PropertyMetadata<IMvsProcessingParameter, ProcessingMode>(nameof(IMvsProcessingParameter.SfmProcessingMode), default, CheckedConstraints<ProcessingMode>.Empty, EnforcedConstraints<ProcessingMode>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.Resolution), new PropertyMetadata<IMvsProcessingParameter, Resolution>(nameof(IMvsProcessingParameter.Resolution), default, CheckedConstraints<Resolution>.Empty, EnforcedConstraints<Resolution>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.DenseReconstructionMode), new PropertyMetadata<IMvsProcessingParameter, DenseReconstructionMode>(nameof(IMvsProcessingParameter.DenseReconstructionMode), default, CheckedConstraints<DenseReconstructionMode>.Empty, EnforcedConstraints<DenseReconstructionMode>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.SFMDevice), new PropertyMetadata<IMvsProcessingParameter, DeviceKind>(nameof(IMvsProcessingParameter.SFMDevice), default, CheckedConstraints<DeviceKind>.Empty, EnforcedConstraints<DeviceKind>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.SGMDevice), new PropertyMetadata<IMvsProcessingParameter, DeviceKind>(nameof(IMvsProcessingParameter.SGMDevice), default, CheckedConstraints<DeviceKind>.Empty, EnforcedConstraints<DeviceKind>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.FeatureGenerationKind), new PropertyMetadata<IMvsProcessingParameter, FeatureGenerationKind>(nameof(IMvsProcessingParameter.FeatureGenerationKind), default, CheckedConstraints<FeatureGenerationKind>.Empty, EnforcedConstraints<FeatureGenerationKind>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.CameraPoseSigma), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.CameraPoseSigma), new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.GroundControlPointSigma2D), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.GroundControlPointSigma2D), new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.GroundControlPointSigma1D), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.GroundControlPointSigma1D), new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.GroundControlPointImageSigma), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.GroundControlPointImageSigma), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.APrioriSigmaFilterThreshold), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.APrioriSigmaFilterThreshold), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.NumberOfObservationsFilterThreshold), new PropertyMetadata<IMvsProcessingParameter, int>(nameof(IMvsProcessingParameter.NumberOfObservationsFilterThreshold), default, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.CameraDistortionModel), new PropertyMetadata<IMvsProcessingParameter, CameraDistortionModel>(nameof(IMvsProcessingParameter.CameraDistortionModel), default, CheckedConstraints<CameraDistortionModel>.Empty, EnforcedConstraints<CameraDistortionModel>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.CameraIntrinsicCalibrationMode), new PropertyMetadata<IMvsProcessingParameter, CameraIntrinsicCalibrationMode>(nameof(IMvsProcessingParameter.CameraIntrinsicCalibrationMode), default, CheckedConstraints<CameraIntrinsicCalibrationMode>.Empty, EnforcedConstraints<CameraIntrinsicCalibrationMode>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.OrthophotoProcessingMode), new PropertyMetadata<IMvsProcessingParameter, ProcessingMode>(nameof(IMvsProcessingParameter.OrthophotoProcessingMode), default, CheckedConstraints<ProcessingMode>.Empty, EnforcedConstraints<ProcessingMode>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.OrthophotoSampling), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.OrthophotoSampling), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.OrthophotoRemoveUnsupportedAreas), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.OrthophotoRemoveUnsupportedAreas), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.OrthophotoMemoryOptimization), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.OrthophotoMemoryOptimization), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.DSMTriangleSize), new PropertyMetadata<IMvsProcessingParameter, DSMTriangleSize>(nameof(IMvsProcessingParameter.DSMTriangleSize), default, CheckedConstraints<DSMTriangleSize>.Empty, EnforcedConstraints<DSMTriangleSize>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshSampling), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.MeshSampling), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshRemoveUncertainFaces), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.MeshRemoveUncertainFaces), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshExtractionRadius), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.MeshExtractionRadius), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshMaxTriangleArea), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.MeshMaxTriangleArea), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshMaxTriangleSide), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.MeshMaxTriangleSide), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshVertexCreationStrategy), new PropertyMetadata<IMvsProcessingParameter, VertexCreationStrategy>(nameof(IMvsProcessingParameter.MeshVertexCreationStrategy), default, CheckedConstraints<VertexCreationStrategy>.Empty, EnforcedConstraints<VertexCreationStrategy>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshRefineTargetFaceDistance), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.MeshRefineTargetFaceDistance), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshRefineTargetFaceArea), new PropertyMetadata<IMvsProcessingParameter, double>(nameof(IMvsProcessingParameter.MeshRefineTargetFaceArea), default, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.MeshUseAdditionalInitializationPoints), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.MeshUseAdditionalInitializationPoints), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.ExtendedOutput), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.ExtendedOutput), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.SaveDenseReprojection), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.SaveDenseReprojection), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(nameof(IMvsProcessingParameter.SaveGCPVisualisation), new PropertyMetadata<IMvsProcessingParameter, bool>(nameof(IMvsProcessingParameter.SaveGCPVisualisation), default, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            return properties;
        }
    }
}
