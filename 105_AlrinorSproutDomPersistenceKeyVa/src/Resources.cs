namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Texts of the encoders' errors.
    /// </summary>
    internal static class Resources
    {
        internal const string UnknownSerializationVersion = "The encoded object has an unknown serialization version.";
    }
}
