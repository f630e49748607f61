using SharpDX.Direct3D;
using SharpDX.Toolkit.Graphics;
using Device = SharpDX.Direct3D11.Device;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Capabilities of a graphics device that follow from its feature level.
    /// </summary>
    public static class GraphicsDeviceExtensions
    {
        /// <summary>
        /// Gets the feature level of the device; a device without a native Direct3D device counts
        /// as the lowest level.
        /// </summary>
        public static FeatureLevel FeatureLevel(this GraphicsDevice graphicsDevice)
        {
            var device = (Device)graphicsDevice;
            return device != null ? device.FeatureLevel : SharpDX.Direct3D.FeatureLevel.Level_9_1;
        }

        /// <summary>
        /// Level 9.1 hardware draws at most 65535 primitives in one call.
        /// </summary>
        public static int MaxPrimitiveCount(this GraphicsDevice graphicsDevice)
        {
            return graphicsDevice.FeatureLevel() <= SharpDX.Direct3D.FeatureLevel.Level_9_1 ? 65535 : int.MaxValue;
        }

        /// <summary>
        /// Textures shared with other devices need feature level 10.0 or higher.
        /// </summary>
        public static bool IsSharedTextureSupported(GraphicsDevice graphicsDevice)
        {
            return graphicsDevice.FeatureLevel() >= SharpDX.Direct3D.FeatureLevel.Level_10_0;
        }
    }
}
