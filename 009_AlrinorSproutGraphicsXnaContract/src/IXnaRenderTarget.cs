namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	using System;
	using System.IO;
	using System.Windows.Media.Imaging;
	using SharpDX.Toolkit.Graphics;

	/// <summary>
	/// Interface describing the properties and methods of a Xna render target.
	/// </summary>
	public interface IXnaRenderTarget
	{
		/// <summary>
		/// Gets or sets the device initialize call back.
		/// </summary>
		/// <value>
		/// Initialize call back.
		/// </value>
		Action<GraphicsDevice> DeviceInitialize { get; set; }

		/// <summary>
		/// Gets or sets the device render call back.
		/// </summary>
		/// <value>
		/// The device render call back.
		/// </value>
		Func<GraphicsDevice, RenderEventArgs> DeviceRender { get; set; }

		/// <summary>
		/// Gets or sets the device uninitialize call back.
		/// </summary>
		/// <value>
		/// The device uninitialize call back.
		/// </value>
		Action<GraphicsDevice> DeviceUninitialize { get; set; }

		/// <summary>
		/// Gets the graphics device.
		/// </summary>
		GraphicsDevice GraphicsDevice { get; }

		/// <summary>
		/// Gets the graphics device service.
		/// </summary>
		IGraphicsDeviceService GraphicsDeviceService { get; }

		/// <summary>
		/// Clears the depth and stencil buffer.
		/// </summary>
		void ClearDepthAndStencilBuffer();

		/// <summary>
		/// Tells the render target to invalidate its resources.
		/// </summary>
		void Invalidate();

		/// <summary>
		/// Saves the bitmap to a stream.
		/// </summary>
		/// <param name="encoder">The encoder.</param>
		/// <param name="target">The target stream.</param>
		void SaveAs(BitmapEncoder encoder, Stream target);
	}
}
