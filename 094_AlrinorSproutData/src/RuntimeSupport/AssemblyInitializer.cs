/*
 * Initialize has an empty body: calling it does nothing and never sets initialized.
 */
namespace RuntimeSupport
{
	internal class AssemblyInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
