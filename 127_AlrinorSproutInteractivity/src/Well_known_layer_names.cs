namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Ids of the graphical layers the 3D view builds itself: the parent layers (*_Layer) and the
    /// child layers that hold grid lines, background and georeferenced images.
    /// </summary>
    internal static class Well_known_layer_names
    {
        public const string Model_Layer = "Model_Layer";
        public const string Highlighting_Layer = "Highlighting_Layer";
        public const string Overlays_Layer = "Overlays_Layer";
        public const string Scans_Layer = "Scans_Layer";
        public const string Pointcloud_Selection_Layer = "Pointcloud_Selection_Layer";
        public const string RasterBased_Models_Layer = "RasterBased_Models_Layer";
        public const string BackgroundImages_Layer = "BackgroundImages_Layer";
        public const string GeoreferencedImages_Layer = "GeoreferencedImages_Layer";
        public const string GridLines_Layer = "GridLines_Layer";
        public const string BackgroundImages = "BackgroundImages";
        public const string GeoreferencedImages = "GeoreferencedImages";
        public const string GridLines = "GridLines";
        public const string Scan_Transformation = "Scan_Transformation";
        public const string Temporary_Layer_Name = "Temporary_Layer";
    }
}
