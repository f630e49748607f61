/*
 * Contract for items that expose an image and a highlight state that can be read and set.
 */
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools;

internal interface IContainsImage
{
	IImage Image { get; }

	bool IsHighlighted { get; set; }
}
