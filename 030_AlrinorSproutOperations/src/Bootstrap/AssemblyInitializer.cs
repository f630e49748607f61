/*
 * Provides an Initialize entry point whose body performs no work.
 */
namespace Alrinor.Sprout.Operations.Bootstrap
{
	internal class AssemblyInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
