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
        MVS = 17
    }
}
