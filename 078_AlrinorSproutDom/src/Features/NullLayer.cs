namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// The null layer; a layer property may not be set to it (type constraints name it).
    /// </summary>
    public sealed class NullLayer
    {
    }
}
