/*
 * Declares a static flag and an empty Initialize entry point without effect.
 */
namespace Bootstrap
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		static ModuleInitializer()
		{
		}

		internal static void Initialize()
		{
		}
	}
}
