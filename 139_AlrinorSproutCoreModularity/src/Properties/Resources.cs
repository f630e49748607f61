namespace Alrinor.Sprout.Core.Modularity.Properties
{
    /// <summary>
    /// Messages of the modularity assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>{0} is the directory.</summary>
        internal static string ModuleDirectoryNotFound
        {
            get { return "Module directory '{0}' not found."; }
        }

        /// <summary>{0} is the module name, {1} its version.</summary>
        internal static string ModuleLoadFailed
        {
            get { return "Module {0} version {1} could not be loaded."; }
        }

        /// <summary>{0} is the module name, {1} its version.</summary>
        internal static string ModuleInitializationFailed
        {
            get { return "Module {0} version {1} could not be initialized."; }
        }
    }
}
