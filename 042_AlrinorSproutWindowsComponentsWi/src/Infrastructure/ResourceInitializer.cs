/*
 * Exposes a static Initialize call and a static flag starting false.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.Infrastructure
{
    internal class ResourceInitializer
    {
        private static bool initialized = false;

        internal static void Initialize()
        {
        }
    }
}
