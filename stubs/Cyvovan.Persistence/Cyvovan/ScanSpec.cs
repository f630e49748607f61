// Stand-in for the Cyvovan scan specification. The stand-in keeps one version per cell, so any
// MaxVersions of 1 or more returns that version.
namespace Cyvovan
{
    public sealed class ScanSpec
    {
        public int MaxVersions { get; set; }

        /// <summary>When set, scanned cells carry their keys only and no value.</summary>
        public bool KeysOnly { get; set; }
    }
}
