/*
 * Holds one mutable static Enabled flag that starts as true.
 */
namespace Toggles {
    internal class FeatureToggles {
        public FeatureToggles() {
        }

        public static bool Enabled = true;
    }
}
