/*
 * Renders Direct3D 11 content through a SharpDX Toolkit graphics device into offscreen color and
 * depth textures, and exposes the result to WPF as an ImageSource. Initialize decides whether to
 * use multisampling and which surface to use (a shared-texture Dx11ImageSource or a
 * DxImageSource), builds the texture descriptions, then StartRendering creates sized targets,
 * publishes Source and runs DeviceInitialize. Render draws only while the isDirty counter, guarded
 * by syncRoot, is positive: it clears the targets, calls DeviceRender, copies multisampled output
 * to a single-sample texture and presents the frame through the chosen surface. Resizes go through
 * CreateAndBindTargets, which marshals onto the dispatcher, and Dispose runs DeviceUninitialize
 * before releasing textures and surfaces.
 */
namespace Alrinor.Sprout.Windows.Controls.Xna
{
	using System;
	using System.IO;
	using System.Threading;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using Alrinor.Sprout.Graphics.Xna;
	using Alrinor.Sprout.Graphics.Xna.Contracts;
	using System.Configuration;
	using System.Windows.Threading;
	using SharpDX;
	using SharpDX.Direct3D11;
	using SharpDX.DXGI;
	using SharpDX.Toolkit.Graphics;
	using Color4 = SharpDX.Color4;
	using Resource = SharpDX.Direct3D11.Resource;
	using Format = SharpDX.DXGI.Format;
	using Texture2D = SharpDX.Direct3D11.Texture2D;
	using Device = SharpDX.Direct3D11.Device;
	using DepthStencilView = SharpDX.Direct3D11.DepthStencilView;
	using RenderTargetView = SharpDX.Direct3D11.RenderTargetView;


	/// <summary>
	/// Represents an internal Xna render target.
	/// </summary>
	/// <seealso cref="Alrinor.Sprout.Graphics.Xna.Contracts.IXnaRenderTarget"/>
	public sealed class XnaRenderTarget : IXnaRenderTarget, IDisposable
	{
		/// <summary>
		/// Thread that owns the WPF surfaces; target creation and the DX11 presentation step check
		/// CheckAccess and marshal work onto it.
		/// </summary>
		private readonly Dispatcher dispatcher;

		/// <summary>
		/// Guards isDirty, which Invalidate, IsDirty and Render may touch from different threads.
		/// </summary>
		private readonly object syncRoot;

		/// <summary>
		/// Unclamped size last passed to CreateAndBindTargetsInternal; reused to rebuild the
		/// targets when the front buffer becomes available again.
		/// </summary>
		private double actualHeight;

		private double actualWidth;

		private Texture2D colorBuffer;

		private RenderTarget2D colorBufferView;

		/// <summary>
		/// Template built once in Initialize; only Width and Height are rewritten on each resize.
		/// </summary>
		private Texture2DDescription colorDesc;

		/// <summary>
		/// Single-sample BGRA description, filled only when multisampling; it is marked Shared in
		/// DX11 mode because that texture is the one handed to the surface.
		/// </summary>
		private Texture2DDescription colorDescNms;

		private Texture2DDescription depthDesc;

		private Texture2D depthStencilBuffer;

		private DepthStencilView depthStencilBufferView;

		/// <summary>
		/// Count of pending renders, capped at 2 by Invalidate and decremented once per Render that
		/// passes the dirty check. For example, two Invalidate calls during a frame leave 2, so the
		/// next two Render calls both draw.
		/// </summary>
		private int isDirty;

		private bool isDx11ImageSource;

		private bool isMultiSampling;

		/// <summary>
		/// Single-sample copy of colorBuffer that the surfaces are given instead of colorBuffer
		/// when multisampling is on.
		/// </summary>
		private Texture2D renderTargetNms;

		private ImageSource source;

		/// <summary>
		/// Used only when isDx11ImageSource is false; surfaceDx11 serves the other mode, so only
		/// one of the two is created.
		/// </summary>
		private DxImageSource surface;

		private Dx11ImageSource surfaceDx11;

		/// <summary>
		/// Clear color applied to the color buffer before every frame.
		/// </summary>
		private Color4 background;

		private Action<GraphicsDevice> deviceInitialize;

		private Func<GraphicsDevice, RenderEventArgs> deviceRender;

		private Action<GraphicsDevice> deviceUninitialize;

		private GraphicsDevice graphicsDevice;

		private Action<ImageSource> imageSourceChanged;

		/// <summary>
		/// Gets the actual height.
		/// </summary>
		public double ActualHeight
		{
			get
			{
				return this.actualHeight;
			}
		}

		/// <summary>
		/// Gets the actual width.
		/// </summary>
		public double ActualWidth
		{
			get
			{
				return this.actualWidth;
			}
		}

		[CLSCompliant(false)]
		public Color4 Background
		{
			get
			{
				return this.background;
			}

			set
			{
				this.background = value;
			}
		}

		/// <summary>
		/// Gets or sets the device initialize action.
		/// </summary>
		/// <value>
		/// The device initialize.
		/// </value>
		[CLSCompliant(false)]
		public Action<GraphicsDevice> DeviceInitialize
		{
			get
			{
				return this.deviceInitialize;
			}

			set
			{
				this.deviceInitialize = value;
			}
		}

		/// <summary>
		/// Gets or sets the device render function.
		/// </summary>
		/// <value>
		/// The device render function.
		/// </value>
		[CLSCompliant(false)]
		public Func<GraphicsDevice, RenderEventArgs> DeviceRender
		{
			get
			{
				return this.deviceRender;
			}

			set
			{
				this.deviceRender = value;
			}
		}

		/// <summary>
		/// Gets or sets the device uninitialize.
		/// </summary>
		/// <value>
		/// The device uninitialize.
		/// </value>
		[CLSCompliant(false)]
		public Action<GraphicsDevice> DeviceUninitialize
		{
			get
			{
				return this.deviceUninitialize;
			}

			set
			{
				this.deviceUninitialize = value;
			}
		}

		/// <summary>
		/// Gets the graphics device.
		/// </summary>
		/// <value>
		/// The graphics device.
		/// </value>
		[CLSCompliant(false)]
		public GraphicsDevice GraphicsDevice
		{
			get
			{
				return this.graphicsDevice;
			}

			private set
			{
				this.graphicsDevice = value;
			}
		}

		/// <summary>
		/// Gets the graphics device service implementation.
		/// </summary>
		/// <value>
		/// The graphics device service.
		/// </value>
		[CLSCompliant(false)]
		public IGraphicsDeviceService GraphicsDeviceService
		{
			get
			{
				return XnaGraphicsDeviceService.Instance;
			}
		}

		/// <summary>
		/// Gets the image source changed action.
		/// </summary>
		/// <value>
		/// The image source changed.
		/// </value>
		[CLSCompliant(false)]
		public Action<ImageSource> ImageSourceChanged
		{
			get
			{
				return this.imageSourceChanged;
			}

			set
			{
				this.imageSourceChanged = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is dirty and should rerender.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
		/// </value>
		public bool IsDirty
		{
			get
			{
				bool isDirty;

				// A positive count means at least one render is still pending.
				lock (this.syncRoot)
				{
					isDirty = this.isDirty > 0;
				}

				return isDirty;
			}

			set
			{
				// True goes through Invalidate, which increments with the cap; false drops every
				// pending render at once.
				if (value)
				{
					this.Invalidate();
				}
				else
				{
					lock (this.syncRoot)
					{
						this.isDirty = 0;
					}
				}
			}
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>
		/// The source.
		/// </value>
		public ImageSource Source
		{
			get
			{
				return this.source;
			}

			private set
			{
				this.source = value;

				// Listeners are notified on every assignment, including the null set by
				// StopRendering.
				var handler = this.ImageSourceChanged;
				if (handler != null)
				{
					handler(this.source);
				}
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			// Invalidate first so Render gets past its dirty check; clear=true skips DeviceRender
			// and presents only the Background color through empty RenderEventArgs.
			this.Invalidate();
			this.Render(null, true);
		}

		/// <summary>
		/// Clears the depth and stencil buffer.
		/// </summary>
		public void ClearDepthAndStencilBuffer()
		{
			// Before targets exist there is nothing to clear; depth resets to 1.0 and stencil to
			// 0.
			if (this.depthStencilBufferView != null)
			{
				this.GraphicsDevice.Clear(
					this.depthStencilBufferView, DepthStencilClearFlags.Depth | DepthStencilClearFlags.Stencil, 1.0f, 0);
			}
		}

		/// <summary>
		/// Creates the and bind targets.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public async void CreateAndBindTargets(double width, double height)
		{
			// On the dispatcher thread the targets are built synchronously; otherwise the work is
			// queued at Send priority and, since this is async void, the caller continues before
			// the targets exist.
			if (this.dispatcher.CheckAccess())
			{
				this.CreateAndBindTargetsInternal(width, height);
			}
			else
			{
				await this.dispatcher.InvokeAsync(() => this.CreateAndBindTargetsInternal(width, height),
					DispatcherPriority.Send);
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// StopRendering leaves surfaceDx11 alone, so it is disposed separately here.
			this.StopRendering();
			Disposer.RemoveAndDispose(ref this.surfaceDx11);
		}

		/// <summary>
		/// Initializes the specified width.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public void Initialize(double width, double height)
		{
			// The cast requires the service to be an XnaGraphicsDeviceService; the device is
			// assigned before the try, so it stays set if setup fails.
			var graphicsDeviceService = (XnaGraphicsDeviceService)this.GraphicsDeviceService;
			this.GraphicsDevice = graphicsDeviceService.GraphicsDevice;

			try
			{
				var isMultiSampling = graphicsDeviceService.IsMultiSampling;
				this.isMultiSampling = isMultiSampling;

				// The DX11 surface is used only when this app setting matches the second resource
				// string, ignoring case, and the device supports shared textures.
				var imageSourceSetting = ConfigurationManager.AppSettings[GetResourceString(328)];
				this.isDx11ImageSource =
					string.Equals(imageSourceSetting, GetResourceString(392), StringComparison.InvariantCultureIgnoreCase)
					&& GraphicsDeviceExtensions.IsSharedTextureSupported(this.GraphicsDevice);

				if (this.isDx11ImageSource)
				{
					this.surfaceDx11 = new Dx11ImageSource();
					// Lets the targets be rebuilt and redrawn once the front buffer comes back.
					this.surfaceDx11.IsFrontBufferAvailableChanged += this.OnIsFrontBufferAvailableChanged;
				}

				var sampleDescription = graphicsDeviceService.SampleDescription;

				ResourceOptionFlags option;
				// Without multisampling colorBuffer itself goes to the Dx11ImageSource, so it must
				// be shared; with multisampling the Shared flag goes on colorDescNms instead.
				if (this.isDx11ImageSource && !isMultiSampling)
				{
					option = ResourceOptionFlags.Shared;
				}
				else
				{
					option = ResourceOptionFlags.None;
				}

				this.colorDesc = new Texture2DDescription
				{
					BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource,
					Format = graphicsDeviceService.RenderTargetColorFormat,
					MipLevels = 1,
					SampleDescription = sampleDescription,
					Usage = ResourceUsage.Default,
					OptionFlags = option,
					CpuAccessFlags = CpuAccessFlags.None,
					ArraySize = 1
				};

				this.depthDesc = new Texture2DDescription
				{
					BindFlags = BindFlags.DepthStencil,
					Format = graphicsDeviceService.DepthStencilFormat,
					MipLevels = 1,
					SampleDescription = sampleDescription,
					Usage = ResourceUsage.Default,
					OptionFlags = ResourceOptionFlags.None,
					CpuAccessFlags = CpuAccessFlags.None,
					ArraySize = 1
				};

				if (isMultiSampling)
				{
					this.colorDescNms = new Texture2DDescription
					{
						BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource,
						Format = Format.B8G8R8A8_UNorm,
						MipLevels = 1,
						SampleDescription = new SampleDescription(1, 0),
						Usage = ResourceUsage.Default,
						OptionFlags = this.isDx11ImageSource ? ResourceOptionFlags.Shared : ResourceOptionFlags.None,
						CpuAccessFlags = CpuAccessFlags.None,
						ArraySize = 1
					};
				}

				// Creates the textures with the chosen sample description; a failure there lands
				// in the catch below.
				this.StartRendering(width, height);
			}
			catch (Exception)
			{
				// With multisampling, partly built resources are disposed, the service is asked to
				// disable multisampling and Initialize is retried; a failure without multisampling
				// is rethrown.
				if (this.isMultiSampling)
				{
					Disposer.RemoveAndDispose(ref this.surface);
					Disposer.RemoveAndDispose(ref this.colorBufferView);
					Disposer.RemoveAndDispose(ref this.depthStencilBufferView);
					Disposer.RemoveAndDispose(ref this.colorBuffer);
					Disposer.RemoveAndDispose(ref this.depthStencilBuffer);
					Disposer.RemoveAndDispose(ref this.renderTargetNms);
					graphicsDeviceService.DisableMultiSampling();
					this.Initialize(width, height);
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Invalidates this instance.
		/// </summary>
		public void Invalidate()
		{
			var originalSyncRoot = this.syncRoot;

			var gotLock = false;
			try
			{
				// The ref flag lets the finally block exit the monitor only if it was actually
				// entered.
				Monitor.Enter(originalSyncRoot, ref gotLock);

				// Saturates at 2: 0 becomes 1, 1 becomes 2, and 2 stays 2.
				this.isDirty = Math.Min(this.isDirty + 1, 2);
			}
			finally
			{
				if (gotLock)
				{
					Monitor.Exit(originalSyncRoot);
				}
			}
		}

		/// <summary>
		/// Renders the specified rendering.
		/// </summary>
		/// <param name="rendering">The rendering.</param>
		[CLSCompliant(false)]
		public void Render(Action<RenderEventArgs> rendering)
		{
			// The public overload never takes the clear path.
			this.Render(rendering, false);
		}

		/// <summary>
		/// Saves this image to a different encoded format.
		/// </summary>
		/// <param name="encoder">The encoder.</param>
		/// <param name="target">The target stream.</param>
		/// <exception cref="System.ArgumentNullException">target</exception>
		public void SaveAs(BitmapEncoder encoder, Stream target)
		{
			if (encoder == null)
			{
				throw new ArgumentNullException("encoder");
			}

			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// The cast requires Source to be a BitmapSource; another ImageSource type throws
			// InvalidCastException here.
			var bitmapFrame = BitmapFrame.Create((BitmapSource)this.Source);
			encoder.Frames.Add(bitmapFrame);
			encoder.Save(target);
		}

		/// <summary>
		/// Gets the resource string with the specified identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The resource string.</returns>
		private static string GetResourceString(int id)
		{
			return (string)ResourceHost.StringResources.GetString(id);
		}

		/// <summary>
		/// Clears the render target.
		/// </summary>
		private void ClearRenderTarget()
		{
			this.ClearDepthAndStencilBuffer();
			// Depth and stencil are cleared first, then the color target is filled with
			// Background.
			this.GraphicsDevice.Clear((RenderTargetView)this.colorBufferView, this.Background);
		}

		/// <summary>
		/// Creates the and bind targets internally.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void CreateAndBindTargetsInternal(double width, double height)
		{
			this.actualWidth = width;
			this.actualHeight = height;

			// Textures need at least one pixel and fractions are truncated: a width of 0.6 gives
			// 1, and 1919.7 gives 1919.
			var newWidth = Math.Max((int)width, 1);
			var newHeight = Math.Max((int)height, 1);

			// The old views and textures are released before their replacements at the new size
			// are created.
			Disposer.RemoveAndDispose(ref this.colorBufferView);
			Disposer.RemoveAndDispose(ref this.colorBuffer);
			Disposer.RemoveAndDispose(ref this.depthStencilBufferView);
			Disposer.RemoveAndDispose(ref this.depthStencilBuffer);

			this.colorDesc.Width = newWidth;
			this.colorDesc.Height = newHeight;

			this.colorBuffer = new Texture2D((Device)this.GraphicsDevice, this.colorDesc);
			this.colorBufferView = RenderTarget2D.New(this.GraphicsDevice, this.colorBuffer);

			this.depthDesc.Width = newWidth;
			this.depthDesc.Height = newHeight;

			this.depthStencilBuffer = new Texture2D((Device)this.GraphicsDevice, this.depthDesc);
			this.depthStencilBufferView = new DepthStencilView((Device)this.GraphicsDevice, this.depthStencilBuffer);

			if (this.isMultiSampling)
			{
				// The single-sample copy has to match the new size, or the copy in Render would be
				// given textures of different sizes.
				Disposer.RemoveAndDispose(ref this.renderTargetNms);
				this.colorDescNms.Width = newWidth;
				this.colorDescNms.Height = newHeight;
				this.renderTargetNms = new Texture2D((Device)this.GraphicsDevice, this.colorDescNms);
			}

			if (this.isDx11ImageSource)
			{
				var dx11Surface = this.surfaceDx11;
				if (dx11Surface == null)
				{
					return;
				}

				// The Dx11ImageSource is itself the Source (set in StartRendering), so here it is
				// only pointed at the new texture and Source is not reassigned.
				dx11Surface.SetRenderTargetDX11(this.isMultiSampling ? this.renderTargetNms : this.colorBuffer);
				return;
			}

			// The WPF surface is tied to one texture and size, so it is recreated and republished,
			// which fires ImageSourceChanged.
			Disposer.RemoveAndDispose(ref this.surface);

			this.surface = this.isMultiSampling
				? new DxImageSource(this.GraphicsDevice, this.renderTargetNms)
				: new DxImageSource(this.colorBufferView, newWidth, newHeight);
			this.Source = (ImageSource)this.surface.ImageSource;
		}

		/// <summary>
		/// Called when [is front buffer available changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnIsFrontBufferAvailableChanged(
			object sender, DependencyPropertyChangedEventArgs e)
		{
			// Loss of the front buffer is ignored; on regain the targets are rebuilt at the last
			// size and a redraw is requested.
			if (!this.surfaceDx11.IsFrontBufferAvailable)
			{
				return;
			}

			this.CreateAndBindTargets(this.actualWidth, this.actualHeight);
			this.Invalidate();
		}

		/// <summary>
		/// Renders the specified rendering.
		/// </summary>
		/// <param name="rendering">The rendering.</param>
		/// <param name="clear">if set to <c>true</c> [clear].</param>
		private async void Render(
			Action<RenderEventArgs> rendering,
			bool clear)
		{
			// This return is outside the try, so the count is not decremented; every run past this
			// point decrements exactly once in the finally block, including the null-device
			// return.
			if (!this.IsDirty)
			{
				return;
			}

			try
			{
				var graphicsDevice = this.GraphicsDevice;
				if (graphicsDevice == null)
				{
					return;
				}

				// Binds this instance's depth and color targets before clearing and drawing;
				// ResetTargets unbinds them at the end.
				graphicsDevice.SetRenderTargets(this.depthStencilBufferView, (RenderTargetView)this.colorBufferView);
				this.ClearRenderTarget();

				RenderEventArgs renderEventArgs;
				if (clear)
				{
					renderEventArgs = new RenderEventArgs(null, null);
				}
				else
				{
					// A missing DeviceRender, or one that returns null, leaves the cleared frame
					// unpresented and the rendering callback uncalled.
					var deviceRenderInternal = this.DeviceRender;
					renderEventArgs = deviceRenderInternal != null ? deviceRenderInternal(graphicsDevice) : null;
				}

				// Submits the queued GPU commands before the texture is copied or handed to the
				// surface.
				graphicsDevice.Flush();

				if (renderEventArgs != null)
				{
					if (this.isMultiSampling)
					{
						// Copies the multisampled color buffer into the single-sample BGRA texture
						// that the surfaces display.
						graphicsDevice.Copy(this.colorBuffer, 0, this.renderTargetNms, 0, Format.B8G8R8A8_UNorm);
					}

					if (this.isDx11ImageSource)
					{
						// Image invalidation and the rendering callback run on the dispatcher
						// thread; from another thread they are queued at Render priority and
						// awaited, so ResetTargets and the decrement wait for them.
						if (this.dispatcher.CheckAccess())
						{
							var dx11Surface = this.surfaceDx11;
							if (dx11Surface != null)
							{
								dx11Surface.InvalidateD3DImage();
							}

							var handler = rendering;
							if (handler != null)
							{
								handler(renderEventArgs);
							}
						}
						else
						{
							await this.dispatcher.InvokeAsync(() =>
							{
								var dx11SurfaceInternal = this.surfaceDx11;
								if (dx11SurfaceInternal != null)
								{
									dx11SurfaceInternal.InvalidateD3DImage();
								}

								var handler = rendering;
								if (handler != null)
								{
									handler(renderEventArgs);
								}
							}, DispatcherPriority.Render);
						}
					}
					else
					{
						var wpfSurface = this.surface;
						if (wpfSurface != null)
						{
							// The rendering callback is passed to Commit rather than called here,
							// so the surface decides when it runs.
							wpfSurface.Commit(() =>
							{
								var handler = rendering;
								if (handler != null)
								{
									handler(renderEventArgs);
								}
							});
						}
					}
				}

				graphicsDevice.ResetTargets();
			}
			finally
			{
				lock (this.syncRoot)
				{
					this.isDirty--;
				}
			}
		}

		/// <summary>
		/// Starts the rendering.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void StartRendering(double width, double height)
		{
			var localGraphicsDevice = this.GraphicsDevice;
			if (localGraphicsDevice == null)
			{
				return;
			}

			this.CreateAndBindTargets(width, height);
			// In DX11 mode the Dx11ImageSource itself becomes Source; otherwise the surface's
			// ImageSource is published.
			this.Source = this.isDx11ImageSource ? this.surfaceDx11 : (ImageSource)this.surface.ImageSource;

			var deviceInitializeHandler = this.DeviceInitialize;
			if (deviceInitializeHandler != null)
			{
				deviceInitializeHandler(localGraphicsDevice);
			}

			// Marks the first frame pending so the next Render draws it.
			this.Invalidate();
		}

		/// <summary>
		/// Stops the rendering.
		/// </summary>
		private void StopRendering()
		{
			var localGraphicsDevice = this.GraphicsDevice;
			if (localGraphicsDevice == null)
			{
				return;
			}

			// Runs while the device and textures still exist, before they are released below.
			var deviceUninitializeHandler = this.DeviceUninitialize;
			if (deviceUninitializeHandler != null)
			{
				deviceUninitializeHandler(localGraphicsDevice);
			}

			// Listeners are told the image is gone before the surface behind it is disposed.
			this.Source = null;

			Disposer.RemoveAndDispose(ref this.surface);
			Disposer.RemoveAndDispose(ref this.colorBufferView);
			Disposer.RemoveAndDispose(ref this.depthStencilBufferView);
			Disposer.RemoveAndDispose(ref this.colorBuffer);
			Disposer.RemoveAndDispose(ref this.depthStencilBuffer);
			Disposer.RemoveAndDispose(ref this.renderTargetNms);
		}
	}
}
