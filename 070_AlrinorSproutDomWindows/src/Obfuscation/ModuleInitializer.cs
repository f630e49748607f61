namespace CO5sEPhCP6SpH4XhV2
{
    /// <summary>
    /// Stands in for the obfuscator's start-up hook of the original build, which this repository
    /// does not hold. It does nothing.
    /// </summary>
    internal static class NJOADhoFiIhdt67r9V
    {
        internal static void OXe6niJzdpu4w()
        {
        }
    }
}
