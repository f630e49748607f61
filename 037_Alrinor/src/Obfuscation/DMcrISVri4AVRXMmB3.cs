namespace lOu2UxjAe7s8lcdjaj
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Stands in for the obfuscator's native library helper of the original build: loads a native
    /// library, finds a function in it and frees it again.
    /// </summary>
    internal static class DMcrISVri4AVRXMmB3
    {
        internal static IntPtr Ugxqb1Zlb(string fileName) => LoadLibrary(fileName);

        internal static IntPtr xlIUDjePg(IntPtr library, string functionName) => GetProcAddress(library, functionName);

        internal static void Gs7TSy3ux(IntPtr library) => FreeLibrary(library);

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr library, string functionName);

        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr library);
    }
}
