/*
 * Declares Win32 interop for the shell's file-information call and the MPR network-resource
 * enumeration functions, plus a helper that asks the shell for a path's display name.
 * GetDisplayName fills an SHFILEINFO through SHGetFileInfo and returns its name field only when
 * the call reports success. The enumeration imports take their scope, type and usage values from
 * the enums in FileSystemTree.NetworkDrives; WNetOpenEnum yields a handle that WNetEnumResource
 * reads from and WNetCloseEnum releases.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	internal static class NativeMethods
	{
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;

            /// <summary>
            /// ByValTStr marshals these fields as fixed inline character buffers, 260 and 80
            /// characters long, so Marshal.SizeOf in GetDisplayName covers the whole structure.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
            SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,
            SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// SHGFI_DISPLAYNAME tells SHGetFileInfo to fill szDisplayName; FILE_ATTRIBUTE_NORMAL is
        /// passed as the attribute argument.
        /// </summary>
        public const uint SHGFI_DISPLAYNAME = 0x000000200;
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [DllImport("shell32")]
        public extern static Int32 SHGetFileInfo(String pszPath,
        uint dwFileAttributes,
        out SHFILEINFO psfi,
        uint cbFileInfo, uint flags);

        /// <summary>
        /// AsAny lets callers pass either null or a resource structure for lpNetResource.
        /// </summary>
        [DllImport("MPR.dll", CharSet = CharSet.Auto)]
        public static extern int WNetOpenEnum(
            FileSystemTree.NetworkDrives.RESOURCE_SCOPE dwScope,
            FileSystemTree.NetworkDrives.RESOURCE_TYPE dwType,
            FileSystemTree.NetworkDrives.RESOURCE_USAGE dwUsage,
             [MarshalAs(UnmanagedType.AsAny), In]object lpNetResource,
            out IntPtr lphEnum);

        /// <summary>
        /// lpcCount and lpBufferSize are passed by reference and updated by the call.
        /// </summary>
        [DllImport("MPR.dll", CharSet = CharSet.Auto)]
        public static extern int WNetEnumResource(
            IntPtr hEnum,
            ref int lpcCount,
            IntPtr lpBuffer,
            ref int lpBufferSize);

        [DllImport("MPR.dll", CharSet = CharSet.Auto)]
        public static extern int WNetCloseEnum(IntPtr hEnum);

        public static string GetDisplayName(string path)
        {
            SHFILEINFO shellInfo = new SHFILEINFO();
            // Convert.ToBoolean turns any non-zero result into true; a zero result means the shell
            // call failed, and the method then returns null.
            if (Convert.ToBoolean(NativeMethods.SHGetFileInfo(path,
                    NativeMethods.FILE_ATTRIBUTE_NORMAL, out shellInfo,
                    (uint)Marshal.SizeOf(typeof(NativeMethods.SHFILEINFO)),
                    NativeMethods.SHGFI_DISPLAYNAME)))
            {
                return shellInfo.szDisplayName;
            }
            return null;
        }
	}
}
