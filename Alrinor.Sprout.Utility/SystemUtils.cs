namespace Alrinor.Sprout.Utility
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// Facts about the machine the program runs on.
    /// Partial so that other callers' members can be added in files of their own.
    /// </summary>
    public static partial class SystemUtils
    {
        /// <summary>
        /// The machine's id (the Windows machine GUID; the machine name where there is none).
        /// Callers hash it before it leaves the machine.
        /// </summary>
        public static string TelemetryMachineId
        {
            get
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                {
                    return key?.GetValue("MachineGuid") as string ?? Environment.MachineName;
                }
            }
        }

        /// <summary>
        /// A readable name of the operating system, e.g. "Microsoft Windows NT 10.0.19045.0 (64-bit)".
        /// </summary>
        public static string OsFriendlyName =>
            Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)");
    }
}
