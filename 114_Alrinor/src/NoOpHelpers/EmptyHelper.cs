/*
 * Declares an internal helper with a static flag and an empty method.
 */
namespace NoOpHelpers
{
	internal class EmptyHelper
	{
		private static bool initialized;

		internal static void DoNothing()
		{
		}
	}
}
