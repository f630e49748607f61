using System;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Utility
{
    public static partial class FileUtils
    {
        /// <summary>
        /// The name of the file type of an extension (".txt"), as the Windows shell shows it;
        /// where there is no Windows shell, or it knows none, the extension in capitals and
        /// "File" ("TXT File").
        /// </summary>
        public static string GetFileTypeDescription(string extension)
        {
            var bare = (extension ?? string.Empty).TrimStart('.');
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var info = new ShFileInfo();
                // SHGFI_TYPENAME | SHGFI_USEFILEATTRIBUTES, for FILE_ATTRIBUTE_NORMAL: the file need not exist.
                if (SHGetFileInfo("." + bare, 0x80, ref info, (uint)Marshal.SizeOf(info), 0x400 | 0x10) != IntPtr.Zero && !string.IsNullOrEmpty(info.TypeName))
                {
                    return info.TypeName;
                }
            }

            return bare.Length == 0 ? "File" : bare.ToUpperInvariant() + " File";
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string path, uint fileAttributes, ref ShFileInfo info, uint infoSize, uint flags);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ShFileInfo
        {
            public IntPtr Icon;
            public int IconIndex;
            public uint Attributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string DisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string TypeName;
        }
    }
}
