namespace ModuleInitialization
{
    class ModuleInitializer
    {
        /// <summary>
        /// Nothing in this class reads or sets this flag; Initialize does not consult it.
        /// </summary>
        static bool initialized;

        static ModuleInitializer()
        {
        }

        internal static void Initialize()
        {
        }
    }
}
