namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Messages of the transition curve evaluators.
    /// </summary>
    internal static class Messages
    {
        internal const string GeometryInvalidValue = "The value is not valid for this geometry.";
    }
}
