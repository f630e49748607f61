namespace StartupBootstrap
{
    /// <summary>
    /// Stands in for the obfuscator's start-up hook of the original build, which prepares its own
    /// runtime; without that runtime there is nothing to prepare.
    /// </summary>
    internal static class MM8gTuTmJY13xUTXXB
    {
        internal static void lUtR8vTzikaTg()
        {
        }
    }
}
