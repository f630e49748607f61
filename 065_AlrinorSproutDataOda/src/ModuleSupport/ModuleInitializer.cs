/*
 * Provides an Initialize method whose body is empty, so calling it has no effect.
 */
namespace ModuleSupport
{
	internal class ModuleInitializer
	{
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
