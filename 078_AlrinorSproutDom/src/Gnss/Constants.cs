namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Names shared by the data contracts of the GNSS domain objects.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The XML namespace of the serialized Sprout domain model.</summary>
        public const string SproutModelNamespace = "http://schemas.sprout.example/Sprout/Model";
    }
}
