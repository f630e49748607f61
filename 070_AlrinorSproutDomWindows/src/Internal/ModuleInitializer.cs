/*
 * Declares an internal Initialize method with an empty body, beside a private initialized flag.
 */
namespace Alrinor.Sprout.Dom.Windows.Internal {
    internal class ModuleInitializer {
        private static bool initialized;

        internal static void Initialize() {
        }
    }
}
