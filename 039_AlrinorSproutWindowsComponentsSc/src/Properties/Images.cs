namespace Alrinor.Sprout.Windows.Components.Scanning.Properties
{
    /// <summary>Image keys of this assembly's images that its callers use; each value is its own name.</summary>
    internal static class Images
    {
        public const string AddScans16 = "AddScans16";
    }
}
