/*
 * Provides one lazily created graphics device service that exposes settings derived from the
 * device: formats, sample description, feature level, rasterizer states and a Direct2D service,
 * each held in a Lazy field and computed on first read. The derived values depend on each other in
 * a chain. The rasterizer states read IsMultiSampling, which reads SampleDescription, which reads
 * RenderTargetColorFormat. DisableMultiSampling sets a flag that GetSampleDescription honours, and
 * replaces every Lazy if any multisample-dependent value was already computed. Dispose raises
 * DeviceDisposing, then releases the Direct2D service and the device. Two static helpers choose an
 * adapter, either by best feature level or by exact name.
 */
using NLog;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using SharpDX.Toolkit.Graphics;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Device = SharpDX.Direct3D11.Device;
using RasterizerState = SharpDX.Toolkit.Graphics.RasterizerState;

namespace Alrinor.Sprout.Graphics.Xna
{
    public sealed partial class XnaGraphicsDeviceService : IGraphicsDeviceService, IDisposable
    {
        #region Static Fields

        /// <summary>
        /// The singleton is built on the first read of Instance; a Lazy created from a factory
        /// alone uses thread-safe, run-once initialisation.
        /// </summary>
        private static readonly Lazy<XnaGraphicsDeviceService> InstanceField = new Lazy<XnaGraphicsDeviceService>(() => new XnaGraphicsDeviceService());

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        private Lazy<Format> depthStencilFormat;

        private Lazy<IXnaDirect2DService> direct2DService;

        /// <summary>
        /// Set by DisableMultiSampling and read by GetSampleDescription, so it only has effect on a
        /// sample description computed after it is set.
        /// </summary>
        private bool disableMultiSampling;

        private Lazy<FeatureLevel> featureLevel;

        /// <summary>
        /// When rebuilt by DisableMultiSampling it is true only when the sample count exceeds 1.
        /// </summary>
        private Lazy<bool> isMultiSampling;

        private Lazy<RasterizerState> rasterizerStateCullBackSolid;
        
        private Lazy<RasterizerState> rasterizerStateCullFrontSolid;

        private Lazy<RasterizerState> rasterizerStateCullNoneSolid;

        private Lazy<RasterizerState> rasterizerStateCullNoneWireFrame;

        private Lazy<Format> renderTargetColorFormat;

        private Lazy<SampleDescription> sampleDescription;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised by Dispose before the Direct2D service and the device are disposed, so handlers
        /// can still use the device.
        /// </summary>
        public event EventHandler<EventArgs> DeviceDisposing;

        #endregion

        #region Public Properties

        public static XnaGraphicsDeviceService Instance => InstanceField.Value;

        /// <summary>
        /// Gets or sets the name of the preferred graphics adapter.
        /// The graphics adapter whose description equals the preferred name will be used. 
        /// If PreferredGraphicsAdapter is not set, or no matching graphics adapter can be found, no preferred adapter is returned.
        /// </summary>
        /// <value>The name of the preferred graphics adapter.</value>
        public static string PreferredGraphicsAdapter { get; set; }

        /// <summary>
        /// Gets the depth stencil format.
        /// </summary>
        /// <value>The depth stencil format.</value>
        public Format DepthStencilFormat => this.depthStencilFormat.Value;

        /// <summary>
        /// Gets the Direct2D service.
        /// </summary>
        /// <value>The Direct2D service.</value>
        public IXnaDirect2DService Direct2DService => this.direct2DService.Value;

        /// <summary>
        /// Gets the feature level.
        /// </summary>
        /// <value>The feature level.</value>
        public FeatureLevel FeatureLevel => this.featureLevel.Value;

        /// <summary>
        /// Gets the graphics device.
        /// </summary>
        /// <value>The graphics device.</value>
        public GraphicsDevice GraphicsDevice { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this service is multi sampling.
        /// </summary>
        /// <value><c>true</c> if this service is multi sampling; otherwise, <c>false</c>.</value>
        public bool IsMultiSampling => this.isMultiSampling.Value;

        /// <summary>
        /// Gets a rasterizer state cull back solid.
        /// </summary>
        /// <value>The rasterizer state cull back solid.</value>
        public RasterizerState RasterizerStateCullBackSolid => this.rasterizerStateCullBackSolid.Value;

        /// <summary>
        /// Gets a rasterizer state cull front solid.
        /// </summary>
        /// <value>The rasterizer state cull front solid.</value>
        public RasterizerState RasterizerStateCullFrontSolid => this.rasterizerStateCullFrontSolid.Value;

        /// <summary>
        /// Gets a rasterizer state cull none solid.
        /// </summary>
        /// <value>The rasterizer state cull none solid.</value>
        public RasterizerState RasterizerStateCullNoneSolid => this.rasterizerStateCullNoneSolid.Value;

        /// <summary>
        /// Gets a rasterizer state cull none wire frame.
        /// </summary>
        /// <value>The rasterizer state cull none wire frame.</value>
        public RasterizerState RasterizerStateCullNoneWireFrame => this.rasterizerStateCullNoneWireFrame.Value;

        /// <summary>
        /// Gets the color of the render target format.
        /// </summary>
        /// <value>The color of the render target format.</value>
        public Format RenderTargetColorFormat => this.renderTargetColorFormat.Value;

        /// <summary>
        /// Gets the sample description.
        /// </summary>
        /// <value>The sample description.</value>
        public SampleDescription SampleDescription => this.sampleDescription.Value;

        #endregion

        #region Private Properties

        /// <summary>
        /// Subscribing to or unsubscribing from these interface events throws
        /// NotSupportedException; DeviceDisposing is the only event that accepts handlers.
        /// </summary>
        event EventHandler<EventArgs> IGraphicsDeviceService.DeviceChangeBegin
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event EventHandler<EventArgs> IGraphicsDeviceService.DeviceChangeEnd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event EventHandler<EventArgs> IGraphicsDeviceService.DeviceCreated
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event EventHandler<EventArgs> IGraphicsDeviceService.DeviceLost
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Disables the multi sampling.
        /// </summary>
        public void DisableMultiSampling()
        {
            this.disableMultiSampling = true;

            // If none of the multisample-dependent values has been evaluated yet, the existing
            // Lazy fields will see the new flag when they first run, so they are left alone.
            // Otherwise every Lazy is replaced so that the next read recomputes with multisampling
            // off.
            if (this.isMultiSampling.IsValueCreated || this.sampleDescription.IsValueCreated || this.renderTargetColorFormat.IsValueCreated || this.depthStencilFormat.IsValueCreated)
            {
                this.rasterizerStateCullNoneSolid = new Lazy<RasterizerState>(this.GetRasterizerStateCullNoneSolid);

                this.rasterizerStateCullBackSolid = new Lazy<RasterizerState>(this.GetRasterizerStateCullBackSolid);

                this.rasterizerStateCullFrontSolid = new Lazy<RasterizerState>(this.GetRasterizerStateCullFrontSolid);

                this.rasterizerStateCullNoneWireFrame = new Lazy<RasterizerState>(this.GetRasterizerStateCullNoneWireFrame);

                // Feature level is rebuilt too, so a reset leaves no Lazy holding an earlier
                // value.
                this.featureLevel = new Lazy<FeatureLevel>(() => this.GraphicsDevice.FeatureLevel());

                this.renderTargetColorFormat = new Lazy<Format>(this.GetRenderTargetColorFormat);

                this.depthStencilFormat = new Lazy<Format>(this.GetDepthStencilFormat);

                this.sampleDescription = new Lazy<SampleDescription> (this.GetSampleDescription);

                // For example, a sample count of 4 gives true and a count of 1 gives false; with
                // the flag now set, GetSampleDescription yields count 1.
                this.isMultiSampling = new Lazy<bool>(() => this.SampleDescription.Count > 1);

                // A fresh Direct2D service is created on next access, with Direct2D debug output
                // off.
                this.direct2DService = new Lazy<IXnaDirect2DService>(() => new XnaDirect2DService(this, SharpDX.Direct2D1.DebugLevel.None));
            }

            // Logged on every call, whether or not anything was rebuilt.
            Logger.Warn("Multi sampling is disabled");
        }
        #endregion

        #region IDisposable Implementation

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        public void Dispose()
        {
            // GraphicsDevice is nulled at the end, so a second Dispose returns here and does
            // nothing.
            if (this.GraphicsDevice == null)
            {
                return;
            }

            this.DeviceDisposing?.Invoke(this, EventArgs.Empty);

            // Checking IsValueCreated avoids creating the Direct2D service only to dispose it; it
            // is released before the device it was built on.
            if (this.direct2DService.IsValueCreated)
            {
                this.direct2DService.Value.Dispose();
            }

            this.GraphicsDevice.Dispose();

            this.GraphicsDevice = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the adapter with the highest supported feature level among those whose ToString
        /// contains at least one of the brands, ignoring case. If any enumeration or query throws,
        /// it returns null, and it also returns null when no adapter qualifies.
        /// </summary>
        private static GraphicsAdapter GetBestAdapter(params string[] brands)
        {
            try
            {
                GraphicsAdapter result = null;
                // The starting level never decides the outcome, because the first qualifying
                // adapter is taken whatever its level.
                FeatureLevel result1 = FeatureLevel.Level_9_1;

                for (int i = 0; i < GraphicsAdapter.Adapters.Length; i++)
                {
                    var wrapper = new
                        {
                            adapter = GraphicsAdapter.Adapters[i]
                        };

                    // The double negative reads as "some brand occurs in the adapter text". A null
                    // or empty brands array lets every adapter qualify.
                    if (brands == null || brands.Length == 0 || !brands.All(brand => wrapper.adapter.ToString().IndexOf(brand, StringComparison.OrdinalIgnoreCase) < 0))
                    {
                        FeatureLevel featureLevel = Device.GetSupportedFeatureLevel((Adapter1)wrapper.adapter);

                        // A strict greater-than keeps the earlier adapter on ties. For example, A
                        // at 10_0 then B at 11_0 gives B, while A and B both at 11_0 gives A.
                        if (result == null || featureLevel > result1)
                        {
                            result = wrapper.adapter;
                            result1 = featureLevel;
                        }
                    }
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Matches PreferredGraphicsAdapter against each adapter's description with an ordinal,
        /// case-sensitive comparison. A null or empty name returns null.
        /// </summary>
        private static GraphicsAdapter GetPreferredAdapter()
        {
            var name = PreferredGraphicsAdapter;

            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var adapters = GraphicsAdapter.Adapters;

            for (var i = 0; i < adapters.Length; i++)
            {
                var adapter = adapters[i];
                if (string.Equals(adapter.Description.Description, name))
                {
                    var level = Device.GetSupportedFeatureLevel((Adapter1)adapter);
                    // The first name match ends the search. If its feature level is below 9_1 the
                    // result is null, and later adapters with the same name are not tried.
                    return level >= FeatureLevel.Level_9_1 ? adapter : null;
                }
            }

            return null;
        }

        /// <summary>
        /// At feature level 10_0 or higher it builds a solid back-culling state whose multisample
        /// flag follows IsMultiSampling, with antialiased lines off. Below that level, or if
        /// creation throws, it returns the device's built-in CullBack state. Reading
        /// IsMultiSampling here forces the sample description and render target format to be
        /// computed first.
        /// </summary>
        private RasterizerState GetRasterizerStateCullBackSolid()
        {
            if (this.FeatureLevel >= FeatureLevel.Level_10_0)
            {
                try
                {
                    return RasterizerState.New(
                        this.GraphicsDevice,
                        new RasterizerStateDescription
                        {
                            CullMode = CullMode.Back,
                            FillMode = FillMode.Solid,
                            IsMultisampleEnabled = this.IsMultiSampling,
                            IsAntialiasedLineEnabled = false
                        });
                }
                catch (Exception e)
                {
                    // Logging rather than rethrowing lets the caller still receive the built-in
                    // state below.
                    Logger.Error(e, "Unable to obtain backside cull rasterizer state");
                }
            }

            return this.GraphicsDevice.RasterizerStates.CullBack;
        }

        /// <summary>
        /// Same pattern as the back-culling getter, but culls front faces and falls back to the
        /// built-in CullFront state.
        /// </summary>
        private RasterizerState GetRasterizerStateCullFrontSolid()
        {
            if (this.FeatureLevel >= FeatureLevel.Level_10_0)
            {
                try
                {
                    return RasterizerState.New(
                        this.GraphicsDevice,
                        new RasterizerStateDescription
                        {
                            CullMode = CullMode.Front,
                            FillMode = FillMode.Solid,
                            IsMultisampleEnabled = this.IsMultiSampling,
                            IsAntialiasedLineEnabled = false
                        });
                }
                catch (Exception e)
                {
                    Logger.Error(e, "Unable to obtain backside cull rasterizer state");
                }
            }

            return this.GraphicsDevice.RasterizerStates.CullFront;
        }

        /// <summary>
        /// Same pattern with no culling; it falls back to the built-in CullNone state.
        /// </summary>
        private RasterizerState GetRasterizerStateCullNoneSolid()
        {
            if (this.FeatureLevel >= FeatureLevel.Level_10_0)
            {
                try
                {
                    return RasterizerState.New(
                        this.GraphicsDevice,
                        new RasterizerStateDescription
                        {
                            CullMode = CullMode.None,
                            FillMode = FillMode.Solid,
                            IsMultisampleEnabled = this.IsMultiSampling,
                            IsAntialiasedLineEnabled = false
                        });
                }
                catch (Exception e)
                {
                    Logger.Error(e, "Unable to obtain backside cull rasterizer state");
                }
            }

            return this.GraphicsDevice.RasterizerStates.CullNone;
        }

        /// <summary>
        /// The only getter that uses wireframe fill; it keeps culling off and falls back to the
        /// built-in WireFrameCullNone state.
        /// </summary>
        private RasterizerState GetRasterizerStateCullNoneWireFrame()
        {
            if (this.FeatureLevel >= FeatureLevel.Level_10_0)
            {
                try
                {
                    return RasterizerState.New(
                        this.GraphicsDevice,
                        new RasterizerStateDescription
                        {
                            CullMode = CullMode.None,
                            FillMode = FillMode.Wireframe,
                            IsMultisampleEnabled = this.IsMultiSampling,
                            IsAntialiasedLineEnabled = false
                        });
                }
                catch (Exception e)
                {
                    Logger.Error(e, "Unable to obtain backside cull rasterizer state");
                }
            }

            return this.GraphicsDevice.RasterizerStates.WireFrameCullNone;
        }

        /// <summary>
        /// Probes every value of the Format enum and keeps those the device reports as usable for
        /// render targets.
        /// </summary>
        private Format GetRenderTargetColorFormat()
        {
            var device = (Device)this.GraphicsDevice;
            var renderTargetFormats = new HashSet<Format>(typeof(Format).GetEnumValues().OfType<Format>().Where(f => device.CheckFormatSupport(f).HasFlag(FormatSupport.RenderTarget)));
            // B8G8R8A8_UNorm is preferred, then its sRGB variant. When neither is supported,
            // FirstOrDefault yields default(Format), which is Format.Unknown.
            var result          
                  = new[]
                      {
                          Format.B8G8R8A8_UNorm, Format.B8G8R8A8_UNorm_SRgb
                      }.FirstOrDefault(renderTargetFormats.Contains);

            if (result == Format.Unknown)
            {
                // The fallback takes whichever supported format the hash set enumerates first,
                // which is not a defined order. First throws InvalidOperationException if no
                // format supports render targets.
                result = renderTargetFormats.First();
            }

            return result;
        }

        private SampleDescription GetSampleDescription()
        {
            // Multisampling is considered only when not disabled and when the shared-texture check
            // passes.
            var d = !this.disableMultiSampling && GraphicsDeviceExtensions.IsSharedTextureSupported(this.GraphicsDevice);

            if (d)
            {
                var value = ConfigurationManager.AppSettings["IsMultiSampleEnabled"];
                if (!string.IsNullOrEmpty(value))
                {
                    // The IsMultiSampleEnabled app setting can only switch multisampling off.
                    // "false" disables it, and so does an unparsable value such as "yes", because
                    // TryParse writes false on failure. A missing or empty setting leaves it on.
                    bool.TryParse(value, out d);
                }
            }

            // The search starts at 8 samples and halves on each step, so it tries 8, then 4, then
            // 2.
            var count = 8;
            var quality = 0;

            if (d)
            {
                var device = (Device)this.GraphicsDevice;

                while (true)
                {
                    // The device reports zero quality levels for an unsupported count, which makes
                    // quality -1; otherwise quality becomes the highest level index. For example,
                    // 8 unsupported and 4 with three levels gives count 4 and quality 2.
                    quality = device.CheckMultisampleQualityLevels(this.RenderTargetColorFormat, count) - 1;

                    if (quality >= 0)
                    {
                        break;
                    }

                    count /= 2;

                    // When 2 is also unsupported, count drops to 1 without being queried, and
                    // quality 0 gives a non-multisampled description.
                    if (count == 1)
                    {
                        quality = 0;
                        break;
                    }
                }
            }
            else
            {
                // Count 1 with quality 0 is the standard single-sample description.
                count = 1;
                quality = 0;
            }

            // The log reflects the final count, so a search that fell through to 1 reports
            // multisampling as disabled.
            if (count > 1)
            {
                Logger.Info("Multi sampling enabled with count='{0}', quality='{1}'", count, quality);
            }
            else
            {
                Logger.Info("Multi sampling disabled!");
            }

            return new SampleDescription(count, quality);
        }
        #endregion
    }
}
