using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Utility
{
    public static partial class FileUtils
    {
        /// <summary>
        /// Gets the UNC name of a path: a UNC path is its own, a path on a mapped network drive is
        /// resolved by the Windows network provider. Local paths, and systems without that
        /// provider, give false.
        /// </summary>
        public static bool TryGetUniversalName(string path, out string universalName)
        {
            universalName = null;
            if (string.IsNullOrEmpty(path)) return false;
            if (path.StartsWith(@"\\", StringComparison.Ordinal))
            {
                universalName = path;
                return true;
            }

            if (!IsNetworkPath(path)) return false;

            try
            {
                int size = 1024;
                IntPtr buffer = Marshal.AllocHGlobal(size);
                try
                {
                    // UNIVERSAL_NAME_INFO_LEVEL: the buffer starts with a pointer to the UNC name.
                    if (WNetGetUniversalName(Path.GetFullPath(path), 1, buffer, ref size) != 0) return false;
                    universalName = Marshal.PtrToStringUni(Marshal.ReadIntPtr(buffer));
                    return !string.IsNullOrEmpty(universalName);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetUniversalName(string localPath, int infoLevel, IntPtr buffer, ref int bufferSize);
    }
}
