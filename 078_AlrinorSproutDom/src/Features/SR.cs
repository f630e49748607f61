namespace Alrinor.Sprout.Dom.Features
{
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// The exception texts that the feature classes read.
    /// </summary>
    internal static class SR
    {
        public static string IllegalShapeArgument => Resources.IllegalShapeArgument;
    }
}
