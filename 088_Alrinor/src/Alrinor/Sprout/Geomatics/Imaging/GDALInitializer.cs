/*
 * Calls the native GDAL function GDALAllRegister through P/Invoke from Initialize, and sets a
 * static flag so that later calls skip the native call.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    internal sealed class GDALInitializer
    {
        private static bool initialized = false;

        public static void Initialize()
        {
            if (!GDALInitializer.initialized)
            {
                GDALInitializer.GDALAllRegister();
                GDALInitializer.initialized = true;
            }
        }

        [DllImport("gdal", CallingConvention = CallingConvention.Cdecl)]
        private static extern void GDALAllRegister();
    }
}
