namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Argument names and messages of this assembly.
    /// </summary>
    internal static class StringLibrary
    {
        public const string Camera = "camera";

        public const string IsNotValidPrimitiveType = "{0} is not a valid primitive type.";
    }
}
