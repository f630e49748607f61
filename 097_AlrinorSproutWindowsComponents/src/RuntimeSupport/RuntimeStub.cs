/*
 * Exposes a static Initialize call that does no work.
 */
namespace RuntimeSupport
{
	internal class RuntimeStub
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
