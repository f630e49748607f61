namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// Chunk sizes of the XNA collections, and the empty count they are compared with.
    /// </summary>
    internal static class XnaCollectionCapacity
    {
        public const int C00000 = 0;

        public const int C04096 = 4096;
    }
}
