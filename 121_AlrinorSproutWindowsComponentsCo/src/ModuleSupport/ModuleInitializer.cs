/*
 * Declares an initializer class whose static constructor sets its private static initialized flag
 * to false before first use.
 */
#pragma warning disable CS1591
#pragma warning disable CS0067
namespace ModuleSupport
{
    internal class ModuleInitializer
    {
        internal static void Initialize()
        {
        }

        public ModuleInitializer()
        {
        }

        static ModuleInitializer()
        {
            initialized = false;
            
        }

        private static bool initialized;
    }
}
