namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Values are fixed explicitly, so members can be reordered without changing stored numbers.
    /// Undefined (0) means unset, while None (1) states that there is no camera.
    /// </summary>
    public enum CameraKind
    {
        /// <summary>
        /// Undefined camera kind.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// No Camera
        /// </summary>
        None = 1,

        /// <summary>
        /// Wide angle camera.
        /// </summary>
        WideAngle = 2,

        /// <summary>
        /// OnAxis camera.
        /// </summary>
        OnAxis = 3,

        /// <summary>
        /// Cs camera.
        /// </summary>
        Cs = 4,

        /// <summary>
        /// Arial camera.
        /// </summary>
        Arial = 5,

        /// <summary>
        /// GS camera, 3 different sub cameras.
        /// </summary>
        GS = 6,

        // Names that 088 (Alrinor.Sprout.Geomatics.Imaging) uses.
        PhoCo = 7,
        Line = 8,
        Stereo = 9,
        Orbit = 10,
        // The name that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Plane = 11,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Spherical = 12,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Down = 13,
        Free = 14,
        ThreeHundredSixtyPano = 15,
        // Name that 076 (Alrinor.Sprout.Windows.Components.Geospatial) uses for a web (Mapillary) image.
        Standard = 16,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        MVS = 17,
        AdvancedOverview = 18,
        Fastcam = 19,
        Guidance = 20,
        Overview = 21,
        Telescope = 22,
        Unknown = 23,
        External = 24,
        Fisheye = 25,
        Internal = 26,
        Selfcalibrating = 27,
        Telecam = 28,
        Batch = 29,
        KindNone = 30,
        MetricDigital = 31,
        NonMetricDigital = 32,
        NonMetricFilm = 33,
        SingleObservation = 34,
        VideoMode = 35,
        Tps = 36,
        Nikon = 37,
        Olympus = 38,
        Primary = 39,
        Secondary = 40,
        DualPurpose = 41,
        Metric = 42,
        MetricPsp = 43,
        Panorama = 44
    }
}
