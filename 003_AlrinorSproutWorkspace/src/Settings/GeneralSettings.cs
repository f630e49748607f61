namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Keys of the generic settings that the workspace stores in a catalog.
    /// </summary>
    public static class GeneralSettings
    {
        /// <summary>Key of the generic settings that hold the visibility of the virtual layers (see LayerProvider).</summary>
        public const string LayerVisibility = "LayerVisibility";
    }
}
