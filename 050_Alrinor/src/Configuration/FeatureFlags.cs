/*
 * Holds one process-wide switch: a mutable static flag that starts as true.
 */
namespace Configuration
{
    class FeatureFlags
    {
        public static bool IsEnabled = true;
    }
}
