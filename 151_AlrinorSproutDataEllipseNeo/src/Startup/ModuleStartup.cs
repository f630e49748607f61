/*
 * Static startup hook exposing Initialize and a private initialized flag.
 */
namespace Alrinor.Sprout.Data.EllipseNeo.Startup
{
	internal class ModuleStartup
	{
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
