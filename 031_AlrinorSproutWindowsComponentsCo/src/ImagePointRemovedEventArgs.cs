/*
 * Event payload carrying the image observation for a removed image point; the constructor rejects
 * null, so handlers never see a null ImageObservation.
 */
using System;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class ImagePointRemovedEventArgs : EventArgs
{
	private readonly IImageObservation imageObservation;

	public IImageObservation ImageObservation => imageObservation;

	public ImagePointRemovedEventArgs(IImageObservation imageObservation)
	{
		if (imageObservation == null)
		{
			throw new ArgumentNullException("imageObservation");
		}
		this.imageObservation = imageObservation;
	}
}
