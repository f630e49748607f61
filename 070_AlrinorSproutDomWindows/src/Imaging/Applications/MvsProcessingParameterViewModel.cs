using System;
using System.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Windows.Properties;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
    [MetadataType(typeof(MvsProcessingParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class MvsProcessingParameterViewModel : SproutDomainViewModel, IMvsProcessingParameter, IMetadataProvider, IEquatable<IMvsProcessingParameter>
    {
        #region ViewModels
        public string DisplayCameraCalibrationOptimisationMode
        {
            get
            {
                return CameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.Automatic) ? Resources.CameraCalibrationOptimisationMode_Automatic : Resources.CameraCalibrationOptimisationMode_UserDefined;
        }
        }

        public string DisplayFocalLengthComputationMode
        {
            get
            {
                if (CameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.OneFocalLength))
                {
                    return Resources.FocalLengthComputationMode_One;
        }
                    
                if (CameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.TwoFocalLength))
                {
                    return Resources.FocalLengthComputationMode_Two;
        }
                    
                return  Resources.FocalLengthComputationMode_NotComputed; 
        }
        }


        public string DisplayPrincipalPointComputationMode
        {
            get
            {
                return CameraIntrinsicCalibrationMode.HasFlag(CameraIntrinsicCalibrationMode.PrincipalPoint) ? Resources.PrincipalPointComputationMode_Computed : Resources.PrincipalPointComputationMode_NotComputed;
        }
        }  
        
        public MvsProcessingParameterViewModel(MvsProcessingParameter boxedObject)
            : this()
        {  
			if (boxedObject == null) { throw new ArgumentNullException("boxedObject"); }
			{
    			BoxedObject = boxedObject;
        		}
        }

        protected MvsProcessingParameterViewModel()
        {
            sfmProcessingMode = ProcessingMode.Final; 
            resolution = Resolution.Full; 
            denseReconstructionMode = DenseReconstructionMode.Hybrid; 
            sFMDevice = DeviceKind.CPU; 
            sGMDevice = DeviceKind.CPU; 
            featureGenerationKind = FeatureGenerationKind.Standard; 
            cameraPoseSigma = 1d; 
            groundControlPointSigma2D = 0.02d; 
            groundControlPointSigma1D = 0.04d; 
            groundControlPointImageSigma = 0.5d; 
            aPrioriSigmaFilterThreshold = 0.1d; 
            numberOfObservationsFilterThreshold = 3;
            cameraDistortionModel = CameraDistortionModel.ImgTl; 
            cameraIntrinsicCalibrationMode = CameraIntrinsicCalibrationMode.Automatic | CameraIntrinsicCalibrationMode.OneFocalLength | CameraIntrinsicCalibrationMode.PrincipalPoint | CameraIntrinsicCalibrationMode.Distortion; 
            orthophotoProcessingMode = ProcessingMode.Preview; 
            orthophotoSampling = 0.05d; 
            orthophotoRemoveUnsupportedAreas = true; 
            orthophotoMemoryOptimization = true; 
            dSMTriangleSize = DSMTriangleSize.Medium; 
            meshExtractionRadius = 1d; 
            meshMaxTriangleArea = double.NaN; 
            meshMaxTriangleSide = double.NaN; 
            meshVertexCreationStrategy = VertexCreationStrategy.Normal; 
            meshRefineTargetFaceDistance = 0.15d; 
            meshRefineTargetFaceArea = 0.45d; 
            meshUseAdditionalInitializationPoints = true; 

            sfmProcessingModeViewModel = new Lazy<EnumViewModel>(CreateSfmProcessingModeViewModel);
            resolutionViewModel = new Lazy<EnumViewModel>(CreateResolutionViewModel);
            denseReconstructionModeViewModel = new Lazy<EnumViewModel>(CreateDenseReconstructionModeViewModel);
            sFMDeviceViewModel = new Lazy<EnumViewModel>(CreateSFMDeviceViewModel);
            sGMDeviceViewModel = new Lazy<EnumViewModel>(CreateSGMDeviceViewModel);
            featureGenerationKindViewModel = new Lazy<EnumViewModel>(CreateFeatureGenerationKindViewModel);
            cameraDistortionModelViewModel = new Lazy<EnumViewModel>(CreateCameraDistortionModelViewModel);
            orthophotoProcessingModeViewModel = new Lazy<EnumViewModel>(CreateOrthophotoProcessingModeViewModel);
            dSMTriangleSizeViewModel = new Lazy<EnumViewModel>(CreateDSMTriangleSizeViewModel);
            meshVertexCreationStrategyViewModel = new Lazy<EnumViewModel>(CreateMeshVertexCreationStrategyViewModel);
        }

        #region SfmProcessingModeViewModel

        private Lazy<EnumViewModel> sfmProcessingModeViewModel;
        public EnumViewModel SfmProcessingModeViewModel
        {
            get{ return sfmProcessingModeViewModel.Value; }
        } 

        
        private ProcessingMode sfmProcessingMode;
        public ProcessingMode SfmProcessingMode 
        {
            get
            {
                return sfmProcessingMode;	
            }
            set
            {
                sfmProcessingMode = value;
                RaisePropertyChangedEvent("SfmProcessingMode");

                if (sfmProcessingModeViewModel.IsValueCreated)
                {
                    sfmProcessingModeViewModel.Value.Value = sfmProcessingMode;
                }
            }
        }

        private EnumViewModel CreateSfmProcessingModeViewModel()
        {
            var result = new EnumViewModel(typeof(ProcessingMode), sfmProcessingMode);
            result.PropertyChanged += UpdateSfmProcessingMode;
            return result;
        }

        private void UpdateSfmProcessingMode(object sender, PropertyChangedEventArgs e)
        {
            sfmProcessingMode = (ProcessingMode)sfmProcessingModeViewModel.Value.Value;
            RaisePropertyChangedEvent("SfmProcessingMode");
        }
        #endregion

        #region ResolutionViewModel

        private Lazy<EnumViewModel> resolutionViewModel;
        public EnumViewModel ResolutionViewModel
        {
            get{ return resolutionViewModel.Value; }
        } 

        
        private Resolution resolution;
        public Resolution Resolution 
        {
            get
            {
                return resolution;	
            }
            set
            {
                resolution = value;
                RaisePropertyChangedEvent("Resolution");

                if (resolutionViewModel.IsValueCreated)
                {
                    resolutionViewModel.Value.Value = resolution;
                }
            }
        }

        private EnumViewModel CreateResolutionViewModel()
        {
            var result = new EnumViewModel(typeof(Resolution), resolution);
            result.PropertyChanged += UpdateResolution;
            return result;
        }

        private void UpdateResolution(object sender, PropertyChangedEventArgs e)
        {
            resolution = (Resolution)resolutionViewModel.Value.Value;
            RaisePropertyChangedEvent("Resolution");
        }
        #endregion

        #region DenseReconstructionModeViewModel

        private Lazy<EnumViewModel> denseReconstructionModeViewModel;
        public EnumViewModel DenseReconstructionModeViewModel
        {
            get{ return denseReconstructionModeViewModel.Value; }
        } 

        
        private DenseReconstructionMode denseReconstructionMode;
        public DenseReconstructionMode DenseReconstructionMode 
        {
            get
            {
                return denseReconstructionMode;	
            }
            set
            {
                denseReconstructionMode = value;
                RaisePropertyChangedEvent("DenseReconstructionMode");

                if (denseReconstructionModeViewModel.IsValueCreated)
                {
                    denseReconstructionModeViewModel.Value.Value = denseReconstructionMode;
                }
            }
        }

        private EnumViewModel CreateDenseReconstructionModeViewModel()
        {
            var result = new EnumViewModel(typeof(DenseReconstructionMode), denseReconstructionMode);
            result.PropertyChanged += UpdateDenseReconstructionMode;
            return result;
        }

        private void UpdateDenseReconstructionMode(object sender, PropertyChangedEventArgs e)
        {
            denseReconstructionMode = (DenseReconstructionMode)denseReconstructionModeViewModel.Value.Value;
            RaisePropertyChangedEvent("DenseReconstructionMode");
        }
        #endregion

        #region SFMDeviceViewModel

        private Lazy<EnumViewModel> sFMDeviceViewModel;
        public EnumViewModel SFMDeviceViewModel
        {
            get{ return sFMDeviceViewModel.Value; }
        } 

        
        private DeviceKind sFMDevice;
        public DeviceKind SFMDevice 
        {
            get
            {
                return sFMDevice;	
            }
            set
            {
                sFMDevice = value;
                RaisePropertyChangedEvent("SFMDevice");

                if (sFMDeviceViewModel.IsValueCreated)
                {
                    sFMDeviceViewModel.Value.Value = sFMDevice;
                }
            }
        }

        private EnumViewModel CreateSFMDeviceViewModel()
        {
            var result = new EnumViewModel(typeof(DeviceKind), sFMDevice);
            result.PropertyChanged += UpdateSFMDevice;
            return result;
        }

        private void UpdateSFMDevice(object sender, PropertyChangedEventArgs e)
        {
            sFMDevice = (DeviceKind)sFMDeviceViewModel.Value.Value;
            RaisePropertyChangedEvent("SFMDevice");
        }
        #endregion

        #region SGMDeviceViewModel

        private Lazy<EnumViewModel> sGMDeviceViewModel;
        public EnumViewModel SGMDeviceViewModel
        {
            get{ return sGMDeviceViewModel.Value; }
        } 

        
        private DeviceKind sGMDevice;
        public DeviceKind SGMDevice 
        {
            get
            {
                return sGMDevice;	
            }
            set
            {
                sGMDevice = value;
                RaisePropertyChangedEvent("SGMDevice");

                if (sGMDeviceViewModel.IsValueCreated)
                {
                    sGMDeviceViewModel.Value.Value = sGMDevice;
                }
            }
        }

        private EnumViewModel CreateSGMDeviceViewModel()
        {
            var result = new EnumViewModel(typeof(DeviceKind), sGMDevice);
            result.PropertyChanged += UpdateSGMDevice;
            return result;
        }

        private void UpdateSGMDevice(object sender, PropertyChangedEventArgs e)
        {
            sGMDevice = (DeviceKind)sGMDeviceViewModel.Value.Value;
            RaisePropertyChangedEvent("SGMDevice");
        }
        #endregion

        #region FeatureGenerationKindViewModel

        private Lazy<EnumViewModel> featureGenerationKindViewModel;
        public EnumViewModel FeatureGenerationKindViewModel
        {
            get{ return featureGenerationKindViewModel.Value; }
        } 

        
        private FeatureGenerationKind featureGenerationKind;
        public FeatureGenerationKind FeatureGenerationKind 
        {
            get
            {
                return featureGenerationKind;	
            }
            set
            {
                featureGenerationKind = value;
                RaisePropertyChangedEvent("FeatureGenerationKind");

                if (featureGenerationKindViewModel.IsValueCreated)
                {
                    featureGenerationKindViewModel.Value.Value = featureGenerationKind;
                }
            }
        }

        private EnumViewModel CreateFeatureGenerationKindViewModel()
        {
            var result = new EnumViewModel(typeof(FeatureGenerationKind), featureGenerationKind);
            result.PropertyChanged += UpdateFeatureGenerationKind;
            return result;
        }

        private void UpdateFeatureGenerationKind(object sender, PropertyChangedEventArgs e)
        {
            featureGenerationKind = (FeatureGenerationKind)featureGenerationKindViewModel.Value.Value;
            RaisePropertyChangedEvent("FeatureGenerationKind");
        }
        #endregion
        #endregion

        #region CameraPoseSigma
        
        private double cameraPoseSigma;
        	
        public double CameraPoseSigma 
        {
            get
            {
                return cameraPoseSigma;	
            }
            set
            {

		        if(!Equals(value, cameraPoseSigma))
                {
                    cameraPoseSigma = value;
                    RaisePropertyChangedEvent("CameraPoseSigma");
                }
            }
        }
        #endregion
        #region GroundControlPointSigma2D
        
        private double groundControlPointSigma2D;
        	
        public double GroundControlPointSigma2D 
        {
            get
            {
                return groundControlPointSigma2D;	
            }
            set
            {

		        if(!Equals(value, groundControlPointSigma2D))
                {
                    groundControlPointSigma2D = value;
                    RaisePropertyChangedEvent("GroundControlPointSigma2D");
                }
            }
        }
        #endregion
        #region GroundControlPointSigma1D
        
        private double groundControlPointSigma1D;
        	
        public double GroundControlPointSigma1D 
        {
            get
            {
                return groundControlPointSigma1D;	
            }
            set
            {

		        if(!Equals(value, groundControlPointSigma1D))
                {
                    groundControlPointSigma1D = value;
                    RaisePropertyChangedEvent("GroundControlPointSigma1D");
                }
            }
        }
        #endregion
        #region GroundControlPointImageSigma
        
        private double groundControlPointImageSigma;
        	
        public double GroundControlPointImageSigma 
        {
            get
            {
                return groundControlPointImageSigma;	
            }
            set
            {

		        if(!Equals(value, groundControlPointImageSigma))
                {
                    groundControlPointImageSigma = value;
                    RaisePropertyChangedEvent("GroundControlPointImageSigma");
                }
            }
        }
        #endregion
        #region APrioriSigmaFilterThreshold
        
        private double aPrioriSigmaFilterThreshold;
        	
        public double APrioriSigmaFilterThreshold 
        {
            get
            {
                return aPrioriSigmaFilterThreshold;	
            }
            set
            {

		        if(!Equals(value, aPrioriSigmaFilterThreshold))
                {
                    aPrioriSigmaFilterThreshold = value;
                    RaisePropertyChangedEvent("APrioriSigmaFilterThreshold");
                }
            }
        }
        #endregion
        #region NumberOfObservationsFilterThreshold
        
        private int numberOfObservationsFilterThreshold;
        	
        public int NumberOfObservationsFilterThreshold 
        {
            get
            {
                return numberOfObservationsFilterThreshold;	
            }
            set
            {

		        if(!Equals(value, numberOfObservationsFilterThreshold))
                {
                    numberOfObservationsFilterThreshold = value;
                    RaisePropertyChangedEvent("NumberOfObservationsFilterThreshold");
                }
            }
        }
        #endregion
        #region CameraDistortionModelViewModel

        private Lazy<EnumViewModel> cameraDistortionModelViewModel;
        public EnumViewModel CameraDistortionModelViewModel
        {
            get{ return cameraDistortionModelViewModel.Value; }
        } 

        
        private CameraDistortionModel cameraDistortionModel;
        public CameraDistortionModel CameraDistortionModel 
        {
            get
            {
                return cameraDistortionModel;	
            }
            set
            {
                cameraDistortionModel = value;
                RaisePropertyChangedEvent("CameraDistortionModel");

                if (cameraDistortionModelViewModel.IsValueCreated)
                {
                    cameraDistortionModelViewModel.Value.Value = cameraDistortionModel;
                }
            }
        }

        private EnumViewModel CreateCameraDistortionModelViewModel()
        {
            var result = new EnumViewModel(typeof(CameraDistortionModel), cameraDistortionModel);
            result.PropertyChanged += UpdateCameraDistortionModel;
            return result;
        }

        private void UpdateCameraDistortionModel(object sender, PropertyChangedEventArgs e)
        {
            cameraDistortionModel = (CameraDistortionModel)cameraDistortionModelViewModel.Value.Value;
            RaisePropertyChangedEvent("CameraDistortionModel");
        }
        #endregion
        #region CameraIntrinsicCalibrationMode
        
        private CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode;
        	
        public CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode 
        {
            get
            {
                return cameraIntrinsicCalibrationMode;	
            }
            set
            {

		        if(!Equals(value, cameraIntrinsicCalibrationMode))
                {
                    cameraIntrinsicCalibrationMode = value;
                    RaisePropertyChangedEvent("CameraIntrinsicCalibrationMode");
                }
            }
        }
        #endregion
        #region OrthophotoProcessingModeViewModel

        private Lazy<EnumViewModel> orthophotoProcessingModeViewModel;
        public EnumViewModel OrthophotoProcessingModeViewModel
        {
            get{ return orthophotoProcessingModeViewModel.Value; }
        } 

        
        private ProcessingMode orthophotoProcessingMode;
        public ProcessingMode OrthophotoProcessingMode 
        {
            get
            {
                return orthophotoProcessingMode;	
            }
            set
            {
                orthophotoProcessingMode = value;
                RaisePropertyChangedEvent("OrthophotoProcessingMode");

                if (orthophotoProcessingModeViewModel.IsValueCreated)
                {
                    orthophotoProcessingModeViewModel.Value.Value = orthophotoProcessingMode;
                }
            }
        }

        private EnumViewModel CreateOrthophotoProcessingModeViewModel()
        {
            var result = new EnumViewModel(typeof(ProcessingMode), orthophotoProcessingMode);
            result.PropertyChanged += UpdateOrthophotoProcessingMode;
            return result;
        }

        private void UpdateOrthophotoProcessingMode(object sender, PropertyChangedEventArgs e)
        {
            orthophotoProcessingMode = (ProcessingMode)orthophotoProcessingModeViewModel.Value.Value;
            RaisePropertyChangedEvent("OrthophotoProcessingMode");
        }
        #endregion
        #region OrthophotoSampling
        
        private double orthophotoSampling;
        	
        public double OrthophotoSampling 
        {
            get
            {
                return orthophotoSampling;	
            }
            set
            {

		        if(!Equals(value, orthophotoSampling))
                {
                    orthophotoSampling = value;
                    RaisePropertyChangedEvent("OrthophotoSampling");
                }
            }
        }
        #endregion
        #region OrthophotoRemoveUnsupportedAreas
        
        private bool orthophotoRemoveUnsupportedAreas;
        	
        public bool OrthophotoRemoveUnsupportedAreas 
        {
            get
            {
                return orthophotoRemoveUnsupportedAreas;	
            }
            set
            {

		        if(!Equals(value, orthophotoRemoveUnsupportedAreas))
                {
                    orthophotoRemoveUnsupportedAreas = value;
                    RaisePropertyChangedEvent("OrthophotoRemoveUnsupportedAreas");
                }
            }
        }
        #endregion
        #region OrthophotoMemoryOptimization
        
        private bool orthophotoMemoryOptimization;
        	
        public bool OrthophotoMemoryOptimization 
        {
            get
            {
                return orthophotoMemoryOptimization;	
            }
            set
            {

		        if(!Equals(value, orthophotoMemoryOptimization))
                {
                    orthophotoMemoryOptimization = value;
                    RaisePropertyChangedEvent("OrthophotoMemoryOptimization");
                }
            }
        }
        #endregion
        #region DSMTriangleSizeViewModel

        private Lazy<EnumViewModel> dSMTriangleSizeViewModel;
        public EnumViewModel DSMTriangleSizeViewModel
        {
            get{ return dSMTriangleSizeViewModel.Value; }
        } 

        
        private DSMTriangleSize dSMTriangleSize;
        public DSMTriangleSize DSMTriangleSize 
        {
            get
            {
                return dSMTriangleSize;	
            }
            set
            {
                dSMTriangleSize = value;
                RaisePropertyChangedEvent("DSMTriangleSize");

                if (dSMTriangleSizeViewModel.IsValueCreated)
                {
                    dSMTriangleSizeViewModel.Value.Value = dSMTriangleSize;
                }
            }
        }

        private EnumViewModel CreateDSMTriangleSizeViewModel()
        {
            var result = new EnumViewModel(typeof(DSMTriangleSize), dSMTriangleSize);
            result.PropertyChanged += UpdateDSMTriangleSize;
            return result;
        }

        private void UpdateDSMTriangleSize(object sender, PropertyChangedEventArgs e)
        {
            dSMTriangleSize = (DSMTriangleSize)dSMTriangleSizeViewModel.Value.Value;
            RaisePropertyChangedEvent("DSMTriangleSize");
        }
        #endregion
        #region MeshSampling
        
        private double meshSampling;
        	
        public double MeshSampling 
        {
            get
            {
                return meshSampling;	
            }
            set
            {

		        if(!Equals(value, meshSampling))
                {
                    meshSampling = value;
                    RaisePropertyChangedEvent("MeshSampling");
                }
            }
        }
        #endregion
        #region MeshRemoveUncertainFaces
        
        private bool meshRemoveUncertainFaces;
        	
        public bool MeshRemoveUncertainFaces 
        {
            get
            {
                return meshRemoveUncertainFaces;	
            }
            set
            {

		        if(!Equals(value, meshRemoveUncertainFaces))
                {
                    meshRemoveUncertainFaces = value;
                    RaisePropertyChangedEvent("MeshRemoveUncertainFaces");
                }
            }
        }
        #endregion
        #region MeshExtractionRadius
        
        private double meshExtractionRadius;
        	
        public double MeshExtractionRadius 
        {
            get
            {
                return meshExtractionRadius;	
            }
            set
            {

		        if(!Equals(value, meshExtractionRadius))
                {
                    meshExtractionRadius = value;
                    RaisePropertyChangedEvent("MeshExtractionRadius");
                }
            }
        }
        #endregion
        #region MeshMaxTriangleArea
        
        private double meshMaxTriangleArea;
        	
        public double MeshMaxTriangleArea 
        {
            get
            {
                return meshMaxTriangleArea;	
            }
            set
            {

		        if(!Equals(value, meshMaxTriangleArea))
                {
                    meshMaxTriangleArea = value;
                    RaisePropertyChangedEvent("MeshMaxTriangleArea");
                }
            }
        }
        #endregion
        #region MeshMaxTriangleSide
        
        private double meshMaxTriangleSide;
        	
        public double MeshMaxTriangleSide 
        {
            get
            {
                return meshMaxTriangleSide;	
            }
            set
            {

		        if(!Equals(value, meshMaxTriangleSide))
                {
                    meshMaxTriangleSide = value;
                    RaisePropertyChangedEvent("MeshMaxTriangleSide");
                }
            }
        }
        #endregion
        #region MeshVertexCreationStrategyViewModel

        private Lazy<EnumViewModel> meshVertexCreationStrategyViewModel;
        public EnumViewModel MeshVertexCreationStrategyViewModel
        {
            get{ return meshVertexCreationStrategyViewModel.Value; }
        } 

        
        private VertexCreationStrategy meshVertexCreationStrategy;
        public VertexCreationStrategy MeshVertexCreationStrategy 
        {
            get
            {
                return meshVertexCreationStrategy;	
            }
            set
            {
                meshVertexCreationStrategy = value;
                RaisePropertyChangedEvent("MeshVertexCreationStrategy");

                if (meshVertexCreationStrategyViewModel.IsValueCreated)
                {
                    meshVertexCreationStrategyViewModel.Value.Value = meshVertexCreationStrategy;
                }
            }
        }

        private EnumViewModel CreateMeshVertexCreationStrategyViewModel()
        {
            var result = new EnumViewModel(typeof(VertexCreationStrategy), meshVertexCreationStrategy);
            result.PropertyChanged += UpdateMeshVertexCreationStrategy;
            return result;
        }

        private void UpdateMeshVertexCreationStrategy(object sender, PropertyChangedEventArgs e)
        {
            meshVertexCreationStrategy = (VertexCreationStrategy)meshVertexCreationStrategyViewModel.Value.Value;
            RaisePropertyChangedEvent("MeshVertexCreationStrategy");
        }
        #endregion
        #region MeshRefineTargetFaceDistance
        
        private double meshRefineTargetFaceDistance;
        	
        public double MeshRefineTargetFaceDistance 
        {
            get
            {
                return meshRefineTargetFaceDistance;	
            }
            set
            {

		        if(!Equals(value, meshRefineTargetFaceDistance))
                {
                    meshRefineTargetFaceDistance = value;
                    RaisePropertyChangedEvent("MeshRefineTargetFaceDistance");
                }
            }
        }
        #endregion
        #region MeshRefineTargetFaceArea
        
        private double meshRefineTargetFaceArea;
        	
        public double MeshRefineTargetFaceArea 
        {
            get
            {
                return meshRefineTargetFaceArea;	
            }
            set
            {

		        if(!Equals(value, meshRefineTargetFaceArea))
                {
                    meshRefineTargetFaceArea = value;
                    RaisePropertyChangedEvent("MeshRefineTargetFaceArea");
                }
            }
        }
        #endregion
        #region MeshUseAdditionalInitializationPoints
        
        private bool meshUseAdditionalInitializationPoints;
        	
        public bool MeshUseAdditionalInitializationPoints 
        {
            get
            {
                return meshUseAdditionalInitializationPoints;	
            }
            set
            {

		        if(value != meshUseAdditionalInitializationPoints)
                {
                    meshUseAdditionalInitializationPoints = value;
                    RaisePropertyChangedEvent("MeshUseAdditionalInitializationPoints");
                }
            }
        }
        #endregion
        #region ExtendedOutput
        
        private bool extendedOutput;
        	
        public bool ExtendedOutput 
        {
            get
            {
                return extendedOutput;	
            }
            set
            {

		        if(!Equals(value, extendedOutput))
                {
                    extendedOutput = value;
                    RaisePropertyChangedEvent("ExtendedOutput");
                }
            }
        }
        #endregion
        #region SaveDenseReprojection
        
        private bool saveDenseReprojection;
        	
        public bool SaveDenseReprojection 
        {
            get
            {
                return saveDenseReprojection;	
            }
            set
            {

		        if(!Equals(value, saveDenseReprojection))
                {
                    saveDenseReprojection = value;
                    RaisePropertyChangedEvent("SaveDenseReprojection");
                }
            }
        }
        #endregion
        #region SaveGCPVisualisation
        
        private bool saveGCPVisualisation;
        	
        public bool SaveGCPVisualisation 
        {
            get
            {
                return saveGCPVisualisation;	
            }
            set
            {

		        if(!Equals(value, saveGCPVisualisation))
                {
                    saveGCPVisualisation = value;
                    RaisePropertyChangedEvent("SaveGCPVisualisation");
                }
            }
        }
        #endregion
        #region Equals Method
        public bool Equals(IMvsProcessingParameter other)
        {
            return MvsProcessingParameterMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
