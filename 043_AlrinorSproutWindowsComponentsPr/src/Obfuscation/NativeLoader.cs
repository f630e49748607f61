// Stands in for the obfuscator's string loader that the original build injected into this assembly
// (the tree builders call it by number). Its hidden string table is not in the repository and is not
// decoded here: every lookup yields the empty string.
namespace Loader
{
    internal static class NativeLoader
    {
        internal static string DecryptResourceText(int index)
        {
            return string.Empty;
        }
    }
}
