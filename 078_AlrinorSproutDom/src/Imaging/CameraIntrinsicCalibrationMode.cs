namespace Alrinor.Sprout.Dom.Imaging
{
    using System;

    /// <summary>
    /// Definition of the calibration mode used to specify parameters for the orientation process. 
    /// </summary>
    [Flags]
    public enum CameraIntrinsicCalibrationMode
    {
        /// <summary>
        /// No parameters.
        /// </summary>
        None = 0,

        /// <summary>
        /// Determines automatically which parameters to use for camera calibration.
        /// </summary>
        Automatic = 1,

        /// <summary>
        /// Use one focal length.
        /// </summary>
        OneFocalLength = 2,

        /// <summary>
        /// Use two separate focal lengths, in x and y.
        /// </summary>
        TwoFocalLength = 4,

        /// <summary>
        /// Use principal point parameter.
        /// </summary>
        PrincipalPoint = 8,

        /// <summary>
        /// Use distortion parameters.
        /// </summary>
        Distortion = 16,

        /// <summary>
        /// Use recommended parameters. Use for a camera with good lenses, e.g. RC30, and a good bundle set (more than 50 images).
        /// </summary>
        DefaultPrecise = Automatic | TwoFocalLength | PrincipalPoint | Distortion,

        /// <summary>
        /// Use recommended parameters for a bundle set with a limited number of images (less than 50). This mode uses a recommended distortion model that is more robust than <c>DefaultPrecise</c>.
        /// </summary>
        DefaultFast = Automatic | OneFocalLength | PrincipalPoint | Distortion,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        OpticalCenterFixed = 32,
        FocalLengthFree = 64,
        PrincipalPointFree = 128,
        DistortionCoefficient1Free = 256,
        // Name that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses.
        SensorAngleOptimisation = 512
    }
}
