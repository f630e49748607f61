namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
    using global::Alrinor.Sprout.Dom.Features;
    using global::Alrinor.Sprout.Dom.Imaging;
    using global::Alrinor.Sprout.Dom.Imaging.Applications;
    using global::Alrinor.Sprout.Dom.Windows;
    using global::Alrinor.Sprout.Geometry.Contracts;
    using global::Alrinor.Sprout.Model;
    using global::Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [MetadataType(typeof(MvsKernelResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    public class MvsKernelResultViewModel : SproutDomainViewModel, IMvsKernelResult, IMetadataProvider, IEquatable<IMvsKernelResult>
    {
        private IInteriorOrientation aprioriCameraInteriorOrientation;

        private IInteriorOrientation cameraInteriorOrientation;

        private CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode;

        private Dictionary<string,ICameraPose> cameraPoses;

        private double meanRMSReprojectionError;

        private int tiePointCount;

        private double meanObservationCount;

        private int medianObservationCount;

        private int minimumObservationCount;

        private int maximumObservationCount;

        private IShape sparsePointCloud;

        private List<byte[]> sparsePointCloudSlices;

        private IShape densePointCloud;

        private List<Guid> densePointCloudSlices;

        private ISurface dSM;

        private Guid dSMTinMesh;

        private ISurface dTM;

        private Guid dTMTinMesh;

        private IGeoreferencedImage orthophoto;

        private Guid orthophotoImageData;

        private List<IStereoPair> groundControlPoints;

        private List<IStereoPair> verificationGroundControlPoints;

        public MvsKernelResultViewModel(MvsKernelResult boxedObject):
            this()
        {
            if (boxedObject == null) throw new System.ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        /// <summary>Initializes a new instance of this generated class.</summary>
        protected MvsKernelResultViewModel() : base()
        {
            this.meanRMSReprojectionError = double.NaN;
            this.meanObservationCount = double.NaN;
        }

        public IInteriorOrientation AprioriCameraInteriorOrientation
        {
            get { return this.aprioriCameraInteriorOrientation; }
            set
            {
               if (value != this.aprioriCameraInteriorOrientation)
               {
                  this.aprioriCameraInteriorOrientation = value;
                  RaisePropertyChangedEvent(nameof(AprioriCameraInteriorOrientation));
               }
            }
        }


        public IInteriorOrientation CameraInteriorOrientation
        {
            get { return this.cameraInteriorOrientation; }
            set
            {
               if (value != this.cameraInteriorOrientation)
               {
                  this.cameraInteriorOrientation = value;
                  RaisePropertyChangedEvent(nameof(CameraInteriorOrientation));
               }
            }
        }


        public CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode
        {
            get { return this.cameraIntrinsicCalibrationMode; }
            set
            {
               if (!value.Equals(this.cameraIntrinsicCalibrationMode))
               {
                  this.cameraIntrinsicCalibrationMode = value;
                  RaisePropertyChangedEvent(nameof(CameraIntrinsicCalibrationMode));
               }
            }
        }


        public Dictionary<string,ICameraPose> CameraPoses
        {
            get { return this.cameraPoses; }
            set
            {
               if (!object.Equals(value, this.cameraPoses))
               {
                  this.cameraPoses = value;
                  RaisePropertyChangedEvent(nameof(CameraPoses));
               }
            }
        }


        public double MeanRMSReprojectionError
        {
            get { return this.meanRMSReprojectionError; }
            set
            {
               if (!object.Equals(value, this.meanRMSReprojectionError))
               {
                  this.meanRMSReprojectionError = value;
                  RaisePropertyChangedEvent(nameof(MeanRMSReprojectionError));
               }
            }
        }


        public int TiePointCount
        {
            get { return this.tiePointCount; }
            set
            {
               if (!object.Equals(value, this.tiePointCount))
               {
                  this.tiePointCount = value;
                  RaisePropertyChangedEvent(nameof(TiePointCount));
               }
            }
        }


        public double MeanObservationCount
        {
            get { return this.meanObservationCount; }
            set
            {
               if (!object.Equals(value, this.meanObservationCount))
               {
                  this.meanObservationCount = value;
                  RaisePropertyChangedEvent(nameof(MeanObservationCount));
               }
            }
        }


        public int MedianObservationCount
        {
            get { return this.medianObservationCount; }
            set
            {
               if (!object.Equals(value, this.medianObservationCount))
               {
                  this.medianObservationCount = value;
                  RaisePropertyChangedEvent(nameof(MedianObservationCount));
               }
            }
        }


        public int MinimumObservationCount
        {
            get { return this.minimumObservationCount; }
            set
            {
               if (!object.Equals(value, this.minimumObservationCount))
               {
                  this.minimumObservationCount = value;
                  RaisePropertyChangedEvent(nameof(MinimumObservationCount));
               }
            }
        }


        public int MaximumObservationCount
        {
            get { return this.maximumObservationCount; }
            set
            {
               if (!object.Equals(value, this.maximumObservationCount))
               {
                  this.maximumObservationCount = value;
                  RaisePropertyChangedEvent(nameof(MaximumObservationCount));
               }
            }
        }


        public IShape SparsePointCloud
        {
            get { return this.sparsePointCloud; }
            set
            {
               if (!object.Equals(value, this.sparsePointCloud))
               {
                  this.sparsePointCloud = value;
                  RaisePropertyChangedEvent(nameof(SparsePointCloud));
               }
            }
        }


        public List<byte[]> SparsePointCloudSlices
        {
            get { return this.sparsePointCloudSlices; }
            set
            {
               if (!object.Equals(value, this.sparsePointCloudSlices))
               {
                  this.sparsePointCloudSlices = value;
                  RaisePropertyChangedEvent(nameof(SparsePointCloudSlices));
               }
            }
        }


        public IShape DensePointCloud
        {
            get { return this.densePointCloud; }
            set
            {
               if (!object.Equals(value, this.densePointCloud))
               {
                  this.densePointCloud = value;
                  RaisePropertyChangedEvent(nameof(DensePointCloud));
               }
            }
        }


        public List<Guid> DensePointCloudSlices
        {
            get { return this.densePointCloudSlices; }
            set
            {
               if (!object.Equals(value, this.densePointCloudSlices))
               {
                  this.densePointCloudSlices = value;
                  RaisePropertyChangedEvent(nameof(DensePointCloudSlices));
               }
            }
        }


        public ISurface DSM
        {
            get { return this.dSM; }
            set
            {
               if (value != this.dSM)
               {
                  this.dSM = value;
                  RaisePropertyChangedEvent(nameof(DSM));
               }
            }
        }


        public Guid DSMTinMesh
        {
            get { return this.dSMTinMesh; }
            set
            {
               if (!object.Equals(value, this.dSMTinMesh))
               {
                  this.dSMTinMesh = value;
                  RaisePropertyChangedEvent(nameof(DSMTinMesh));
               }
            }
        }


        public ISurface DTM
        {
            get { return this.dTM; }
            set
            {
               if (value != this.dTM)
               {
                  this.dTM = value;
                  RaisePropertyChangedEvent(nameof(DTM));
               }
            }
        }


        public Guid DTMTinMesh
        {
            get { return this.dTMTinMesh; }
            set
            {
               if (!object.Equals(value, this.dTMTinMesh))
               {
                  this.dTMTinMesh = value;
                  RaisePropertyChangedEvent(nameof(DTMTinMesh));
               }
            }
        }


        public IGeoreferencedImage Orthophoto
        {
            get { return this.orthophoto; }
            set
            {
               if (value != this.orthophoto)
               {
                  this.orthophoto = value;
                  RaisePropertyChangedEvent(nameof(Orthophoto));
               }
            }
        }


        public Guid OrthophotoImageData
        {
            get { return this.orthophotoImageData; }
            set
            {
               if (!object.Equals(value, this.orthophotoImageData))
               {
                  this.orthophotoImageData = value;
                  RaisePropertyChangedEvent(nameof(OrthophotoImageData));
               }
            }
        }


        public List<IStereoPair> GroundControlPoints
        {
            get { return this.groundControlPoints; }
            set
            {
               if (!object.Equals(value, this.groundControlPoints))
               {
                  this.groundControlPoints = value;
                  RaisePropertyChangedEvent(nameof(GroundControlPoints));
               }
            }
        }


        public List<IStereoPair> VerificationGroundControlPoints
        {
            get { return this.verificationGroundControlPoints; }
            set
            {
               if (!object.Equals(value, this.verificationGroundControlPoints))
               {
                  this.verificationGroundControlPoints = value;
                  RaisePropertyChangedEvent(nameof(VerificationGroundControlPoints));
               }
            }
        }


        public bool Equals(global::Alrinor.Sprout.Dom.Imaging.Applications.IMvsKernelResult other) =>
            MvsKernelResultMetadata.AreEqual(this, other);
    }
}
