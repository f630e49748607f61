/*
 * Lists the ways a color wheel can be painted.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities
{
	public enum WheelPaintMethod
	{
		Saturation,

		Luminance,

		Brightness,

		InverseLuminance
	}
}
