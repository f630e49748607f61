namespace Alrinor.Sprout.Dom.Imaging
{
    using System;

    /// <summary>
    /// This is a bit set: PanoramaTile is 1, so further flags must use powers of two.
    /// </summary>
    [Flags]
    public enum ImageFlags
    {
        /// <summary>
        /// The none flag.
        /// </summary>
        None = 0,

        /// <summary>
        /// The PanoramaTile flag.
        /// </summary>
        PanoramaTile = 1,
        UseAsTile = 2,
        UsedAsTile = 4,
        PanoramaImage = 8,
        ProtectedDontDelete = 16,
        AssignColourOnRender = 32
    }
}
