namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// A layer that only describes a type of layer; a code group may not be placed on it (type constraints name it).
    /// </summary>
    public sealed class LayerType
    {
    }
}
