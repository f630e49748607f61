namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    /// <summary>
    ///     The image keys the imaging tab's category nodes hand to their data templates (ImagingTreeBuilder): one key per icon.
    /// </summary>
    internal static class ControlImagePaths
    {
        public const string AllImages = "AllImages";
        public const string CS20Versa = "CS20Versa";
        public const string HardwareRtkBase = "HardwareRtkBase";
        public const string MvsProcessing = "MvsProcessing";
        public const string Panorama = "Panorama";
        public const string PictureQuestionMark = "PictureQuestionMark";
        public const string Segment3D = "Segment3D";
        public const string SketchVersa = "SketchVersa";
        public const string TS50Versa = "TS50Versa";
    }
}
