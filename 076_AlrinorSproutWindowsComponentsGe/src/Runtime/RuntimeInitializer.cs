/*
 * Initialize and the static constructor have empty bodies, so calling them changes no state.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial.Runtime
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
