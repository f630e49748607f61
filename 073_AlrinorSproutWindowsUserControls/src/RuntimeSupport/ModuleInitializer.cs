/*
 * Provides an Initialize entry point whose body is empty, so calling it has no effect.
 */
using System.Resources;
using System.Runtime.CompilerServices;
namespace RuntimeSupport
{
	internal class ModuleInitializer
	{
		private static bool initialized;
		internal static void Initialize()
		{
		}
		public ModuleInitializer()
		{
		}
		static ModuleInitializer()
		{
		}
	}
}
