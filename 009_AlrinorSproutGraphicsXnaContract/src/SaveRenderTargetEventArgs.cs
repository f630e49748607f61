/*
 * Pairs a WPF BitmapEncoder with the Stream that encoded image data goes to. Both are required:
 * the constructor checks the encoder first and throws ArgumentNullException naming whichever
 * argument is null.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class SaveRenderTargetEventArgs : EventArgs
	{
		private readonly BitmapEncoder encoder;

		private readonly Stream target;

		public BitmapEncoder Encoder
		{
			get
			{
				return encoder;
			}
		}

		public Stream Target
		{
			get
			{
				return target;
			}
		}

		public SaveRenderTargetEventArgs(BitmapEncoder encoder, Stream target)
		{
			this.encoder = encoder ?? throw new ArgumentNullException("encoder");
			this.target = target ?? throw new ArgumentNullException("target");
		}
	}
}
