namespace Alrinor.Sprout.Core
{
    using System;

    /// <summary>
    /// Facts about the machine and process the program runs on.
    /// </summary>
    public sealed class SystemHost
    {
        public TargetPlatformArchitecture Architecture
        {
            get { return Environment.Is64BitProcess ? TargetPlatformArchitecture.X64 : TargetPlatformArchitecture.X86; }
        }
    }
}
