/*
 * Creates a Direct2D device and device context over the DXGI device behind the graphics service's
 * Direct3D 11 device, plus a DirectWrite factory. This lets text and 2D shapes be drawn with the
 * same device as the 3D view.
 */
using SharpDX.Direct2D1;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Direct2D and DirectWrite on top of the shared Direct3D device, for drawing text and 2D
    /// shapes into the 3D view.
    /// </summary>
    internal sealed class XnaDirect2DService : IXnaDirect2DService
    {
        public XnaDirect2DService(XnaGraphicsDeviceService graphicsDeviceService, DebugLevel debugLevel)
        {
            var device3D = (SharpDX.Direct3D11.Device)graphicsDeviceService.GraphicsDevice;

            // Only the Device built from them is kept; the DXGI device wrapper and the factory are
            // released when the using blocks end.
            using (var dxgiDevice = device3D.QueryInterface<SharpDX.DXGI.Device>())
            using (var factory = new Factory1(FactoryType.MultiThreaded, debugLevel))
            {
                this.Device = new Device(factory, dxgiDevice);
            }

            this.DeviceContext = new DeviceContext(this.Device, DeviceContextOptions.None);
            this.DirectWriteFactory = new SharpDX.DirectWrite.Factory1();
        }

        public Device Device { get; }

        public DeviceContext DeviceContext { get; }

        public SharpDX.DirectWrite.Factory1 DirectWriteFactory { get; }

        /// <summary>
        /// Objects are released in the reverse order of their creation, with the context released
        /// before the device it came from.
        /// </summary>
        public void Dispose()
        {
            this.DirectWriteFactory.Dispose();
            this.DeviceContext.Dispose();
            this.Device.Dispose();
        }
    }
}
