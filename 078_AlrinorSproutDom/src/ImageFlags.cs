using System;

namespace Alrinor.Sprout.Dom
{
	/// <summary>
	/// Provides additional attributes about an <see cref="Alrinor.Sprout.Dom.IEntity"/>
	/// used in an image collection.
	/// </summary>
	[Flags]
	public enum ImageFlags
	{
		/// <summary>
		/// No flags set.
		/// </summary>
		None = 0,
		/// <summary>
		/// Indicates that the image is part of a panorama tile set.
		/// </summary>
		PanoramaTile = 0x01
	}
}
