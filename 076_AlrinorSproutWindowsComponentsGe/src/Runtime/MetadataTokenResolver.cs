/*
 * Resolves integer metadata tokens into runtime type and field handles using one module handle,
 * which the static constructor takes from the first module of the assembly that holds this class.
 * The small wrapper methods carry the type, assembly, module array and handle through object-typed
 * parameters and casts.
 */
using System;
using System.Reflection;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Runtime
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Both resolve methods share this handle; the static constructor runs before any static
        /// member is used.
        /// </summary>
        internal static ModuleHandle module;
        private static object instance;

        /// <summary>
        /// The token is read against the stored module's metadata.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return module.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return module.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        static MetadataTokenResolver()
        {
            // Element 0 always exists, since every assembly has at least one module.
            MetadataTokenResolver.module = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        internal static bool HasNoInstance()
        {
            return MetadataTokenResolver.instance == null;
        }

        /// <summary>
        /// Returns null while HasNoInstance is true.
        /// </summary>
        internal static MetadataTokenResolver GetInstance()
        {
            return (MetadataTokenResolver)MetadataTokenResolver.instance;
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static object GetModules(object assembly)
        {
            return ((System.Reflection.Assembly)assembly).GetModules();
        }

        internal static ModuleHandle GetModuleHandle(object moduleObject)
        {
            return ((System.Reflection.Module)moduleObject).ModuleHandle;
        }
    }
}
