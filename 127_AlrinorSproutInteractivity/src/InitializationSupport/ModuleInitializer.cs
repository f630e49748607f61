/*
 * Holds an internal static Initialize entry point with an empty body, next to a private static
 * flag.
 */
namespace InitializationSupport
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
