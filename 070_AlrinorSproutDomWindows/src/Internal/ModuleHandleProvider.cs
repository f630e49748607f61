/*
 * Resolves metadata tokens of this assembly into runtime type and field handles. The static
 * constructor stores the ModuleHandle before any resolve call runs, and both Resolve methods read
 * it. The instance field is separate: GetInstance casts it, and IsInstanceMissing reports whether
 * it is null.
 */
namespace Alrinor.Sprout.Dom.Windows.Internal {
    internal class ModuleHandleProvider {
        internal static System.ModuleHandle moduleHandle;
        internal static object instance;
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        internal static System.RuntimeFieldHandle ResolveFieldHandle(int token) {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        static ModuleHandleProvider() {
            // Index zero takes the first module that GetModules returns for the containing
            // assembly.
            moduleHandle = GetModuleHandle(((object[])GetModules(typeof(ModuleHandleProvider).Assembly))[0]);
        }

        internal static bool IsInstanceMissing() {
            return instance == null;
        }

        internal static ModuleHandleProvider GetInstance() {
            return ((ModuleHandleProvider)instance);
        }

        internal static object GetModules(object assembly) {
            return ((System.Reflection.Assembly)assembly).GetModules();
        }

        internal static System.ModuleHandle GetModuleHandle(object module) {
            return ((System.Reflection.Module)module).ModuleHandle;
        }
    }
}
