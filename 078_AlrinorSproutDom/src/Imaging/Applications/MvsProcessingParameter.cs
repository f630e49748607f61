using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Dom.Imaging;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    [Serializable]
    [MetadataType(typeof(MvsProcessingParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MvsProcessingParameter : DomainObject, IMvsProcessingParameter, IMetadataProvider, IEquatable<IMvsProcessingParameter>, IEquatable<MvsProcessingParameter>
    {
        private static EqualsBuilder<MvsProcessingParameter> EqualsBuilder;

        private static HashCodeBuilder<MvsProcessingParameter> HashCodeBuilder;

        [DataMember(Name = "pm")]
        private ProcessingMode sfmProcessingMode;

        [DataMember(Name = "r")]
        private Resolution resolution;

        [DataMember(Name = "drm")]
        private DenseReconstructionMode denseReconstructionMode;

        [DataMember(Name = "sfmd")]
        private DeviceKind sFMDevice;

        [DataMember(Name = "sd")]
        private DeviceKind sGMDevice;

        [DataMember(Name = "fg")]
        private FeatureGenerationKind featureGenerationKind;

        [DataMember(Name = "cps")]
        private double cameraPoseSigma;

        [DataMember(Name = "gcps2")]
        private double groundControlPointSigma2D;

        [DataMember(Name = "gcps1")]
        private double groundControlPointSigma1D;

        [DataMember(Name = "gcpis")]
        private double groundControlPointImageSigma;

        [DataMember(Name = "apsft")]
        private double aPrioriSigmaFilterThreshold;

        [DataMember(Name = "nooft")]
        private int numberOfObservationsFilterThreshold;

        [DataMember(Name = "cdm")]
        private CameraDistortionModel cameraDistortionModel;

        [DataMember(Name = "cicm")]
        private CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode;

        [DataMember(Name = "opm")]
        private ProcessingMode orthophotoProcessingMode;

        [DataMember(Name = "ops")]
        private double orthophotoSampling;

        [DataMember(Name = "orua")]
        private bool orthophotoRemoveUnsupportedAreas;

        [DataMember(Name = "omo")]
        private bool orthophotoMemoryOptimization;

        [DataMember(Name = "mts")]
        private DSMTriangleSize dSMTriangleSize;

        [DataMember(Name = "ms")]
        private double meshSampling;

        [DataMember(Name = "mruf")]
        private bool meshRemoveUncertainFaces;

        [DataMember(Name = "mer")]
        private double meshExtractionRadius;

        [DataMember(Name = "mmta")]
        private double meshMaxTriangleArea;

        [DataMember(Name = "mmts")]
        private double meshMaxTriangleSide;

        [DataMember(Name = "mvcs")]
        private VertexCreationStrategy meshVertexCreationStrategy;

        [DataMember(Name = "mrtfd")]
        private double meshRefineTargetFaceDistance;

        [DataMember(Name = "mrtfa")]
        private double meshRefineTargetFaceArea;

        [DataMember(Name = "muaip")]
        private bool meshUseAdditionalInitializationPoints;

        [DataMember(Name = "eo")]
        private bool extendedOutput;

        [DataMember(Name = "sdrp")]
        private bool saveDenseReprojection;

        [DataMember(Name = "sgcpv")]
        private bool saveGCPVisualisation;

        public ProcessingMode SfmProcessingMode
        {
            get
            {
                return sfmProcessingMode;
            }
            set
            {
                ThrowIfReadOnly();
                sfmProcessingMode = value;
            }
        }

        public Resolution Resolution
        {
            get
            {
                return resolution;
            }
            set
            {
                ThrowIfReadOnly();
                resolution = value;
            }
        }

        public DenseReconstructionMode DenseReconstructionMode
        {
            get
            {
                return denseReconstructionMode;
            }
            set
            {
                ThrowIfReadOnly();
                denseReconstructionMode = value;
            }
        }

        public DeviceKind SFMDevice
        {
            get
            {
                return sFMDevice;
            }
            set
            {
                ThrowIfReadOnly();
                sFMDevice = value;
            }
        }

        public DeviceKind SGMDevice
        {
            get
            {
                return sGMDevice;
            }
            set
            {
                ThrowIfReadOnly();
                sGMDevice = value;
            }
        }

        public FeatureGenerationKind FeatureGenerationKind
        {
            get
            {
                return featureGenerationKind;
            }
            set
            {
                ThrowIfReadOnly();
                featureGenerationKind = value;
            }
        }

        public double CameraPoseSigma
        {
            get
            {
                return cameraPoseSigma;
            }
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                cameraPoseSigma = value;
            }
        }

        public double GroundControlPointSigma2D
        {
            get
            {
                return groundControlPointSigma2D;
            }
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                groundControlPointSigma2D = value;
            }
        }

        public double GroundControlPointSigma1D
        {
            get
            {
                return groundControlPointSigma1D;
            }
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                groundControlPointSigma1D = value;
            }
        }

        public double GroundControlPointImageSigma
        {
            get
            {
                return groundControlPointImageSigma;
            }
            set
            {
                ThrowIfReadOnly();
                groundControlPointImageSigma = value;
            }
        }

        public double APrioriSigmaFilterThreshold
        {
            get
            {
                return aPrioriSigmaFilterThreshold;
            }
            set
            {
                ThrowIfReadOnly();
                aPrioriSigmaFilterThreshold = value;
            }
        }

        public int NumberOfObservationsFilterThreshold
        {
            get
            {
                return numberOfObservationsFilterThreshold;
            }
            set
            {
                ThrowIfReadOnly();
                numberOfObservationsFilterThreshold = value;
            }
        }

        public CameraDistortionModel CameraDistortionModel
        {
            get
            {
                return cameraDistortionModel;
            }
            set
            {
                ThrowIfReadOnly();
                cameraDistortionModel = value;
            }
        }

        public CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode
        {
            get
            {
                return cameraIntrinsicCalibrationMode;
            }
            set
            {
                ThrowIfReadOnly();
                cameraIntrinsicCalibrationMode = value;
            }
        }

        public ProcessingMode OrthophotoProcessingMode
        {
            get
            {
                return orthophotoProcessingMode;
            }
            set
            {
                ThrowIfReadOnly();
                orthophotoProcessingMode = value;
            }
        }

        public double OrthophotoSampling
        {
            get
            {
                return orthophotoSampling;
            }
            set
            {
                ThrowIfReadOnly();
                orthophotoSampling = value;
            }
        }

        public bool OrthophotoRemoveUnsupportedAreas
        {
            get
            {
                return orthophotoRemoveUnsupportedAreas;
            }
            set
            {
                ThrowIfReadOnly();
                orthophotoRemoveUnsupportedAreas = value;
            }
        }

        public bool OrthophotoMemoryOptimization
        {
            get
            {
                return orthophotoMemoryOptimization;
            }
            set
            {
                ThrowIfReadOnly();
                orthophotoMemoryOptimization = value;
            }
        }

        public DSMTriangleSize DSMTriangleSize
        {
            get
            {
                return dSMTriangleSize;
            }
            set
            {
                ThrowIfReadOnly();
                dSMTriangleSize = value;
            }
        }

        public double MeshSampling
        {
            get
            {
                return meshSampling;
            }
            set
            {
                ThrowIfReadOnly();
                meshSampling = value;
            }
        }

        public bool MeshRemoveUncertainFaces
        {
            get
            {
                return meshRemoveUncertainFaces;
            }
            set
            {
                ThrowIfReadOnly();
                meshRemoveUncertainFaces = value;
            }
        }

        public double MeshExtractionRadius
        {
            get
            {
                return meshExtractionRadius;
            }
            set
            {
                ThrowIfReadOnly();
                meshExtractionRadius = value;
            }
        }

        public double MeshMaxTriangleArea
        {
            get
            {
                return meshMaxTriangleArea;
            }
            set
            {
                ThrowIfReadOnly();
                meshMaxTriangleArea = value;
            }
        }

        public double MeshMaxTriangleSide
        {
            get
            {
                return meshMaxTriangleSide;
            }
            set
            {
                ThrowIfReadOnly();
                meshMaxTriangleSide = value;
            }
        }

        public VertexCreationStrategy MeshVertexCreationStrategy
        {
            get
            {
                return meshVertexCreationStrategy;
            }
            set
            {
                ThrowIfReadOnly();
                meshVertexCreationStrategy = value;
            }
        }

        public double MeshRefineTargetFaceDistance
        {
            get
            {
                return meshRefineTargetFaceDistance;
            }
            set
            {
                ThrowIfReadOnly();
                meshRefineTargetFaceDistance = value;
            }
        }

        public double MeshRefineTargetFaceArea
        {
            get
            {
                return meshRefineTargetFaceArea;
            }
            set
            {
                ThrowIfReadOnly();
                meshRefineTargetFaceArea = value;
            }
        }

        public bool MeshUseAdditionalInitializationPoints
        {
            get
            {
                return meshUseAdditionalInitializationPoints;
            }
            set
            {
                ThrowIfReadOnly();
                meshUseAdditionalInitializationPoints = value;
            }
        }

        public bool ExtendedOutput
        {
            get
            {
                return extendedOutput;
            }
            set
            {
                ThrowIfReadOnly();
                extendedOutput = value;
            }
        }

        public bool SaveDenseReprojection
        {
            get
            {
                return saveDenseReprojection;
            }
            set
            {
                ThrowIfReadOnly();
                saveDenseReprojection = value;
            }
        }

        public bool SaveGCPVisualisation
        {
            get
            {
                return saveGCPVisualisation;
            }
            set
            {
                ThrowIfReadOnly();
                saveGCPVisualisation = value;
            }
        }

        public bool Equals(MvsProcessingParameter other)
        {
            if ((object)other != null)
            {
                if (other.GetType() == GetType())
                {
                    return EqualsBuilder.AreEqual(this, other);
                }
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MvsProcessingParameter);
        }

        public bool Equals(IMvsProcessingParameter other)
        {
            return MvsProcessingParameterMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public MvsProcessingParameter AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public MvsProcessingParameter AsConstant()
        {
            MakeConstant();
            return this;
        }

        public MvsProcessingParameter CreateWritableClone()
        {
            return new MvsProcessingParameter(this);
        }

        public MvsProcessingParameter()
        {
            this.sfmProcessingMode = ProcessingMode.Fast;
            this.resolution = Resolution.Half;
            this.denseReconstructionMode = DenseReconstructionMode.MinimumMemoryUsage;
            this.sFMDevice = DeviceKind.CPU;
            this.sGMDevice = DeviceKind.CPU;
            this.featureGenerationKind = FeatureGenerationKind.SIFT;
            this.cameraPoseSigma = 1;
            this.groundControlPointSigma2D = 0.02;
            this.groundControlPointSigma1D = 0.04;
            this.groundControlPointImageSigma = 0.5;
            this.aPrioriSigmaFilterThreshold = 0.1;
            this.numberOfObservationsFilterThreshold = 3;
            this.cameraDistortionModel = CameraDistortionModel.OpenCV5;
            this.cameraIntrinsicCalibrationMode = CameraIntrinsicCalibrationMode.DefaultFast;
            this.orthophotoProcessingMode = ProcessingMode.Precise;
            this.orthophotoSampling = 0.05;
            this.orthophotoRemoveUnsupportedAreas = true;
            this.orthophotoMemoryOptimization = true;
            this.dSMTriangleSize = DSMTriangleSize.Medium;
            this.meshExtractionRadius = 1;
            this.meshMaxTriangleArea = double.NaN;
            this.meshMaxTriangleSide = double.NaN;
            this.meshVertexCreationStrategy = VertexCreationStrategy.DEM;
            this.meshRefineTargetFaceDistance = 0.15;
            this.meshRefineTargetFaceArea = 0.45;
            this.meshUseAdditionalInitializationPoints = true;
        }

        public MvsProcessingParameter(MvsProcessingParameter other)
        {
            this.sfmProcessingMode = ProcessingMode.Fast;
            this.resolution = Resolution.Half;
            this.denseReconstructionMode = DenseReconstructionMode.MinimumMemoryUsage;
            this.sFMDevice = DeviceKind.CPU;
            this.sGMDevice = DeviceKind.CPU;
            this.featureGenerationKind = FeatureGenerationKind.SIFT;
            this.cameraPoseSigma = 1;
            this.groundControlPointSigma2D = 0.02;
            this.groundControlPointSigma1D = 0.04;
            this.groundControlPointImageSigma = 0.5;
            this.aPrioriSigmaFilterThreshold = 0.1;
            this.numberOfObservationsFilterThreshold = 3;
            this.cameraDistortionModel = CameraDistortionModel.OpenCV5;
            this.cameraIntrinsicCalibrationMode = CameraIntrinsicCalibrationMode.DefaultFast;
            this.orthophotoProcessingMode = ProcessingMode.Precise;
            this.orthophotoSampling = 0.05;
            this.orthophotoRemoveUnsupportedAreas = true;
            this.orthophotoMemoryOptimization = true;
            this.dSMTriangleSize = DSMTriangleSize.Medium;
            this.meshExtractionRadius = 1;
            this.meshMaxTriangleArea = double.NaN;
            this.meshMaxTriangleSide = double.NaN;
            this.meshVertexCreationStrategy = VertexCreationStrategy.DEM;
            this.meshRefineTargetFaceDistance = 0.15;
            this.meshRefineTargetFaceArea = 0.45;
            this.meshUseAdditionalInitializationPoints = true;
            CloneFrom(other);
        }

        static MvsProcessingParameter()
        {
            EqualsBuilder = new EqualsBuilder<MvsProcessingParameter>()
                .Include(x => x.SfmProcessingMode)
                .Include(x => x.Resolution)
                .Include(x => x.DenseReconstructionMode)
                .Include(x => x.SFMDevice)
                .Include(x => x.SGMDevice)
                .Include(x => x.FeatureGenerationKind)
                .Include(x => x.CameraPoseSigma)
                .Include(x => x.GroundControlPointSigma2D)
                .Include(x => x.GroundControlPointSigma1D)
                .Include(x => x.GroundControlPointImageSigma)
                .Include(x => x.APrioriSigmaFilterThreshold)
                .Include(x => x.NumberOfObservationsFilterThreshold)
                .Include(x => x.CameraDistortionModel)
                .Include(x => x.CameraIntrinsicCalibrationMode)
                .Include(x => x.OrthophotoProcessingMode)
                .Include(x => x.OrthophotoSampling)
                .Include(x => x.OrthophotoRemoveUnsupportedAreas)
                .Include(x => x.OrthophotoMemoryOptimization)
                .Include(x => x.DSMTriangleSize)
                .Include(x => x.MeshSampling)
                .Include(x => x.MeshRemoveUncertainFaces)
                .Include(x => x.MeshExtractionRadius)
                .Include(x => x.MeshMaxTriangleArea)
                .Include(x => x.MeshMaxTriangleSide)
                .Include(x => x.MeshVertexCreationStrategy)
                .Include(x => x.MeshRefineTargetFaceDistance)
                .Include(x => x.MeshRefineTargetFaceArea)
                .Include(x => x.MeshUseAdditionalInitializationPoints)
                .Include(x => x.ExtendedOutput)
                .Include(x => x.SaveDenseReprojection)
                .Include(x => x.SaveGCPVisualisation)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<MvsProcessingParameter>()
                .Include(x => x.SfmProcessingMode)
                .Include(x => x.Resolution)
                .Include(x => x.DenseReconstructionMode)
                .Include(x => x.SFMDevice)
                .Include(x => x.SGMDevice)
                .Include(x => x.FeatureGenerationKind)
                .Include(x => x.CameraPoseSigma)
                .Include(x => x.GroundControlPointSigma2D)
                .Include(x => x.GroundControlPointSigma1D)
                .Include(x => x.GroundControlPointImageSigma)
                .Include(x => x.APrioriSigmaFilterThreshold)
                .Include(x => x.NumberOfObservationsFilterThreshold)
                .Include(x => x.CameraDistortionModel)
                .Include(x => x.CameraIntrinsicCalibrationMode)
                .Include(x => x.OrthophotoProcessingMode)
                .Include(x => x.OrthophotoSampling)
                .Include(x => x.OrthophotoRemoveUnsupportedAreas)
                .Include(x => x.OrthophotoMemoryOptimization)
                .Include(x => x.DSMTriangleSize)
                .Include(x => x.MeshSampling)
                .Include(x => x.MeshRemoveUncertainFaces)
                .Include(x => x.MeshExtractionRadius)
                .Include(x => x.MeshMaxTriangleArea)
                .Include(x => x.MeshMaxTriangleSide)
                .Include(x => x.MeshVertexCreationStrategy)
                .Include(x => x.MeshRefineTargetFaceDistance)
                .Include(x => x.MeshRefineTargetFaceArea)
                .Include(x => x.MeshUseAdditionalInitializationPoints)
                .Include(x => x.ExtendedOutput)
                .Include(x => x.SaveDenseReprojection)
                .Include(x => x.SaveGCPVisualisation)
                .Compile();
        }
    }
}
