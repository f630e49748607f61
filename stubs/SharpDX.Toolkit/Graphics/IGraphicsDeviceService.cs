// Stands in for SharpDX.Toolkit.Graphics.IGraphicsDeviceService: the service that hands out the graphics device.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    public interface IGraphicsDeviceService
    {
        event EventHandler<EventArgs> DeviceChangeBegin;

        event EventHandler<EventArgs> DeviceChangeEnd;

        event EventHandler<EventArgs> DeviceCreated;

        event EventHandler<EventArgs> DeviceLost;

        GraphicsDevice GraphicsDevice { get; }
    }
}
