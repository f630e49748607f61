namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// The root of the layer tree; a feature may not be placed on it (type constraints name it).
    /// </summary>
    public sealed class RootLayer
    {
    }
}
