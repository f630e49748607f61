namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Surface group.
    /// </summary>
    partial class SurfaceGroup
    {
    }
}
