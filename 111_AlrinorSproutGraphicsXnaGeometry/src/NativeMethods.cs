/*
 * Declares the C runtime memcpy from msvcrt.dll through P/Invoke, so that unmanaged element arrays
 * can be copied as raw bytes.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;


    internal static class NativeMethods {
        #region Methods

        [DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
        public static extern IntPtr memcpy(IntPtr dest, IntPtr src, UIntPtr count);

        #endregion
    }
}
