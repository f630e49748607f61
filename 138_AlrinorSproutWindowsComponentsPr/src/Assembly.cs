/*
 * Static module entry point exported through ModuleExport; Initialize runs the command
 * registration step, which has an empty body, as does Uninitialize.
 */
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    [ModuleExport]
    public static class Assembly
    {
        #region Methods

        public static void Initialize()
        {
            RegisterCommands();
        }

        public static void Uninitialize()
        {
        }

        private static void RegisterCommands()
        {
        }

        #endregion
    }
}
