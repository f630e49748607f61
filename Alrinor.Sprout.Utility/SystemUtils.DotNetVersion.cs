namespace Alrinor.Sprout.Utility
{
    using System.Runtime.InteropServices;

    public static partial class SystemUtils
    {
        /// <summary>
        /// The name and version of the .NET runtime the program runs on, e.g. ".NET Framework 4.8.4645.0".
        /// </summary>
        public static string GetDotNetVersion() => RuntimeInformation.FrameworkDescription;
    }
}
