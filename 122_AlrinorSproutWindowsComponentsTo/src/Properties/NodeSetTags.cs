namespace Alrinor.Sprout.Windows.Components.Tools.Properties
{
    /// <summary>
    /// The tags (data template keys) of the layer manager's root nodes, one per layer tab.
    /// </summary>
    internal static class NodeSetTags
    {
        internal const string PredefinedLayers = "PredefinedLayers";

        internal const string ThematicLayers = "ThematicLayers";
    }
}
