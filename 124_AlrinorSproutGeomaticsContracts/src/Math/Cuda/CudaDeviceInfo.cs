/*
 * Describes one CUDA device: its compute capability as major and minor numbers, its total memory
 * and its index. Only the index gets a non-default starting value.
 */
namespace Alrinor.Sprout.Geomatics.Contracts.Math.Cuda;

using System;

public sealed class CudaDeviceInfo
{

    private int _computeCapabilityMajor;
    /// <summary>Major version</summary>
    public int ComputeCapabilityMajor
    {
        get => this._computeCapabilityMajor;
        set => this._computeCapabilityMajor = value;
    }

    private int _computeCapabilityMinor;
    /// <summary>Minor version</summary>
    public int ComputeCapabilityMinor
    {
        get => this._computeCapabilityMinor;
        set => this._computeCapabilityMinor = value;
    }

    private int _deviceId;
    /// <summary>Zero-based index of the device, or -1 of non existent</summary>
    public int DeviceId
    {
        get => this._deviceId;
        set => this._deviceId = value;
    }

    private long _totalMemory;
    public long TotalMemory
    {
        get => this._totalMemory;
        set => this._totalMemory = value;
    }

    public CudaDeviceInfo()
    {
        // DeviceId starts at -1 rather than the default 0, because 0 is a valid zero-based index
        // and would name the first device. The remaining fields stay 0.
        this.DeviceId = -1;
    }
}
