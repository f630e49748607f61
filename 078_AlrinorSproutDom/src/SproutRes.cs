namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// Argument names used in exceptions.
    /// </summary>
    internal static class SproutRes
    {
        public static string transformationInstance => Resources.SproutRes_transformationInstance;
    }
}
