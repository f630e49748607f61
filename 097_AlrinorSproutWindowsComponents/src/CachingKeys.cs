namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>Keys of the user's file-system cache that this assembly's callers use; each value is its own name.</summary>
    internal static class CachingKeys
    {
        public const string ExportCurrentTargetDirectory = "ExportCurrentTargetDirectory";
    }
}
