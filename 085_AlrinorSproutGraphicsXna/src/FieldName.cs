namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Names of the toolkit buffer's non-public helpers that <see cref="XnaHelper"/> binds to.
    /// </summary>
    internal static class FieldName
    {
        public const string CheckPixelFormat = "CheckPixelFormat";

        public const string NewDescription = "NewDescription";
    }
}
