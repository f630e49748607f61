/*
 * Stroke styles numbered from one; the default value zero matches no member.
 */
namespace Alrinor.Sprout.Windows.UserControls.Chart3D
{
	public enum StrokePattern
	{
		Solid = 1,
		Dash,
		Dot,
		DashDot,
		None
	}
}
