using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Contracts.Math.Cuda
{
  /// <summary>
  /// Provides a method for querying collection of <see cref="CudaDeviceInfo"/>.
  /// </summary>
  public interface IQueryCudaDeviceInfo
  {
    /// <summary>
    /// Tries to get collection of <see cref="CudaDeviceInfo"/>.
    /// </summary>
    /// <param name="cudaDeviceInfos">Device information.</param>
    /// <returns></returns>
    bool TryGetDeviceInfos(out List<CudaDeviceInfo>  cudaDeviceInfos);

    /// <summary>
    /// Tries to get the driver version.
    /// </summary>
    /// <param name="major">The major version.</param>
    /// <param name="minor">The minor version.</param>
    /// <returns></returns>
    bool TryGetDriverVersion(out int major,out int minor);
  }
}
