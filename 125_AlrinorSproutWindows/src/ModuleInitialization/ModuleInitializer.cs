/*
 * Provides an internal static Initialize hook whose body does nothing.
 */
namespace ModuleInitialization
{
	internal class ModuleInitializer
	{
		internal static void Initialize()
		{
		}
	}
}
