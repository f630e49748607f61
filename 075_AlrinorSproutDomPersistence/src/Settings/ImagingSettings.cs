using System;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImagingSettingsMetadata))]
    public class ImagingSettings : PersistenceSettings, IImagingSettings, IMetadataProvider, IEquatable<IImagingSettings>, IEquatable<ImagingSettings>
    {
        private static readonly ImagingSettings DefaultSettingsField;
        
        private static EqualsBuilder<ImagingSettings> EqualsBuilder;

        private static HashCodeBuilder<ImagingSettings> HashCodeBuilder;
        
        [DataMember(Name = "pm")]
        private ProcessingMode sfmProcessingMode = ProcessingMode.Precise;
        
        [DataMember(Name = "r")]
        private Resolution resolution = Resolution.Fine;
        
        [DataMember(Name = "cdm")]
        private CameraDistortionModel cameraDistortionModel = CameraDistortionModel.SimpleRadial;
        
        [DataMember(Name = "cicm")]
        private CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode = CameraIntrinsicCalibrationMode.OpticalCenterFixed | CameraIntrinsicCalibrationMode.FocalLengthFree | CameraIntrinsicCalibrationMode.PrincipalPointFree | CameraIntrinsicCalibrationMode.DistortionCoefficient1Free;
        
        [DataMember(Name = "fg")]
        private FeatureGenerationKind featureGenerationKind = FeatureGenerationKind.ColorSIFT;
        
        [DataMember(Name = "cps")]
        private double cameraPoseSigma = 1;

        [DataMember(Name = "gcps2")]
        private double groundControlPointSigma2D = 0.02;

        [DataMember(Name = "gcps1")]
        private double groundControlPointSigma1D = 0.04;

        [DataMember(Name = "gcpis")]
        private double groundControlPointImageSigma = 0.5;

        [DataMember(Name = "ma3d")]
        private double maxAccuracy3D = 0.1;
        
        [DataMember(Name = "apsft")]
        private double aPrioriSigmaFilterThreshold = 0.1 ;
        
        [DataMember(Name = "nooft")]
        private int numberOfObservationsFilterThreshold = 5;
        
        [DataMember(Name = "opm")]
        private ProcessingMode orthophotoProcessingMode = ProcessingMode.Fast;
        
        [DataMember(Name = "ops")]
        private double orthophotoSampling = 0.05;
        
        [DataMember(Name = "mts")]
        private DSMTriangleSize dSMTriangleSize = DSMTriangleSize.Medium;
        
        [DataMember(Name = "rmsee")]
        private double rMSEastingError = 0.03;

        [DataMember(Name = "rmsne")]
        private double rMSNorthingError = 0.03;

        [DataMember(Name = "rmshoe")]
        private double rMSHorizontalError = 0.045;

        [DataMember(Name = "rmshee")]
        private double rMSHeightError = 0.05;
        
        [DataMember(Name = "sri")]
        private bool storeResultsImmediately = false;
        
        [DataMember(Name = "aeevsf")]
        private double absoluteErrorEllipseVisualisationScaleFactor = 10;
        
        [DataMember(Name = "vth")]
        private double visualisationThreshold = 0.0001;

        static ImagingSettings()
        {
            DefaultSettingsField = new ImagingSettings().AsReadOnly();

            EqualsBuilder = new EqualsBuilder<ImagingSettings>()
                .Include(settings => settings.SfmProcessingMode)
                .Include(settings => settings.Resolution)
                .Include(settings => settings.CameraDistortionModel)
                .Include(settings => settings.CameraIntrinsicCalibrationMode)
                .Include(settings => settings.FeatureGenerationKind)
                .Include(settings => settings.CameraPoseSigma)
                .Include(settings => settings.GroundControlPointSigma2D)
                .Include(settings => settings.GroundControlPointSigma1D)
                .Include(settings => settings.GroundControlPointImageSigma)
                .Include(settings => settings.MaxAccuracy3D)
                .Include(settings => settings.APrioriSigmaFilterThreshold)
                .Include(settings => settings.NumberOfObservationsFilterThreshold)
                .Include(settings => settings.OrthophotoProcessingMode)
                .Include(settings => settings.OrthophotoSampling)
                .Include(settings => settings.DSMTriangleSize)
                .Include(settings => settings.RMSEastingError)
                .Include(settings => settings.RMSNorthingError)
                .Include(settings => settings.RMSHorizontalError)
                .Include(settings => settings.RMSHeightError)
                .Include(settings => settings.StoreResultsImmediately)
                .Include(settings => settings.AbsoluteErrorEllipseVisualisationScaleFactor)
                .Include(settings => settings.VisualisationThreshold)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<ImagingSettings>()
                .Include(settings => settings.SfmProcessingMode)
                .Include(settings => settings.Resolution)
                .Include(settings => settings.CameraDistortionModel)
                .Include(settings => settings.CameraIntrinsicCalibrationMode)
                .Include(settings => settings.FeatureGenerationKind)
                .Include(settings => settings.CameraPoseSigma)
                .Include(settings => settings.GroundControlPointSigma2D)
                .Include(settings => settings.GroundControlPointSigma1D)
                .Include(settings => settings.GroundControlPointImageSigma)
                .Include(settings => settings.MaxAccuracy3D)
                .Include(settings => settings.APrioriSigmaFilterThreshold)
                .Include(settings => settings.NumberOfObservationsFilterThreshold)
                .Include(settings => settings.OrthophotoProcessingMode)
                .Include(settings => settings.OrthophotoSampling)
                .Include(settings => settings.DSMTriangleSize)
                .Include(settings => settings.RMSEastingError)
                .Include(settings => settings.RMSNorthingError)
                .Include(settings => settings.RMSHorizontalError)
                .Include(settings => settings.RMSHeightError)
                .Include(settings => settings.StoreResultsImmediately)
                .Include(settings => settings.AbsoluteErrorEllipseVisualisationScaleFactor)
                .Include(settings => settings.VisualisationThreshold)
                .Compile();

            IPersistenceProvider persistenceProvider = ((IServiceLocator)Alrinor.Sprout.Core.Modularity.ServiceProvider.Current).GetExport<IPersistenceProvider>().Value;
            IPersistenceSerializer serializer = persistenceProvider != null ? persistenceProvider.GetSerializer() : null;
            if (serializer != null)
            {
                serializer.ObsoletePropertyResolvers.Add(new Func<object, string, object, bool>(ObsoletePropertyResolver.Instance.Resolve));
            }
        }

        /// <summary>
        /// Gets the default ImagingSettings.
        /// </summary>
        /// <value>
        /// The default ImagingSettings.
        /// </value>
        public static ImagingSettings Default
        {
            get
            {
                return DefaultSettingsField;
            }
        }

        /// <summary>
        /// Gets the individual error of easting.
        /// </summary>
        /// <value>
        /// The individual easting error.
        /// </value>
        public double RMSEastingIndividualError
        {
            get { return this.RMSEastingError * 3; }
        }

        /// <summary>
        /// Gets the individual error of height.
        /// </summary>
        /// <value>
        /// The individual height error.
        /// </value>
        public double RMSHeightIndividualError
        {
            get { return this.RMSHeightError * 3; }
        }

        /// <summary>
        /// Gets the individual error of northing.
        /// </summary>
        /// <value>
        /// The individual northing error.
        /// </value>
        public double RMSNorthingIndividualError
        {
            get { return this.RMSNorthingError * 3; }
        }

        public override string SettingsKey
        {
            get
            {
                return "ImagingSettings";
            }
        }

        public static MvsProcessingParameter CreateMvsProcessingParameter(ImagingSettings imagingSettings)
        {
            if (imagingSettings == null)
            {
                throw new ArgumentNullException("imagingSettings");
            }

            MvsProcessingParameter mvsProcessingParameter = new MvsProcessingParameter();

            mvsProcessingParameter.CameraDistortionModel = imagingSettings.CameraDistortionModel;
            mvsProcessingParameter.CameraIntrinsicCalibrationMode = imagingSettings.CameraIntrinsicCalibrationMode;
            mvsProcessingParameter.SfmProcessingMode = imagingSettings.SfmProcessingMode;
            mvsProcessingParameter.Resolution = imagingSettings.Resolution;
            mvsProcessingParameter.FeatureGenerationKind = imagingSettings.FeatureGenerationKind;
            mvsProcessingParameter.CameraPoseSigma = imagingSettings.CameraPoseSigma;
            mvsProcessingParameter.GroundControlPointSigma1D = imagingSettings.GroundControlPointSigma1D;
            mvsProcessingParameter.GroundControlPointSigma2D = imagingSettings.GroundControlPointSigma2D;
            mvsProcessingParameter.GroundControlPointImageSigma = imagingSettings.GroundControlPointImageSigma;
            mvsProcessingParameter.APrioriSigmaFilterThreshold = imagingSettings.APrioriSigmaFilterThreshold;
            mvsProcessingParameter.NumberOfObservationsFilterThreshold = imagingSettings.NumberOfObservationsFilterThreshold;
            mvsProcessingParameter.OrthophotoProcessingMode = imagingSettings.OrthophotoProcessingMode;

            mvsProcessingParameter.OrthophotoSampling = imagingSettings.OrthophotoSampling;
            mvsProcessingParameter.DSMTriangleSize = imagingSettings.DSMTriangleSize;
            
            switch (imagingSettings.DSMTriangleSize )
            {
                case DSMTriangleSize.Small:
                    mvsProcessingParameter.MeshRefineTargetFaceDistance = 0.05;
                    mvsProcessingParameter.MeshSampling = 0.05;
                    mvsProcessingParameter.MeshRefineTargetFaceArea = 0.15;
                    break;
                case DSMTriangleSize.Medium:
                    mvsProcessingParameter.MeshRefineTargetFaceDistance = 0.15;
                    mvsProcessingParameter.MeshSampling = 0.15;
                    mvsProcessingParameter.MeshRefineTargetFaceArea = 0.45;
                    break;
                case DSMTriangleSize.Large:
                    mvsProcessingParameter.MeshRefineTargetFaceDistance = 0.45;
                    mvsProcessingParameter.MeshSampling = 0.45;
                    mvsProcessingParameter.MeshRefineTargetFaceArea = 1.35;
                    break;
            }
            
            return mvsProcessingParameter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagingSettings"/> class.
        /// </summary>
        public ImagingSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagingSettings"/> class as a copy of the 'other' instance.
        /// </summary>
        /// <param name="other">Another <see cref="ImagingSettings"/> instance to copy.</param>
        public ImagingSettings(ImagingSettings other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets a value indicating what mode of processing to use when executing a SFM project.
        /// </summary>
        public ProcessingMode SfmProcessingMode
        {
            get
            {
                return this.sfmProcessingMode;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.sfmProcessingMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution to use when executing a SFM project.
        /// </summary>
        public Resolution Resolution
        {
            get
            {
                return this.resolution;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.resolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameters which define the camera distortion model to be used in a project.
        /// </summary>
        public CameraDistortionModel CameraDistortionModel
        {
            get
            {
                return this.cameraDistortionModel;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.cameraDistortionModel = value;
            }
        }

        /// <summary>
        /// Gets or sets the intrinsic calibration parameters of the camera model.
        /// </summary>
        public CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode
        {
            get
            {
                return this.cameraIntrinsicCalibrationMode;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.cameraIntrinsicCalibrationMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the kind of feature that is generated when executing a SFM project.
        /// </summary>
        public FeatureGenerationKind FeatureGenerationKind
        {
            get
            {
                return this.featureGenerationKind;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.featureGenerationKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the camera pose accuracy (sigma) in meters.
        /// </summary>
        public double CameraPoseSigma
        {
            get
            {
                return this.cameraPoseSigma;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.cameraPoseSigma = value;
            }
        }

        /// <summary>
        /// Gets or sets the ground control point accuracy (sigma) in meters.
        /// </summary>
        public double GroundControlPointSigma2D
        {
            get
            {
                return this.groundControlPointSigma2D;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.groundControlPointSigma2D = value;
            }
        }

        /// <summary>
        /// Gets or sets the ground control points accuracy (sigma) in meters along the Up-axis.
        /// </summary>
        public double GroundControlPointSigma1D
        {
            get
            {
                return this.groundControlPointSigma1D;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.groundControlPointSigma1D = value;
            }
        }

        /// <summary>
        /// Gets or sets the ground control point accuracy in image space (sigma) in pixels.
        /// </summary>
        public double GroundControlPointImageSigma
        {
            get
            {
                return this.groundControlPointImageSigma;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.groundControlPointImageSigma = value;
            }
        }

        public double MaxAccuracy3D
        {
            get
            {
                return this.maxAccuracy3D;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.maxAccuracy3D = value;
            }
        }

        /// <summary>
        /// Gets or sets the sigma threshold for filtering.
        /// </summary>
        public double APrioriSigmaFilterThreshold
        {
            get
            {
                return this.aPrioriSigmaFilterThreshold;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.aPrioriSigmaFilterThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of observations threshold for filtering.
        /// </summary>
        public int NumberOfObservationsFilterThreshold
        {
            get
            {
                return this.numberOfObservationsFilterThreshold;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.numberOfObservationsFilterThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating what mode of processing to use when generating the orthophoto.
        /// </summary>
        public ProcessingMode OrthophotoProcessingMode
        {
            get
            {
                return this.orthophotoProcessingMode;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.orthophotoProcessingMode = value;
            }
        }
       

        /// <summary>
        /// Gets or sets the Orthophoto Sampling.
        /// </summary>
        public double OrthophotoSampling
        {
            get
            {
                return this.orthophotoSampling;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.orthophotoSampling = value;
            }
        }

        /// <summary>
        /// Gets or sets the DSM triangle size.
        /// </summary>
        public DSMTriangleSize DSMTriangleSize
        {
            get
            {
                return this.dSMTriangleSize;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.dSMTriangleSize = value;
            }
        }    

         /// <summary>
        /// Gets or sets the accuracy's root mean square error of easting.
        /// </summary>
        public double RMSEastingError
        {
            get
            {
                return this.rMSEastingError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.rMSEastingError = value;
            }
        }

        /// <summary>
        /// Gets or sets the accuracy's root mean square error of northing.
        /// </summary>
        public double RMSNorthingError
        {
            get
            {
                return this.rMSNorthingError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.rMSNorthingError = value;
            }
        }

        /// <summary>
        /// Gets or sets the accuracy root mean square error of horizontal.
        /// </summary>
        public double RMSHorizontalError
        {
            get
            {
                return this.rMSHorizontalError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.rMSHorizontalError = value;
            }
        }

        /// <summary>
        /// Gets or sets the accuracy root mean square error of height.
        /// </summary>
        public double RMSHeightError
        {
            get
            {
                return this.rMSHeightError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.rMSHeightError = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether results are stored immediately.
        /// </summary>
        /// <value>
        /// True if results are stored immediately; otherwise false.
        /// </value>
        public bool StoreResultsImmediately
        {
            get
            {
                return this.storeResultsImmediately;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.storeResultsImmediately = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale factor used to visualise absolute error ellipses.
        /// </summary>
        /// <value>
        /// The absolute error ellipse visualisation scale factor.
        /// </value>
        public double AbsoluteErrorEllipseVisualisationScaleFactor
        {
            get
            {
                return this.absoluteErrorEllipseVisualisationScaleFactor;
            }

            set
            {
                this.ThrowIfReadOnly();
                IsGreaterEqualConstraint<double>.Ensure(ref value, 0.1);
                IsLessEqualConstraint<double>.Ensure(ref value, 100);

                this.absoluteErrorEllipseVisualisationScaleFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets the threshold value used for visualisation.
        /// </summary>
        /// <value>
        /// The threshold value to determine what should be visualised.
        /// </value>
        public double VisualisationThreshold
        {
            get
            {
                return this.visualisationThreshold;
            }

            set
            {
                this.ThrowIfReadOnly();
                IsGreaterEqualConstraint<double>.Ensure(ref value, 1e-10);
                IsLessEqualConstraint<double>.Ensure(ref value, 1);

                this.visualisationThreshold = value;
            }
        }

        /// <summary>
        /// Return true if two imaging settings instances are equal.
        /// </summary>
        /// <param name="other">
        /// The imaging settings instancd to compare with.
        /// </param>
        /// <returns>
        /// True if two settings instances are equal; otherwise false.
        /// </returns>
        public bool Equals(ImagingSettings other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ImagingSettings);
        }

        public bool Equals(IImagingSettings other)
        {
            return ImagingSettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only.
        /// </summary>
        /// <returns>A read-only ImagingSettings instance.</returns>
        public ImagingSettings AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Makes this instance constant, which is read-only and cannot be cloned.
        /// </summary>
        /// <returns>A constant ImagingSettings instance.</returns>
        public ImagingSettings AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        [Serializable]
        private sealed class ObsoletePropertyResolver
        {
            public static readonly ImagingSettings.ObsoletePropertyResolver Instance = new ImagingSettings.ObsoletePropertyResolver();

            public ObsoletePropertyResolver()
            {
            }

            internal bool Resolve(object instance, string propertyName, object value)
            {
                ImagingSettings imagingSettings = instance as ImagingSettings;
                if (imagingSettings != null)
                {
                    if (propertyName == "RMSHorizontalError")
                    {
                        double num = (double)value;
                        double num2 = num * num / 3.0;
                        imagingSettings.GroundControlPointSigma2D = System.Math.Sqrt(num2);
                        imagingSettings.GroundControlPointSigma1D = System.Math.Sqrt(2.0 * num2);
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
