// Stands in for the obfuscator's string loader that the build tool injected into this assembly.
// Its hidden string table is not in the repository and is not decoded here: every lookup fails,
// so the configuration section names that it hid stay unread.
using System;

namespace ResourceStrings
{
    internal static class NativeLoader
    {
        public static string LoadStringResource(int index)
        {
            throw new NotSupportedException(string.Format("Hidden string resource {0} is not available.", index));
        }
    }
}
