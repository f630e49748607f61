namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The editor's constructor: it builds the view mode handlers that <see cref="Initialize"/> registers.
    /// </summary>
    public sealed partial class GeometryEditor
    {
        private GeometryEditor()
        {
            modifyFeatureModeHandler = new ModifyFeatureModeHandler(this);
            splitFeatureHandler = new SplitFeatureModeHandler(this);
            removePointHandler = new RemovePointModeHandler(this);
        }
    }
}
