/*
 * Named integer constants that select a stroke pattern, with Solid defined as zero.
 */
namespace Alrinor.Sprout.Media.Styles
{
	public static class StrokePattern
	{
		public const int Solid = 0;

		public const int Dash = 61680;

		public const int Dot = 43690;

		public const int DashDot = 62194;

		public const int DashDotDot = 64250;
	}
}
