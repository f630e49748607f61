namespace Alrinor.Sprout.Geomatics.Math.Cuda {
   using System.Collections.Generic;

   using Alrinor.Sprout.Geomatics.Contracts.Math.Cuda;
   using Alrinor.Sprout.Foundation.Geosynthesis.Math.Cuda;

   public sealed partial class QueryCudaDeviceInfo {
      /// <summary>
      /// The CUDA driver's version, e.g. 9020 gives 9 and 2; false when the driver cannot be loaded or asked.
      /// </summary>
      public bool TryGetDriverVersion(out int major, out int minor) {
         major = 0;
         minor = 0;
         if (!InitIfRequired() || NativeMethods.cuDriverGetVersion(out int version) != 0) {
            Logger.Info("No CUDA driver is available.");
            return false;
         }
         major = version / 1000;
         minor = version % 1000 / 10;
         return true;
      }

      /// <summary>
      /// The CUDA devices with their compute capability and memory; false when the driver cannot be loaded or asked.
      /// </summary>
      public bool TryGetDeviceInfos(out List<CudaDeviceInfo> cudaDeviceInfos) {
         cudaDeviceInfos = new List<CudaDeviceInfo>();
         if (!InitIfRequired() || NativeMethods.cuDeviceGetCount(out int count) != 0) {
            return false;
         }
         for (var device = 0; device < count; device++) {
            if (NativeMethods.cuDeviceComputeCapability(out int major, out int minor, device) != 0
               || NativeMethods.cuDeviceTotalMem(out long memory, device) != 0) {
               return false;
            }
            cudaDeviceInfos.Add(new CudaDeviceInfo { DeviceId = device, ComputeCapabilityMajor = major, ComputeCapabilityMinor = minor, TotalMemory = memory });
         }
         return true;
      }
   }
}
