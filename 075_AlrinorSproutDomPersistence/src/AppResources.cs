namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Messages of the image transformation extensions.
    /// </summary>
    internal static class AppResources
    {
        internal const string SR_PARAM_NULL_ERROR = "The parameter is null.";
    }
}
