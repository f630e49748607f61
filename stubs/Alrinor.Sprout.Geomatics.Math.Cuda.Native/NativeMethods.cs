// Stand-in for the native CUDA driver loader (the CUDA extension wrangler and driver API calls) that 134's C++/CLI
// QueryCudaDeviceInfo calls. There is no CUDA driver here: loading it fails, so no driver version or device is reported.
namespace Alrinor.Sprout.Foundation.Geosynthesis.Math.Cuda
{
    public static class NativeMethods
    {
        // The result codes of the loader and the driver API: 0 is success.
        private const int LoaderFailed = -1;

        private const int NotInitialized = 3;

        public static int cuewInit(uint flags) => LoaderFailed;

        public static int cuDriverGetVersion(out int driverVersion)
        {
            driverVersion = 0;
            return NotInitialized;
        }

        public static int cuDeviceGetCount(out int count)
        {
            count = 0;
            return NotInitialized;
        }

        public static int cuDeviceComputeCapability(out int major, out int minor, int device)
        {
            major = 0;
            minor = 0;
            return NotInitialized;
        }

        public static int cuDeviceTotalMem(out long bytes, int device)
        {
            bytes = 0;
            return NotInitialized;
        }
    }
}
