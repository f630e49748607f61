using System;

namespace Alrinor.Sprout.Operations.Mvs
{
    #region MvsProcessingFeedback

    /// <summary>
    /// Reports the state of a processing operation together with the host URL, the reason flags and
    /// an optional exception.
    /// </summary>
    public sealed class MvsProcessingFeedback
        : Feedback
    {
        #region Fields

        #region Fields_private

        private readonly Exception exception;

        /// <summary>
        /// Unlike the other fields this is mutable, set after construction through ImageName.
        /// </summary>
        private string imageName;

        private readonly ReasonKind reason;

        private readonly string serviceHostUrl;

        #endregion Fields_private

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Use together with ReasonKind.Exception to pass the underlying error.
        /// </summary>
        internal MvsProcessingFeedback(OperationContext operationContext, OperationState operationState, string serviceHostUrl, ReasonKind reason, Exception exception)
            : base(operationContext, operationState)
        {
            this.serviceHostUrl = serviceHostUrl;
            this.exception = exception;
            this.reason = reason;
        }

        /// <summary>
        /// Leaves Exception null.
        /// </summary>
        internal MvsProcessingFeedback(OperationContext operationContext, OperationState operationState, string serviceHostUrl, ReasonKind reason)
            : base(operationContext, operationState)
        {
            this.serviceHostUrl = serviceHostUrl;
            this.reason = reason;
        }
        #endregion Constructors

        #region Properties

        #region Properties_public

        public Exception Exception => exception;

        /// <summary>
        /// Names the offending image when a reason concerns one image.
        /// </summary>
        public string ImageName
        {
            get => imageName;
            set => imageName = value;
        }

        public ReasonKind Reason => reason;

        public string ServiceHostUrl => serviceHostUrl;

        #endregion Properties_public
        #endregion Properties

        #region Nested Types

        #region ReasonKind

        /// <summary>
        /// Bit flags, so several reasons can be combined; each value must stay a distinct power of
        /// two.
        /// </summary>
        [Flags]
        public enum ReasonKind
        {
            /// <summary>
            /// Replaced with proper reasonings when the enumeration grows bigger.
            /// </summary>
            Unknown = 0x00000000,

            /// <summary>
            /// Set when the failure comes from an exception rather than a validation rule.
            /// </summary>
            Exception = 0x00000001,

#pragma warning disable SA1202 // Elements must be ordered by access

            /// <summary>
            /// A set of input images has been rejected as they do not share the same source, e.g. correspond to
            /// individual cameras.
            /// </summary>
            HeterogeneousImageSource = 0x00000002,

            /// <summary>
            /// A set of input images has been rejected as they do not share the same dimension, i.e. pixel columns and
            /// rows.
            /// </summary>
            HeterogeneousImageDimension = 0x00000004,

            /// <summary>
            /// A set of input images has been rejected as they do not share the same focal length.
            /// </summary>
            HeterogeneousFocalLength = 0x00000008,

            /// <summary>
            /// A set of input images has been rejected as they do not share the same pixel size.
            /// </summary>
            HeterogeneousPixelSize = 0x00000010,

            /// <summary>
            /// A set of input images has been rejected as they do not share the same pixel scale.
            /// </summary>
            HeterogeneousPixelScale = 0x00000020,

            /// <summary>
            /// A set of input images has been rejected as they do not share the same principle point.
            /// </summary>
            HeterogeneousPrinciplePoint = 0x00000040,

            /// <summary>
            /// A set of input images has been rejected as they do not share the same distortion model.
            /// </summary>
            HeterogeneousDistortionModel = 0x00000080,

            /// <summary>
            /// An input image has been rejected as it does not have an implied metric pixel size, e.g. frame camera
            /// images extracted from a video. Please either exclude those images from the image group, or supply a
            /// suitable calibration in the imaging settings.
            /// </summary>
            UndefinedPixelSize = 0x00000100,

            /// <summary>
            /// One or more input images have been rejected as they do not have an accurate camera pose, i.e. position
            /// and orientation. Please either exclude those images from the image group, or have Orientation performed
            /// on the image group prior to executing Dense Reconstruction.
            /// </summary>
            InitialCameraPoseUnavailable = 0x00000200,

            /// <summary>
            /// The Bundle Adjustment phase cannot be performed due to absence of G(round) C(ontrol) P(oint). Please
            /// either uncheck the respective setting in Orientation or supply GCPs.
            /// </summary>
            BundleAdjustmentMissingGCPs = 0x00000400,

            /// <summary>
            /// Orientation information of the model underlying the into MVS process chain requested for processing,
            /// i.e. orientation and its relation with a potential existing dense point cloud, do not match with
            /// Orientation's.
            /// </summary>
            /// <remarks>
            /// The standalone Dense Reconstruction task reuses orientation information created by Orientation. It is
            /// the exacly same result instance and its stated orientation result, that is passed to Dense
            /// Reconstruction. Further information in regard to the distinctive orientation information of the model in
            /// question can be found in the UI.
            /// </remarks>
            OrientationMismatch = 0x00000800,

            /// <summary>
            /// Next free bit after OrientationMismatch; new reasons should continue the sequence at
            /// 0x00004000.
            /// </summary>
            AibotMissingCameraCalibration = 0x00001000,

            /// <summary>
            /// Reported when the installed graphics driver is too old for processing.
            /// </summary>
            CudaDriverVersionInsufficient = 0x00002000,

            /// <summary>
            /// Combines all potential heterogenous image source related reasons.
            /// </summary>
            HeterogeneousImageSourceMask = HeterogeneousImageSource
                                         | HeterogeneousImageDimension
                                         | HeterogeneousFocalLength
                                         | HeterogeneousPixelSize
                                         | HeterogeneousPixelScale
                                         | HeterogeneousPrinciplePoint
                                         | HeterogeneousDistortionModel
                                         | UndefinedPixelSize
                                         | InitialCameraPoseUnavailable,
            ServiceUnavailable = 0x00004000,
            HeterogeneousCamera = 0x00008000,
            HeterogeneousUndefinedPixelSize = 0x00010000,

#pragma warning restore SA1202 // Elements must be ordered by access
        }
        #endregion ReasonKind
        #endregion Nested Types
    }
    #endregion MvsProcessingFeedback
}
