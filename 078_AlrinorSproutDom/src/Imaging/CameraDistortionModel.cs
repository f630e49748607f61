namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Values are explicit and OpenCV8 is 6, not 8, so the number is not the coefficient count.
    /// Unknown (0) differs from None (1), which means deliberately having no parameters.
    /// </summary>
    public enum CameraDistortionModel
    {
        /// <summary>
        /// Unknown distortion model.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Has no distortion model parameters, use this only for special cases.
        /// </summary>
        None = 1,

        /// <summary>
        /// Agisoft distortion
        /// </summary>
        Agisoft = 2,

        /// <summary>
        /// Luhmann distortion used in MVS
        /// </summary>
        Luhmann = 3,

        /// <summary>
        /// OpenCV distortion model with 4 coefficients
        /// </summary>
        OpenCV4 = 4,

        /// <summary>
        /// OpenCV distortion model with 5 coefficients
        /// </summary>
        OpenCV5 = 5,

        /// <summary>
        /// OpenCV distortion model with 8 coefficients
        /// </summary>
        OpenCV8 = 6,

        /// <summary>
        /// OpenCV distortion model with 17 coefficients
        /// </summary>
        OpenCV17 = 7,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        SimpleRadial = 8,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        ImgTl = 9,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        Radial2Tangential2 = 10,
        Radial3Tangential2 = 11,
        Radial4Tangential2Skew = 12,
        Rational3Tangential2 = 13,
        Rational6Tangential6 = 14,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Ebner = 15,
        FiveParameter = 16,
        FourParameter = 17,
        Brown = 18,
        Invalid = 19,
        ExtendedBrown = 20,
        ExtendedBrownDenominatorK2Dependent = 21,
        Wolf = 22,
        AffineOrtho = 23,
        BrownAffine = 24,
        CanonRational = 25,
        Hd = 26,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Model1 = 27,
        Model2 = 28,
        Model3 = 29,
        Model4 = 30,
        Model5 = 31,

        // Names that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses.
        ASPRS = 32,
        LFT = 33,
        OpenCVZero = 34,
        RadialTangential = 35,
        RadialTangentialD34 = 36,
        Gooley = 37,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Brown1 = 38,
        Brown2 = 39,
        Brown3 = 40,
        Brown5 = 41,
        Brown7 = 42,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Fisheye = 43
    }
}
