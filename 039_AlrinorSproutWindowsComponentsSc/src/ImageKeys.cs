namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>Image keys of the ribbon groups that this assembly's callers use; each value is its own name.</summary>
    internal static class ImageKeys
    {
        public const string Scanning_group32 = "Scanning_group32";
    }
}
