namespace Alrinor.Sprout.Geomatics.Contracts.Mvs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

	/// <summary>
    /// Class which holds the specified and extracted data for MVS processing.
    /// </summary>
    [DataContract(Namespace = "http://schemas.sprout.example/Sprout/Geomatics/2010")]
    [Serializable]
    public sealed class MvsConfiguration
    {
        /// <summary>
        /// The apriori camera interior orientation in pixel frame coordinates.
        /// </summary>
        private IInteriorOrientation aprioriCameraInteriorOrientation;

        /// <summary>
        /// The camera calibration file.
        /// </summary>
        private string cameraCalibrationFile;

        /// <summary>
        /// The dense point cloud slices.
        /// </summary>
        private List<string> densePointCloudSlices;

        /// <summary>
        /// The transformation matrix from the Alrinor.Sprout world to the dense point cloud.
        /// </summary>
        private Matrix4D densePointCloudTransform;

        /// <summary>
        /// The directory containing dense point cloud related data.
        /// </summary>
        private string denseReconstructionDirectory;

        /// <summary>
        /// The file containing ground control points for the MvsProcessing.
        /// </summary>
        private string groundControlPointFile;

        /// <summary>
        /// The identifiers of the images included in the MvsProcessing.
        /// </summary>
        private List<Guid> imageIdentifiers;

        /// <summary>
        /// The image source positions of the images included in the MvsProcessing.
        /// </summary>
        private List<IPosition> imageSourcePositions;

        /// <summary>
        /// The input data directory (bundle data).
        /// </summary>
        private string inputDataFile;

        /// <summary>
        /// The orientation source directory.
        /// </summary>
        private string orientationDirectory;

        /// <summary>
        /// The directory containing the outputted computed orientations.
        /// </summary>
        private string outputDirectory;

        /// <summary>
        /// The directory containing the outputted parts.
        /// </summary>
        private string outputPartsDirectory;

        /// <summary>
        /// The GIM processing parameters.
        /// </summary>
        private MvsProcessingParameter parameters;

        /// <summary>
        /// Pairs of stereo images with their related 3D intersection points
        /// used to create the <c>MvsConfiguration</c>.
        /// </summary>
        private List<KeyValuePair<Vector3D,
                              Dictionary<Guid, Vector2D>>> pairsOfStereoImages;

        /// <summary>
        /// The file containing ground control points for the verification.
        /// </summary>
        private string verificationGroundControlPointFile;

        /// <summary>
        /// Initializes a new instance of the MvsConfiguration class.
        /// </summary>
        public MvsConfiguration()
        {
            // Starts as the identity matrix so an unset transform maps world coordinates
            // unchanged. A deserializer that skips constructors leaves it at the struct or null
            // default instead. Lists and the other members start null, so readers must check them.
            this.densePointCloudTransform = Matrix4D.Identity;
        }

		/// <summary>
        /// Gets or sets the apriori camera interior orientation in pixel frame coordinates.
        /// </summary>
        public IInteriorOrientation AprioriCameraInteriorOrientation
        {
            get
            {
                return this.aprioriCameraInteriorOrientation;
            }

            set
            {
                this.aprioriCameraInteriorOrientation = value;
            }
        }

        /// <summary>
        /// Gets or sets the camera calibration file.
        /// </summary>
        public string CameraCalibrationFile
        {
            get
            {
                return this.cameraCalibrationFile;
            }

            set
            {
                this.cameraCalibrationFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the dense point cloud slices.
        /// </summary>
        public List<string> DensePointCloudSlices
        {
            get
            {
                return this.densePointCloudSlices;
            }

            set
            {
                this.densePointCloudSlices = value;
            }
        }

        /// <summary>
        /// Gets or sets the transformation matrix from the Alrinor.Sprout world to
        /// the dense point cloud.
        /// </summary>
        public Matrix4D DensePointCloudTransform
        {
            get
            {
                return this.densePointCloudTransform;
            }

            set
            {
                this.densePointCloudTransform = value;
            }
        }

        /// <summary>
        /// Gets or sets the dense reconstruction directory.
        /// </summary>
        public string DenseReconstructionDirectory
        {
            get
            {
                return this.denseReconstructionDirectory;
            }

            set
            {
                this.denseReconstructionDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the file containing ground control points for the MvsProcessing.
        /// </summary>
        public string GroundControlPointFile
        {
            get
            {
                return this.groundControlPointFile;
            }

            set
            {
                this.groundControlPointFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the image identifiers.
        /// </summary>
        public List<Guid> ImageIdentifiers
        {
            get
            {
                return this.imageIdentifiers;
            }

            set
            {
                this.imageIdentifiers = value;
            }
        }

        /// <summary>
        /// Gets or sets the image source positions.
        /// </summary>
        public List<IPosition> ImageSourcePositions
        {
            get
            {
                return this.imageSourcePositions;
            }

            set
            {
                this.imageSourcePositions = value;
            }
        }

        /// <summary>
        /// Gets or sets the input data file (bundle data).
        /// </summary>
        public string InputDataFile
        {
            get
            {
                return this.inputDataFile;
            }

            set
            {
                this.inputDataFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the orientation source directory.
        /// </summary>
        public string OrientationDirectory
        {
            get
            {
                return this.orientationDirectory;
            }

            set
            {
                this.orientationDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the output directory.
        /// </summary>
        public string OutputDirectory
        {
            get
            {
                return this.outputDirectory;
            }

            set
            {
                this.outputDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the output parts directory.
        /// </summary>
        public string OutputPartsDirectory
        {
            get
            {
                return this.outputPartsDirectory;
            }

            set
            {
                this.outputPartsDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the GIM matching creation parameters.
        /// </summary>
        public MvsProcessingParameter Parameters
        {
            get
            {
                return this.parameters;
            }

            set
            {
                this.parameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the pair of stereo images with their related 3D intersection points
        /// used to create the <c>MvsConfiguration</c>.
        /// </summary>
        public List<KeyValuePair<Vector3D,
                      Dictionary<Guid, Vector2D>>> SPCStereoPairs
        {
            get
            {
                return this.pairsOfStereoImages;
            }

            set
            {
                this.pairsOfStereoImages = value;
            }
        }

        /// <summary>
        /// Gets or sets the file containing ground control points for the verification.
        /// </summary>
        public string VerificationGroundControlPointFile
        {
            get
            {
                return this.verificationGroundControlPointFile;
            }

            set
            {
                this.verificationGroundControlPointFile = value;
            }
        }

        /// <summary>
        /// Expands environment variables in the members.
        /// </summary>
        public void ExpandEnvironmentVariables()
        {
            if (this.InputDataFile != null)
            {
                // Goes through the property setter, so the expanded text replaces the stored value
                // and the original form with the tokens is lost.
                this.InputDataFile = Environment.ExpandEnvironmentVariables(this.InputDataFile);    
            }
            
            if (this.CameraCalibrationFile != null)
            {
                this.CameraCalibrationFile = Environment.ExpandEnvironmentVariables(this.CameraCalibrationFile);    
            }

            if (this.DenseReconstructionDirectory != null)
            {
                this.DenseReconstructionDirectory = Environment.ExpandEnvironmentVariables(
                    this.DenseReconstructionDirectory);    
            }
            
            if (this.OrientationDirectory != null)
            {
                this.OrientationDirectory = Environment.ExpandEnvironmentVariables(this.OrientationDirectory);
            }

            if (this.OutputDirectory != null)
            {
                this.OutputDirectory = Environment.ExpandEnvironmentVariables(this.OutputDirectory);
            }

            if (this.OutputPartsDirectory != null)
            {
                this.OutputPartsDirectory = Environment.ExpandEnvironmentVariables(this.OutputPartsDirectory);
            }

            if (this.VerificationGroundControlPointFile != null)
            {
                this.VerificationGroundControlPointFile = Environment.ExpandEnvironmentVariables(
                    this.VerificationGroundControlPointFile);
            }

            if (this.GroundControlPointFile != null)
            {
                this.GroundControlPointFile = Environment.ExpandEnvironmentVariables(this.GroundControlPointFile);
            }
        }
    }
}
