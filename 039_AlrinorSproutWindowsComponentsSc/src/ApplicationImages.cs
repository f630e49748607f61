namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>Application image keys that this assembly's callers use; each value is its own name.</summary>
    internal static class ApplicationImages
    {
        public const string AddScanGroup16 = "AddScanGroup16";
        public const string AddScanGroup32 = "AddScanGroup32";
    }
}
