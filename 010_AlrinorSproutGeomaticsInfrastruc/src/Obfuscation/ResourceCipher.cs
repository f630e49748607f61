// Stands in for the obfuscator's hidden-string table (ResourceLoader.ResourceCipher), which is not in the repo.
// Nothing is decoded: every lookup gives null.
namespace ResourceLoader
{
    internal static class ResourceCipher
    {
        internal static string DecryptStringAt(int index)
        {
            return null;
        }
    }
}
