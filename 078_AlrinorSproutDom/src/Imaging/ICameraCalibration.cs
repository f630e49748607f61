namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;

    /// <summary>
    /// Camera calibration object
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CameraCalibrationMetadata))]
    public interface ICameraCalibration : IMetadataProvider, IEquatable<ICameraCalibration>
    {
        /// <summary>
        /// Gets or sets the source
        /// </summary>
        CameraCalibrationSource Source { get; set; }

        /// <summary>
        /// Gets or sets the X pixel size (μm)
        /// </summary>
        double XPixelSize { get; set; }

        /// <summary>
        /// Gets or sets y pixel scale (μm)
        /// </summary>
        double YPixelScale { get; set; }

        /// <summary>
        /// Gets textures the width
        /// </summary>
        int Width { get; set; }

        /// <summary>
        /// Gets or sets the height of the texture
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// Gets or sets the distorion model type.
        /// </summary>
        CameraDistortionModel DistortionModel { get; set; }

        /// <summary>
        /// Gets or sets the calibration parameter K1 (aka K)
        /// </summary>
        /// <remarks>
        /// For information about Agisoft distortion model, see <see href="http://www.agisoft.com/pdf/PhotoScan-1_1_ru.pdf">"PhotoScan Professional Edition, User Manual, 1.1", page 24</see>.
        /// </remarks>
        double K1 { get; set; }

        /// <summary>
        /// Gets or sets the calibration parameter K2 (aka P1)
        /// </summary>
        double K2 { get; set; }

        /// <summary>
        /// Gets or sets the radial distortion parameters, k1..n, R0..n
        /// </summary>
        /// <remarks>
        /// This essentially stores the coefficients of any polynomial function.
        /// </remarks>
        double[] RadialDistortion { get; set; }

        /// <summary>
        /// Gets or sets the optional radial distortion parameter denominators δ0..n
        /// </summary>
        double[] RadialDistortionDenominator { get; set; }

        /// <summary>
        /// Gets or sets the tangential distortion parameters TD1..2, TD0..n
        /// </summary>
        /// <remarks>
        /// For TD1 and TD2 alias P1 and P2, see the article <see href="https://en.wikipedia.org/wiki/Distortion_(optics)#Software_correction">'Distortion (optics)', 'Software correction', 'Example of the Brown–Conrady distortion model'</see>.
        /// <para>
        /// For TD0..n representing as a polynomial function with coefficients, see <see href="http://www.agisoft.ru/pdf/PhotoScan-1_1_ru.pdf">PhotoScan Professional Edition, User Manual, 1.1, page 24</see>.
        /// </para>
        /// </remarks>
        double[] TangentialDistortion { get; set; }

        /// <summary>
        /// Gets or sets the parameters: b1..2 of the affine distortion described in <see href="http://www.agisoft.ru/pdf/PhotoScan-1_1_ru.pdf"> PhotoScan Professional Edition, User Manual, 1.1</see>
        /// </summary>
        double[] AffineShearing { get; set; }

        /// <summary>
        /// Gets or sets the parameter: Skew (aka Shear coefficient)
        /// </summary>
        /// <remarks>
        /// Skew in the ImageGroupService is what the api calls b1 and b2.
        /// Skew in the api is the 'shear coefficient' from 'Image Distortions' in <see href="https://en.wikipedia.org/wiki/Camera_resectioning"/>.
        /// <para>
        /// Both are passed to Agisoft for affine distortion modeling.
        /// </para>
        /// </remarks>
        double Skew { get; set; }

        /// <summary>
        /// Gets or sets shear
        /// </summary>
        /// <remarks>
        /// For information about Agisoft algorithm for shear, see <see href="http://www.agisoft.com/pdf/PhotoScan-1_1_ru.pdf"> PhotoScan Professional Edition, User Manual, 1.1</see>.
        /// </remarks>
        double Shear { get; set; }

        /// <summary>
        /// Gets or sets the camera serial number
        /// </summary>
        /// <remarks>
        /// Always set serial number from CalFile.serialNumber.
        /// </remarks>
        int SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the inner orientation transformation. Represents the transformation from the frame sensor coordinate system to the camera reference system.
        /// </summary>
        /// <remarks>
        /// This is a standard structure that is independent of application specific parameters.
        /// The <see cref="IInteriorOrientation"/> object can therefore be reused for other applications.
        /// </remarks>
        IExteriorOrientation ExteriorOrientation { get; set; }

        /// <summary>
        /// Gets or sets the chip window.
        /// </summary>
        IChipWindow ChipWindow { get; set; }

        /// <summary>
        /// Gets or sets the firmware.
        /// </summary>
        VersionInfo FirmwareVersion { get; set; }
    }
}
