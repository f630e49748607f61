/*
 * Exposes a static Initialize entry point whose body performs no work.
 */
namespace RuntimeInitialization {
internal class StartupHook
{
internal static void Initialize()
{
}

private static bool isInitialized;
}
}
