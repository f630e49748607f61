/*
 * Declares an Initialize entry point with an empty body beside an initialized flag.
 */
using System.Runtime.CompilerServices;
namespace Alrinor.Sprout.Windows.Components.Imaging.Internal
{
	internal class RuntimeInitializer
	{
		private static bool initialized;
		internal static void Initialize()
		{
		}
	}
}
