/*
 * Passes handlers the render effect and the camera for a render pass. Neither reference is checked
 * for null, and both are fixed at construction.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class RenderEventArgs : EventArgs
	{
		private readonly ICamera camera;

		private readonly IXnaRenderEffect effect;

		public ICamera Camera
		{
			get
			{
				return camera;
			}
		}

		public IXnaRenderEffect Effect
		{
			get
			{
				return effect;
			}
		}

		public RenderEventArgs(IXnaRenderEffect effect, ICamera camera)
		{
			this.effect = effect;
			this.camera = camera;
		}
	}
}
