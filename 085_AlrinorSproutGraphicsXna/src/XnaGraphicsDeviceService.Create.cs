using System;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Toolkit.Graphics;
using RasterizerState = SharpDX.Toolkit.Graphics.RasterizerState;

namespace Alrinor.Sprout.Graphics.Xna
{
    public sealed partial class XnaGraphicsDeviceService
    {
        /// <summary>
        /// Creates the shared device on the preferred adapter, else on the adapter with the highest
        /// feature level; the device's settings are worked out on first use.
        /// </summary>
        private XnaGraphicsDeviceService()
        {
            var adapter = GetPreferredAdapter() ?? GetBestAdapter();
            this.GraphicsDevice = adapter != null ? GraphicsDevice.New(adapter) : GraphicsDevice.New();

            this.rasterizerStateCullNoneSolid = new Lazy<RasterizerState>(this.GetRasterizerStateCullNoneSolid);
            this.rasterizerStateCullBackSolid = new Lazy<RasterizerState>(this.GetRasterizerStateCullBackSolid);
            this.rasterizerStateCullFrontSolid = new Lazy<RasterizerState>(this.GetRasterizerStateCullFrontSolid);
            this.rasterizerStateCullNoneWireFrame = new Lazy<RasterizerState>(this.GetRasterizerStateCullNoneWireFrame);
            this.featureLevel = new Lazy<FeatureLevel>(() => this.GraphicsDevice.FeatureLevel());
            this.renderTargetColorFormat = new Lazy<Format>(this.GetRenderTargetColorFormat);
            this.depthStencilFormat = new Lazy<Format>(this.GetDepthStencilFormat);
            this.sampleDescription = new Lazy<SampleDescription>(this.GetSampleDescription);
            this.isMultiSampling = new Lazy<bool>(() => this.SampleDescription.Count > 1);
            this.direct2DService = new Lazy<IXnaDirect2DService>(() => new XnaDirect2DService(this, SharpDX.Direct2D1.DebugLevel.None));
        }

        /// <summary>
        /// A 24-bit depth with an 8-bit stencil where the device can render it, else a 16-bit depth.
        /// </summary>
        private Format GetDepthStencilFormat()
        {
            var device = (SharpDX.Direct3D11.Device)this.GraphicsDevice;
            return device == null || device.CheckFormatSupport(Format.D24_UNorm_S8_UInt).HasFlag(FormatSupport.DepthStencil)
                ? Format.D24_UNorm_S8_UInt
                : Format.D16_UNorm;
        }
    }
}
