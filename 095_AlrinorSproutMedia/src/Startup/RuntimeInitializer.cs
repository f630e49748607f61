/*
 * Offers an internal static Initialize method for startup, alongside a private static initialized
 * flag.
 */
namespace Alrinor.Sprout.Media.Startup
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }

        static RuntimeInitializer()
        {
        }
    }
}
