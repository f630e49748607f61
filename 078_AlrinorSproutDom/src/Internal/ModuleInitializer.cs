/*
 * Holds an initialized flag and an Initialize method with an empty body.
 */
namespace Alrinor.Sprout.Dom.Internal
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
