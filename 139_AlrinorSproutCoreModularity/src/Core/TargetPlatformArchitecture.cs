namespace Alrinor.Sprout.Core
{
    /// <summary>
    /// The processor architecture the process runs as.
    /// </summary>
    public enum TargetPlatformArchitecture
    {
        X86,
        X64
    }
}
